/*
 * Implements the BasePlatform hooks by forwarding to the static TencentGameSdk bridge. Every hook
 * works only when Application.platform is Android, so elsewhere each call does nothing. Only init,
 * logout and payment reach the SDK; the login, center, user-id, user-name and log-state hooks have
 * empty Android branches.
 */
using UnityEngine;
using AssemblyCSharp;

public class TencentAndroidSDK : BasePlatform
{
	public override void pxPlatformInit(){
		if(Application.platform == RuntimePlatform.Android){
			// The 0 is passed straight through as the apptype argument of the native initSDK call.
			TencentGameSdk.initSDK(TencentConfig.appid, TencentConfig.appKey, 0);
		}	
	}
	
	public override void pxPlatformLogin(){
		if(Application.platform == RuntimePlatform.Android){
		}
	}
	
	public override void pxPlatformCenter(){
		if(Application.platform == RuntimePlatform.Android){
		}
	}
	
	public override void pxPlatformLogout(){
		if(Application.platform == RuntimePlatform.Android){
			TencentGameSdk.logout();
		}
	}
	
	public override void pxPlatformUserID(){
		if(Application.platform == RuntimePlatform.Android){
		}
	}
	
	public override void pxPlatformUserName(){
		if(Application.platform == RuntimePlatform.Android){
		}
	}
	
	public override void pxPlatformIsLog(){
		if(Application.platform == RuntimePlatform.Android){
		}
	}

	public override void pxPlatformPayRMB(int amount,string paramBillNo,string paramBillTitle,string paramRoleId,int zoneID ,string productID,int awardYuanBao,int monthCard){
		if(Application.platform == RuntimePlatform.Android){
			UnityEngine.Debug.Log("Tencent pxPlatformPayRMB " + amount + " " + paramBillNo);
			// Payer id and name come from the currently loaded role, so role data must already be
			// populated before a payment starts.
			string appuserid = RoleDataCenter.roleInfoData.roleInfoBean.roleKey.ToString ();
			string appusername = RoleDataCenter.roleInfoData.roleInfoBean.name;
			// Exchange rate, product id and app name are fixed strings and the notify URL is
			// empty, so productID, zoneID and monthCard are never forwarded.
			TencentGameSdk.pay("1222", amount.ToString(), awardYuanBao, paramBillNo,
			                   paramBillTitle,"productId",appuserid,
			                   appusername,"appName",string.Empty);
		}
	}
}
