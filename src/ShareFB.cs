/*
 * A MonoBehaviour with a static instance field plus lifecycle, callback and share-click methods,
 * none of whose bodies contain any statements.
 */
using UnityEngine;
using UnityEngine.UI;
using AssemblyCSharp;

public class ShareFB : MonoBehaviour
{
    public static ShareFB instance;
  
    void Awake()
    {
      
    }

    void Start()
    {

    }

    private void InitCallback()
    {
       
        
    }
    void MakeSingleton()
    {
    }
    void OnHideUnity(bool isGameShown)
    {

    }

    public void OnShareFBClick()
    {
     
       
    }

    public void UpImage()
    {
        
    }




}
