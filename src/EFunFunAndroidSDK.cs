/*
 * Android implementation of BasePlatform. Each platform hook returns early when not running on
 * Android. Only pxPlatformLogin then does anything, forwarding to EFUNFUNGameSDK.UserLogin; the
 * other hooks are empty after the check. SwitchAccount and pxUserLoginCenterServer have no
 * platform check. Each runs the base behaviour first and then asks the SDK to switch account.
 */
using UnityEngine;

using Assets.Scripts.Utils;

public class EFunFunAndroidSDK: BasePlatform
{
	public EFunFunAndroidSDK()
	{
	}
	
	public override void pxPlatformInit()
	{
		if (Application.platform != RuntimePlatform.Android)
		{
			return;
		}
	}
	
	public override void pxPlatformLogin()
	{
		if (Application.platform != RuntimePlatform.Android)
		{
			return;
		}

		EFUNFUNGameSDK.UserLogin();
	}
	
	public override void pxPlatformCenter()
	{
		if (Application.platform != RuntimePlatform.Android)
		{
			return;
		}
	}
	
	public override void pxPlatformLogout()
	{
		if (Application.platform != RuntimePlatform.Android)
		{
			return;
		}
	}
	
	public override void pxPlatformUserID()
	{
		if (Application.platform != RuntimePlatform.Android)
		{
			return;
		}
	}
	
	public override void pxPlatformUserName()
	{
		if (Application.platform != RuntimePlatform.Android)
		{
			return;
		}
	}
	
	public override void pxPlatformIsLog()
	{
		if (Application.platform != RuntimePlatform.Android)
		{
			return;
		}
	}
	
	public override void pxPlatformPayRMB(int amount, string paramBillNo, string paramBillTitle, string paramRoleId,
	                               int zoneID, string productID, int awardYuanBao, int monthCard)
	{
		if (Application.platform != RuntimePlatform.Android)
		{
			return;
		}
	}
	
	public override void pxSaveRoleInfo()
	{
	}

    public override void SwitchAccount()
    {
		// Base logic runs before the SDK switch.
		base.SwitchAccount();
		
		EFUNFUNGameSDK.SwitchAccount();
    }
	public override void pxUserLoginCenterServer()
	{
		base.pxUserLoginCenterServer();
		// This also starts the SDK account switch rather than a separate call.
		EFUNFUNGameSDK.SwitchAccount();
		
	}
}
