/*
 * Platform controller that maps BasePlatform's hooks onto the static BaiduGameSdk wrapper. Every
 * call is guarded so it reaches the Java side only when running on Android; on other platforms
 * each hook does nothing. The calls return no result. Init, login, pay and logout outcomes are
 * handled by BaiduCallbackMessage under the callback types InitSDK, Login, Pay and Logout, where
 * isInit is set and logins and purchases are completed.
 */
using UnityEngine;

public class BaiduAndroidSDK : BasePlatform
{

    public override void pxPlatformInit()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            BaiduGameSdk.initSDK(BaiduConfig.appid, BaiduConfig.appKey, 0);
        }
    }

    public override void pxPlatformLogin()
    {
        
        if (Application.platform == RuntimePlatform.Android)
        {
            // Login is called with an empty getUserInfoUrl.
            BaiduGameSdk.login(string.Empty);
        }
    }
    public override void pxPlatformCenter()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
        }
    }
    public override void pxPlatformLogout()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            BaiduGameSdk.logout();
        }
    }
    public override void pxPlatformUserID()
    {
        if (Application.platform == RuntimePlatform.Android)
        {

        }
    }
    public override void pxPlatformUserName()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
        }
    }
    public override void pxPlatformIsLog()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
        }
    }

    public override void pxPlatformPayRMB(int amount, string paramBillNo, string paramBillTitle, string paramRoleId, int zoneID, string productID, int awardYuanBao, int monthCard)
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            Debug.Log("baidu pxPlatformPayRMB " + amount + " "+paramBillNo );
            // The buyer's id and name come from RoleDataCenter, so a role must be loaded before
            // paying.
            string appUserId = RoleDataCenter.roleInfoData.roleInfoBean.roleKey.ToString();
            string appUserName = RoleDataCenter.roleInfoData.roleInfoBean.name;
            string exchangeRate = "1222"; // 充值汇率
            string notifyUrl = string.Empty;
            // Passes the bill number as the app order id and the bill title as the product name;
            // the integer amount is sent as a string.
            BaiduGameSdk.pay(exchangeRate, amount.ToString(), 1000, paramBillNo, paramBillTitle, "productId", appUserId, appUserName, "appName", notifyUrl);

        }
    }
}
