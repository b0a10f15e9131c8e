/*
 * Keeps the most recently awoken controller in a static instance and, when asked, activates the
 * boss-warning object assigned to it.
 */
using UnityEngine;

public class zGameController : MonoBehaviour {
    public static zGameController instance;
    public GameObject bossWarning;

    void Awake() {
        instance = this;
    }
    public void f_OpenBossWarning() {
        bossWarning.SetActive(true);
    }
}
