/*
 * Routes a message to Unity's Debug.Log under the name print.
 */
using UnityEngine;
namespace AssemblyCSharp.Assets.Scripts.AndroidManager {
    public class MyDebug {
        public static void print(string message) {
            Debug.Log(message);
        }
    }
}
