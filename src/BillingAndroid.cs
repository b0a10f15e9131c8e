/*
 * Forwards payment, sharing, banner, video, interstitial and exit requests by name to methods on
 * the current Android activity. Each public instance method delegates to one of the two
 * CallAndroid overloads, which do nothing on other platforms.
 */
using UnityEngine;

public class BillingAndroid
{
    private static BillingAndroid _instance;

    public static BillingAndroid Instance
    {
        get
        {
            if(_instance == null)
            {
                _instance = new BillingAndroid();
            }
            return _instance;
        }
    }

    /// <summary>
    /// The JSON string is passed unchanged as the single argument of the activity's startPay
    /// method.
    /// </summary>
    public void StartPay(string jsonString)
    {
        CallAndroid("startPay", jsonString);
    }

    public void ExitGame()
    {
        CallAndroid("exitGame");
    }

    public void MoreGame()
    {
        CallAndroid("moreGame");
    }

    public void Share(string path)
    {
        CallAndroid("share", path);
    }

    public void ShowBanner()
    {
        CallAndroid("showBanner");
    }

    public void HideBanner()
    {
        CallAndroid("hideBanner");
    }


    public void ShowVideo()
    {
        CallAndroid("showVideo");
    }

    public void showInstl()
    {
        CallAndroid("showInstl");
    }

    /// <summary>
    /// The method is looked up by name on the Java side, so the activity must declare a method with
    /// this name that takes one String.
    /// </summary>
    public static void CallAndroid(string method, string jsonparam)
    {
        if (Application.platform != RuntimePlatform.Android)
        {
            return;
        }

        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject curActivity = jc.GetStatic<AndroidJavaObject>("currentActivity");

        // The Java call is queued on the UI thread, so this method returns before it runs and gets
        // no result back.
        curActivity.Call("runOnUiThread", new AndroidJavaRunnable(() =>
        {
            curActivity.Call(method, jsonparam);
        }));
    }

    public static void CallAndroid(string method)
    {
        if (Application.platform != RuntimePlatform.Android)
        {
            return;
        }

        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject curActivity = jc.GetStatic<AndroidJavaObject>("currentActivity");

        curActivity.Call("runOnUiThread", new AndroidJavaRunnable(() =>
        {
            curActivity.Call(method);
        }));
    }
}
