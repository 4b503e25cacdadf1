using System;
using UnityEngine;

public class RealXiaoMiCallbackMessage : MonoBehaviour
{
	/// <summary>
	/// Called from Java when any XiaoMiGameSdk api notify result.
	/// </summary>
	/// <returns>
	/// The xm game sdk callback.
	/// </returns>
	/// <param name='jsonstr'>
	/// Jsonstr.
	/// </param>

	public void OnRealXiaoMiGameSdkCallback (string jsonstr)
	{
		log ("RealXiaoMiCallbackMessage - OnRealXiaoMiGameSdkCallback message: jsonstr=" + jsonstr);
		
		JsonData jsonObj = JsonMapper.ToObject (jsonstr);
		string callbackType = (string)jsonObj ["callbackType"];
		int code = (int)jsonObj ["code"];
		JsonData jsonData = jsonObj ["data"];
		
		switch (callbackType) {
		case "InitSDK":
			OnInitResult (code, (string)jsonData);
			break;
		case "Login":
			OnLoginResult (code, (string)jsonData);
			break;		
		}		
	}

	private void OnInitResult (int code, string msg)
	{
		log (string.Format ("RealXiaoMiCallbackMessage - OnInitResult: code={0}, msg={1}", code, msg));
		if (0 == code) {
			log ("init succeeded");			
			BasePlatform bpc = PlatformManager.GetInstance ().GetCurrentPlatformController ();
			if (bpc != null) {
				bpc.isInit = true;
			}
		} else {
			log (string.Format ("Failed initing RealXiaoMi game sdk, code={0}, msg={1}", code, msg));
		}
	}

	private void OnLoginResult (int code, string msg)
	{
		log (string.Format ("RealXiaoMiCallbackMessage - OnLoginResult: code={0}, msg={1}", code, msg));
		if (0 == code) {
			BasePlatform bpc = PlatformManager.GetInstance ().GetCurrentPlatformController ();
			if (bpc != null) {
				bpc.sessionStr = RealXiaoMiGameSdk.getSessionID();
				bpc.UIN = RealXiaoMiGameSdk.getUID().ToString();
				SendRealXiaoMiLoginResultToServer (bpc.UIN, bpc.sessionStr);
			}
		} else {
			log (string.Format ("Failed login, code={0}, msg={1}", code, msg));
		}
	}
	

	private void log (string msg)
	{
		print (msg);
	}

	
	/// <summary>
	/// 获取服务器的小米登陆地址
	/// </summary>
	/// <returns>The XM login result to server URL.</returns>
	/// <param name="sdkUin">Sdk uin.</param>
	/// <param name="sdkToken">Sdk token.</param>
	public static string GetRealXiaoMiLoginResultToServerUrl(string sdkUin, string sdkToken)
	{
		string getLoginResultUrl = null;
		
		string encryptionStr = MUtils.Get16Md5Str(sdkUin + sdkToken + "YOUR_SIGN_SALT").ToUpper();
		
		string encodeAccesstoken = MUtils.UrlEncode(sdkToken);
		
            getLoginResultUrl = string.Format(DownloadManager.loginServerInfo + RealXiaoMiConfig.loginMethod,
			                                  sdkUin, encodeAccesstoken,
                "1", encryptionStr);
		return getLoginResultUrl;
	}
	
	/// <summary>
	/// 发送小米登陆请求到服务器进行验证
	/// </summary>
	public void SendRealXiaoMiLoginResultToServer(string sdkUin, string sdkToken)
	{
		string getLoginResultUrl = GetRealXiaoMiLoginResultToServerUrl(sdkUin, sdkToken);
		if (string.IsNullOrEmpty(getLoginResultUrl))
		{
			Debug.LogError("SendRealXiaoMiLoginResultToServer Url = null ");
			return;
		}
		LoginManager.SetLoginInfo(false, string.Empty, string.Empty, string.Empty);
		Debug.Log("SendRealXiaoMiLoginResultToServer11 Url:" + getLoginResultUrl.Split('?')[0]);
		
		NetService.instance.StartNewCoroutine(getLoginResultUrl, LoginManager.GetInstance().GetLoginResult, false);
	}

}
