/*
 * Adapts the BasePlatform interface to the Java bridge in RealXiaoMiGameSdk, and acts only when
 * Application.platform is Android, so the editor and other platforms do nothing. Only init, login
 * and payment reach the SDK; the other overrides have empty bodies.
 */
using UnityEngine;

public class RealXiaoMiAndroidSDK : BasePlatform
{
	public override void pxPlatformInit()
	{
		if (Application.platform == RuntimePlatform.Android)
		{
			// The app id and key come from RealXiaoMiConfig, with type 0 and an empty user-info
			// URL.
			RealXiaoMiGameSdk.initSDK(RealXiaoMiConfig.appid, RealXiaoMiConfig.appKey, 0, string.Empty);
		}
	}

	public override void pxPlatformLogin()
	{
		if (Application.platform == RuntimePlatform.Android)
		{
			RealXiaoMiGameSdk.login();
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
			Debug.Log("RealXiaoMi pxPlatformPayRMB " + amount + " " + paramBillNo);
			// The current role's key and name are sent as the SDK's app user id and user name.
			string text = RoleDataCenter.roleInfoData.roleInfoBean.roleKey.ToString();
			string text2 = RoleDataCenter.roleInfoData.roleInfoBean.name;
			RealXiaoMiGameSdk.pay("1222", amount.ToString(), 1000, paramBillNo, "paramBillTitle", "productId", text, text2, "appName", string.Empty);
		}
	}
}
