/*
 * Sends the game's platform calls for init, login and pay to JinLiGameSdk, but only when running
 * on Android. For payment it reads the current role's key and name and passes them with the bill
 * number, with fixed literal values in the remaining fields.
 */
using UnityEngine;
using System.Security.Cryptography;
using ProtoBuf;
using ProtoTable;

public class JinLiAndroidSDK : BasePlatform
{
    public override void pxPlatformInit()
    {
        // The platform check keeps AndroidJavaClass calls out of the editor and other platforms,
        // where the Java bridge does not exist.
        if (Application.platform == RuntimePlatform.Android)
        { 
            // initSDK gets an apptype of 0 and an empty user-info address as its last two
            // arguments.
            JinLiGameSdk.initSDK(JinLiConfig.appid, JinLiConfig.appKey, 0, string.Empty);
        }
    }

    public override void pxPlatformLogin()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            JinLiGameSdk.login();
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
            Debug.Log("JinLi pxPlatformPayRMB " + amount + " " + paramBillNo);

            // The role's roleKey becomes the app user id as a string, so RoleDataCenter must
            // already hold role data.
            string appUserId = RoleDataCenter.roleInfoData.roleInfoBean.roleKey.ToString();
            string appUserName = RoleDataCenter.roleInfoData.roleInfoBean.name;
            JinLiGameSdk.pay("1222", amount.ToString(), 1000, paramBillNo, "paramBillTitle", "productId", appUserId, appUserName, "appName", string.Empty);
        }
    }


}
