/*
 * Connects the platform hooks to WdjGameSdk, only on Android. Init sends the app id, the key, app
 * type 0 and the user-info URL from WdjConfig. Login opens the SDK login. Pay goes straight to the
 * Java pay, with no game-server round trip first. WdjCallbackMessage receives the results.
 */
using UnityEngine;

public class WdjAndroidSDK : BasePlatform
{	

	public override void pxPlatformInit()
	{
		if (Application.platform == RuntimePlatform.Android)
		{
			WdjGameSdk.initSDK (WdjConfig.appid, WdjConfig.appKey, 0, WdjConfig.getUserInfoUrl);
		}
	}
	
	public override void pxPlatformLogin()
	{
		if (Application.platform == RuntimePlatform.Android)
		{	
			WdjGameSdk.login();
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
	
	public override void pxPlatformPayRMB(int amount, string paramBillNo, string paramBillTitle, 
	                                      string paramRoleId, int zoneID, string productID, int awardYuanBao, int monthCard)
	{
		if (Application.platform == RuntimePlatform.Android)
		{
			Debug.Log("wdj pxPlatformPayRMB " + amount + " " + paramBillNo);
			string strRoleIdResult = RoleDataCenter.roleInfoData.roleInfoBean.roleKey.ToString();
			string strRoleNameResult = RoleDataCenter.roleInfoData.roleInfoBean.name;
			// WdjGameSdk.pay passes every argument to Java unchanged, so these literals reach the
			// SDK as written. The amount is whole-unit text, e.g. 6 becomes "6".
			WdjGameSdk.pay("1222", amount.ToString(), 1000,
			                          paramBillNo, "paramBillTitle", "productId",strRoleIdResult, strRoleNameResult, "appName", string.Empty);
		}
		
	}
	
}
