/*
 * iOS implementation of BasePlatform, gated on IPhonePlayer the way the Android one is gated on
 * Android. Login starts the SDK login and schedules a follow-up DetectUserInfo call 500
 * TimerSchedule units later. The other platform hooks do nothing after the check. SwitchAccount
 * and pxUserLoginCenterServer run without a check, calling the base first and then
 * EFUNFUNGameSDK.SwitchAccount.
 */
using UnityEngine;

public class EFunFunIOSSDK : BasePlatform
{
    public EFunFunIOSSDK()
    {
    }

    public override void pxPlatformInit()
    {
        if (Application.platform != RuntimePlatform.IPhonePlayer)
        {
            return;
        }
    }

    public override void pxPlatformLogin()
    {
        if (Application.platform != RuntimePlatform.IPhonePlayer)
        {
            return;
        }
        EFUNFUNGameSDK.UserLogin();

        // The schedule is registered under a fixed name, so the name identifies this follow-up in
        // TimerSchedule.
        TimerSchedule.GetInstance().AddSchedule("EFunFunIOSSDK_detectUserInfo", delegate()
        {
            EFUNFUNGameSDK.DetectUserInfo();
        }, 500);
		
    }

    public override void pxPlatformCenter()
    {
        if (Application.platform != RuntimePlatform.IPhonePlayer)
        {
            return;
        }
    }

    public override void pxPlatformLogout()
    {
        if (Application.platform != RuntimePlatform.IPhonePlayer)
        {
            return;
        }
    }

    public override void pxPlatformUserID()
    {
        if (Application.platform != RuntimePlatform.IPhonePlayer)
        {
            return;
        }
    }

    public override void pxPlatformUserName()
    {
        if (Application.platform != RuntimePlatform.IPhonePlayer)
        {
            return;
        }
    }

    public override void pxPlatformIsLog()
    {
        if (Application.platform != RuntimePlatform.IPhonePlayer)
        {
            return;
        }
    }

    public override void pxPlatformPayRMB(int amount, string paramBillNo, string paramBillTitle, string paramRoleId,
                                   int zoneID, string productID, int awardYuanBao, int monthCard)
    {
        if (Application.platform != RuntimePlatform.IPhonePlayer)
        {
            return;
        }
    }

    public override void pxSaveRoleInfo()
    {
    }

    public override void SwitchAccount()
    {
		// Base account-switch logic runs before the SDK switch.
		base.SwitchAccount();
		
		EFUNFUNGameSDK.SwitchAccount();
    }
	
	public override void pxUserLoginCenterServer()
	{
		base.pxUserLoginCenterServer();
		
		// This also ends in the SDK account switch, after the base center-server login.
		EFUNFUNGameSDK.SwitchAccount();

	}
}
