/*
 * Keeps the player's flags, with a static instance set in Awake, and stores lives in PlayerPrefs.
 * On death it shows the revival panel and counts deaths toward an interstitial ad.
 */
using AssemblyCSharp.Assets.Scripts;
using UnityEngine;

public class zPlayer : MonoBehaviour {
    public static zPlayer instance;
    public bool isTestMode = false;
    public bool isWin = false;
    public bool isDead = false;
    public GameObject revivalPanel;

    void Awake() {
        instance = this;
    }
    public void f_IncreaseLife(int amount) {
        // An unset key reads as init_life, so the first purchase adds to the starting lives.
        PlayerPrefs.SetInt(Constants.k_life, PlayerPrefs.GetInt(Constants.k_life, Constants.init_life) + amount);
    }
    public void Dead_ShowRevival() {
        revivalPanel.SetActive(true);
        // The count is kept in PlayerPrefs across deaths. When it reaches every_show_instl, one ad
        // is shown and the count restarts at zero. With a threshold of 3, deaths give counts 1, 2,
        // then an ad and 0.
        int count = PlayerPrefs.GetInt(Constants.k_count_ads) + 1;
        if (count >= Constants.every_show_instl) {
            BillingAndroid.Instance.showInstl();
            count = 0;
        }
        PlayerPrefs.SetInt(Constants.k_count_ads, count);
    }
}
