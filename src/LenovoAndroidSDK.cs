/*
 * Sends init, login and pay from the game's platform layer to LenovoGameSdk, on Android only,
 * using the credentials in LenovoConfig. For payment it passes the bill number, the current role's
 * key and name, and fixed literals for the other fields.
 */
using UnityEngine;
using System.Security.Cryptography;
using ProtoBuf;
using ProtoTable;

public class LenovoAndroidSDK : BasePlatform
{
    public override void pxPlatformInit()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            // initSDK gets an apptype of 0 and an empty user-info address as its last two
            // arguments.
            LenovoGameSdk.initSDK(LenovoConfig.appid, LenovoConfig.appKey, 0, string.Empty);
        }
    }

    public override void pxPlatformLogin()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            LenovoGameSdk.login();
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
            Debug.Log("lenovo pxPlatformPayRMB " + amount + " " + paramBillNo);
            // The role's roleKey becomes the app user id and its name the user name, so role data
            // must already be loaded.
            string appUserId = RoleDataCenter.roleInfoData.roleInfoBean.roleKey.ToString();
            string appUserName = RoleDataCenter.roleInfoData.roleInfoBean.name;
            LenovoGameSdk.pay("1222", amount.ToString(), 1000, paramBillNo, "paramBillTitle", "productId", appUserId, appUserName, "appName", string.Empty);
        }
    }


}
