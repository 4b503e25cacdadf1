using System;
using System.Collections.Generic;
using UnityEngine;

public class QuickSDKCallbackMessage : MonoBehaviour
{
	public void OnQuickSDKGameSdkCallback (string jsonstr)
	{
		log ("QuickSDKCallbackMessage - OnQuickSDKGameSdkCallback message: jsonstr="+jsonstr);
		JsonData json = JsonMapper.ToObject (jsonstr);
		string callbackType = (string)json ["callbackType"];
		int code = (int)json ["code"];
		JsonData data=(JsonData)json [("data")];
	
		switch (callbackType) {
		case "InitSDK":
			OnInitResult (code, (string) data);
			break;
		case "Login":
			OnLoginResult (code, (string) data);
			break;
		case "Pay":
			OnPayResult (code,(JsonData)((string) data));
			break;
		case "QuickSDKLogout":
			OnLogoutResult (code, (string) data);
			break;
		case "QuickSDKSwitchUser":
			OnSwitchUserResult (code, (string)data);
			break;
		}
	}
	
	private void OnLogoutResult (int code, string msg)
	{
		log (string.Format ("QuickSDKCallbackMessage - OnLogoutResult: code={0}, msg={1}", code, msg));
		Main.ReturnTOLogin (true, true);
	}
	
	private void OnSwitchUserResult (int code, string msg)
	{
		log (string.Format ("QuickSDKCallbackMessage - OnSwitchUserResult: code={0}, msg={1}", code, msg));
		if (Main.curState != GameState.GS_LOGIN && Main.curState != GameState.GS_NONE) {
	        LoginManager.GetInstance().SetLoginState(LoginState.LS_SWITCH_USER);
			Main.ReturnTOLogin(true, true);
		} else {
			BasePlatform ctrler = PlatformManager.GetInstance().GetCurrentPlatformController();
			if(ctrler != null){
				ctrler.pxUserLoginCenterServer();
			}
		}
	}
	private void OnInitResult (int code, string msg)
	{
		log (string.Format ("QuickSDKCallbackMessage - OnInitResult: code={0}, msg={1}", code, msg));
		if(code == 0)
		{
			log ("init succeeded");
					
			BasePlatform ctrler = PlatformManager.GetInstance().GetCurrentPlatformController();
			if(ctrler != null){
				ctrler.isInit = true;
			}
		} else {
			log (string.Format ("Failed initing QuickSDK game sdk, code={0}, msg={1}", code, msg));
		}
	}
	
	private void OnLoginResult (int code, string msg)
	{
		log (string.Format ("QuickSDKCallbackMessage - OnLoginResult: code={0}, msg={1}", code, msg));
		if(code == 0)
		{
			//登陆服务器请求
            BasePlatform ctrler = PlatformManager.GetInstance().GetCurrentPlatformController();
            if (ctrler != null) {
                ctrler.pxUserLoginCenterServer();
            }
		} else {
			//登陆失败
			ForceInputPanel.ShowForceInputPanel (false, null, false);
			log (string.Format ("Failed login, code={0}, msg={1}", code, msg));
		}

		//登陆情况下进行游戏1区信息获取
		if (Main.curState != GameState.GS_LOGIN && Main.curState !=GameState.GS_NONE) {
			RoleDataCenter.setGameInfo(2);
		}
	}
	
	private void OnPayResult (int code, JsonData jsonData)
	{
		ForceInputPanel.ShowForceInputPanel (false, null, false);
		if(code == 1){//支付成功
			log (string.Format ("QuickSDKCallbackMessage OnPayResult , code={0}, msg={1}", code, jsonData));
			RechargeManager.GetInstance().OnBuySuccess("success");
		}else if(code == 0){//支付失败
			log (string.Format ("QuickSDKCallbackMessage OnPayResult  failed , code={0}, msg={1}", code, jsonData));
		}
	}
	private void log (string msg)
	{
		Debug.Log(msg);
	}

	private static Dictionary<string,int> hb;
	
	public static string GetQuickSDKLoginResultToServerUrl (string sdkUin, string sdkToken)
	{
		string url = null;
		string serviceId = QuickSDKGameSdk.getServiceId ();
		string key = sdkUin + sdkToken + serviceId + "YOUR_QUICKSDK_SIGN_KEY";
		string safeMd5 = MUtils.Get16Md5Str(key).ToUpper();
		string appAccessToken = MUtils.UrlEncode(sdkToken);
		Debug.Log ("encodeAccesstoken done");
		url = string.Format (DownloadManager.loginServerInfo + QuickSDKConfig.loginMethod, sdkUin, appAccessToken, serviceId, "1", safeMd5);
		return url;
	}
	
	public static void SendQuickSDKLoginResultToServer (string sdkUin, string sdkToken)
	{
		string url = GetQuickSDKLoginResultToServerUrl (sdkUin, sdkToken);	
		if (string.IsNullOrEmpty(url)) {
			Debug.LogError("SendQuickSDKLoginResultToServer Url = null ");
			return ;
		}
		LoginManager.SetLoginInfo(false,string.Empty,string.Empty,string.Empty);
		
		Debug.Log("SendQuickSDKLoginResultToServer sdkUin:" + sdkUin);
		NetService.instance.StartNewCoroutine(url,LoginManager.GetInstance().GetLoginResult,false);
	}
}
