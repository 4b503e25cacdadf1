/*
 * Plugs BrilaNoPay into the platform layer. On Android, init starts the SDK bridge and a payment
 * is forwarded to it; on other runtimes both calls do nothing.
 */
using System.Security.Cryptography;
using LitJson;
using UnityEngine;

public class BrilaNoPayAndroidSDK : BasePlatform
{
	public override void pxPlatformInit()
	{
		if (Application.platform == RuntimePlatform.Android) {
			BrilaNoPayGameSdk.initSDK ();
		}
	}

	public override void pxPlatformPayRMB(int amount, string paramBillNo, string paramBillTitle, string paramRoleId, int zoneID, string productID, int awardYuanBao, int monthCard)
	{
        if (Application.platform == RuntimePlatform.Android)
        {
            Debug.Log("BrilaNoPay pxPlatformPayRMB " + amount + " " + paramBillNo);

            // The notify URL is the login server prefix plus the charge path, and the amount is
            // sent as a cents string, e.g. 6 → "600".
            BrilaNoPayGameSdk.pay(BrilaNoPayConfig.appid, paramBillTitle,SystemInfo.deviceUniqueIdentifier,DownloadManager.loginServerInfo + BrilaNoPayConfig.chargeMethod,paramBillNo, BrilaNoPayConfig.shopid,(amount*100).ToString());
		}
	}
}
