/*
 * Maps platform calls onto the Huawei bridge. On Android, login triggers the SDK init, and a
 * payment forwards the amount, title and bill number. Init, center, logout and the user queries do
 * nothing. Saving role info has no platform check.
 */
using System.Security.Cryptography;
using LitJson;
using UnityEngine;

public class HWAndroidSDK : BasePlatform
{
    public override void pxPlatformInit()
    {
        if (Application.platform == RuntimePlatform.Android)
        {

        }
    }

    public override void pxPlatformLogin()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            // The int that SDKInit returns is discarded.
            HWGameSdk.SDKInit();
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
            Debug.Log("uc pxPlatformPayRMB " + amount + " " + paramBillNo);
            // The title fills both the product name and the description. The bill number becomes
            // the request id, and the int amount becomes a float price.
            HWGameSdk.SDKPay(amount, paramBillTitle, paramBillTitle, paramBillNo);
        }
    }

    //储存角色信息
    public override void pxSaveRoleInfo()
    {
        // Runs on every platform, unlike the Android-gated overrides.
        HWGameSdk.SDKSaveUserInfo();
    }

    
}
