/*
 * Keeps product details in dictionaries keyed by product id and turns one product into a JSON
 * payment request for the Android bridge. When a purchase is reported back, it grants lives. Start
 * must run before StartPay because it fills these lookups from the parallel Constants product
 * arrays. The JSON also carries the callback object and function names taken from Constants.
 */
using System;
using System.Collections.Generic;
using AssemblyCSharp.Assets.Scripts;
using AssemblyCSharp.Assets.Scripts.AndroidManager;
using UnityEngine;

[Serializable]
public class MyPayInfo
{
    public string id;
    public string name;
    public string desc;
    public string price;
    public int amount;
    public string alias;
    public string callbackobj;
    public string callbackfun;
}


public class IAPManager : MonoBehaviour
{
    public static IAPManager instance;
    public string gameID;

    private string gameID_IOS = string.Empty;
    private string gameID_Android = string.Empty;

    private bool enableTestMode = false;

    private Dictionary<string, string> m_names = new Dictionary<string, string>();
    private Dictionary<string, string> m_descs = new Dictionary<string, string>();
    private Dictionary<string, string> m_prices = new Dictionary<string, string>();
    private Dictionary<string, int> m_amounts = new Dictionary<string, int>();
    private Dictionary<string, string> m_alias = new Dictionary<string, string>();

    /// <summary>
    /// The first instance becomes the shared one and survives scene loads. Any later instance
    /// destroys its own GameObject.
    /// </summary>
    void MakeInstance()
    {
        if (instance != null)
        {
            GameObject.Destroy(gameObject);
        }
        else
        {
            instance = this;
            DontDestroyOnLoad(this);
            gameID = gameID_Android;
        }
    }


    void Start()
    {
        MakeInstance();

        // Entry i of each product array describes product_ids[i], so every array needs at least as
        // many entries as product_ids. A repeated id makes Dictionary.Add throw.
        for(int i = 0; i < Constants.product_ids.Length; i++)
        {
            string id = Constants.product_ids[i];
            string name = Constants.product_names[i];
            string desc = Constants.product_descs[i];
            string price = Constants.product_prices[i];
            int amount = Constants.product_amounts[i];
            string alias = Constants.product_alias[i];

            m_names.Add(id, name);
            m_descs.Add(id, desc);
            m_prices.Add(id, price);
            m_amounts.Add(id, amount);
            m_alias.Add(id, alias);
        }
    }


    public void StartPay(string productId)
    {
        string jsonStr = GetPayInfo(productId);
        MyDebug.print("StartPay: = " + jsonStr);
        BillingAndroid.Instance.StartPay(jsonStr);
    }

    /// <summary>
    /// An id that Start did not load throws KeyNotFoundException, so StartPay only works for ids
    /// from Constants.product_ids.
    /// </summary>
    string GetPayInfo(string productId)
    {
        return JsonUtility.ToJson(new MyPayInfo
        {
            id = productId,
            name = m_names[productId],
            desc = m_descs[productId],
            price = m_prices[productId],
            amount = m_amounts[productId],
            alias = m_alias[productId],
            callbackobj = Constants.callbackobj,
            callbackfun = Constants.callbackfun
        });
    }

    /// <summary>
    /// An unknown product id grants zero lives instead of throwing.
    /// </summary>
    public void PurchaseCallback(string productId)
    {
        int amount = 0;
        if(m_amounts.ContainsKey(productId))
        {
            amount = m_amounts[productId];
        }
        zPlayer.instance.f_IncreaseLife(amount);
    }

    public void ShowSkipVideoAds()
    {
       
    }

  

    public void ShowRewardedVideoAds()
    {
        Debug.Log("Here show Rewarded Video Ads or use inapp ");        
    }
}
