/*
 * Routes BasePlatform requests to ZhangQuGameSdk, and the guarded methods act only when running on
 * Android. For server login it reads the SDK's user id and token and hands them to
 * ZhangQuCallbackMessage, which builds and sends the login request.
 */
using UnityEngine;

public class ZhangQuAndroidSDK : BasePlatform
{
	public override void pxPlatformInit ()
	{
		if (Application.platform == RuntimePlatform.Android) {
			// Passes app type 0 and an empty user-info address.
			ZhangQuGameSdk.initSDK (ZhangQuConfig.appid, ZhangQuConfig.appKey, 0, string.Empty);
		}
	}

	public override void pxPlatformLogin ()
	{
		if (Application.platform == RuntimePlatform.Android) {
			ZhangQuGameSdk.login ();
		}
	}

	public override void pxPlatformCenter ()
	{
		if (Application.platform == RuntimePlatform.Android) {
		}
	}

	public override void pxPlatformLogout ()
	{
		if (Application.platform == RuntimePlatform.Android) {
			ZhangQuGameSdk.logout ();
		}
	}

	public override void pxPlatformUserID ()
	{
		if (Application.platform == RuntimePlatform.Android) {
		}
	}

	public override void pxPlatformUserName ()
	{
		if (Application.platform == RuntimePlatform.Android) {
		}
	}

	public override void pxPlatformIsLog ()
	{
		if (Application.platform == RuntimePlatform.Android) {
		}
	}
	
	public override void pxPlatformPayRMB (int amount, string paramBillNo, string paramBillTitle, string paramRoleId, int zoneID, string productID, int awardYuanBao, int monthCard)
	{
		if (Application.platform == RuntimePlatform.Android) {
			Debug.Log ("ZhangQu pxPlatformPayRMB " + amount + " " + paramBillNo);
			// The role key and role name identify the player to the payment call.
			string appUserId = RoleDataCenter.roleInfoData.roleInfoBean.roleKey.ToString();
			string appUserName = RoleDataCenter.roleInfoData.roleInfoBean.name;
			// A fixed exchange-rate string and server id 1000 go with the order. The notify
			// address is the login server base plus the charge script path.
			ZhangQuGameSdk.pay("1222", amount.ToString(), 1000, paramBillNo, paramBillTitle, productID, appUserId, appUserName, "appName", DownloadManager.loginServerInfo + ZhangQuConfig.chargeMethod, awardYuanBao, monthCard);
		}
	}
	
	public override void pxUserLoginCenterServer ()
	{
		string sdkUin = ZhangQuGameSdk.getUID ();
		string sdkToken = ZhangQuGameSdk.getToken ();
		ZhangQuCallbackMessage.SendZhangQuLoginResultToServer (sdkUin, sdkToken);
	}
	
	public  override void SwitchAccount ()
	{
		// Base handling runs first, and the SDK switch screen opens only if the SDK reports
		// support.
		base.SwitchAccount ();
		if (ZhangQuGameSdk.isopenSwitchAccountSupport () == "1") { //"1"为true,"0"为false
			ZhangQuGameSdk.openSwitchAccount ();
		}
	}
}
