/*
 * Static game settings: the stored-value keys for life and ad count, the starting life count,
 * every_show_instl, and parallel arrays describing two purchasable products.
 */
using UnityEngine;
namespace AssemblyCSharp.Assets.Scripts {
    public class Constants {
        public static string k_life = "life";
        public static string k_count_ads = "count_ads";
        public static int init_life = 5;
        public static int every_show_instl = 3;
        //=============== Iap 基础参数设置================
        //设置产品id或者别名，用于发起购买请求
        public static string[] product_ids = new string[] { "coin0", "coin1"};
        public static string[] product_names = new string[] { "4次生命", "10次生命" };
        public static string[] product_descs = new string[] { "2元购买4次生命", "4元购买10次生命" };
        public static string[] product_prices = new string[] { "2", "4"};
        public static int[] product_amounts = new int[] { 4, 10 };
        //别名列表
        public static string[] product_alias = new string[] { "coin0", "coin1"};
        //=============== Iap 扩展参数设置================
        //支付结果回调相关
        public static string callbackobj = "IAPController";
        public static string callbackfun = "PurchaseCallback";
    }
}
