/*
 * Takes the Wandoujia SDK's JSON messages from Java and routes them by callbackType. Init code 2
 * marks the current platform controller as initialised. Login code 1 fetches the UID and token
 * from WdjGameSdk, signs them and sends them to the login server, whose reply goes to
 * LoginManager.GetLoginResult. A pay code of 1 reports success to RechargeManager. Other codes are
 * only logged.
 */
using System;
using UnityEngine;

public class WdjCallbackMessage : MonoBehaviour
{


	/// <summary>
	/// Called from Java when any WdjGameSdk api notify result.
	/// </summary>
	/// <returns>
	/// The wdj game sdk callback.
	/// </returns>
	/// <param name='jsonstr'>
	/// Jsonstr.
	/// </param>
	public void OnWdjGameSdkCallback(string jsonstr)
	{
		log("WdjCallbackMessage - OnWdjGameSdkCallback message: jsonstr=" + jsonstr);

		JsonData jsonObj = JsonMapper.ToObject(jsonstr);
		// callbackType and data must be JSON strings and code an int, or the casts fail. Unmatched
		// types are ignored.
		string callbackType = (string)jsonObj["callbackType"];
		int code = (int)jsonObj["code"];
		JsonData jsonData = jsonObj["data"];

		switch (callbackType) {
		case "InitSDK":
			OnInitResult(code, (string)jsonData);
			break;
		case "Login":
			OnLoginResult(code, (string)jsonData);
			break;
			case "Pay":
				// Pay data must be a JSON string; it is rewrapped only for logging.
				OnPayResult(code, (JsonData)(string)jsonData);
				break;		
		}		
	}
	

	private void OnInitResult(int code, string msg)
	{
		log(string.Format("WdjCallbackMessage - OnInitResult: code={0}, msg={1}", code, msg));
		if (WdjErrorCode.WDJ_SDK_INIT_SUCCESS == code) {
			log("init succeeded");			
			BasePlatform bpc = PlatformManager.GetInstance().GetCurrentPlatformController();
			if (bpc != null) {
				bpc.isInit = true;
			}
		} else {
			log(string.Format("Failed initing Wdj game sdk, code={0}, msg={1}", code, msg));
		}
	}
	
	private void OnLoginResult(int code, string msg)
	{
		log(string.Format("WdjCallbackMessage - OnLoginResult: code={0}, msg={1}", code, msg));
		if (WdjErrorCode.WDJ_SDK_LOGIN_SUCCESS == code) {			
			BasePlatform bpc = PlatformManager.GetInstance().GetCurrentPlatformController();
			if (bpc != null) {
				string UIN = WdjGameSdk.getUID();
				string token = WdjGameSdk.getToken ();
				SendWdjLoginResultToServer (UIN, token);
			}
		} else {
			// Unlike the pay path, a failed login only logs and leaves the input panel as it is.
			log(string.Format("Failed login, code={0}, msg={1}", code, msg));
		}
	}


	private void OnPayResult(int code, JsonData jsonData)
	{
		ForceInputPanel.ShowForceInputPanel(false, null, false, 0f);
		// Pay success uses the login constant, so code 1 counts as success.
		if (code == WdjErrorCode.WDJ_SDK_LOGIN_SUCCESS)
		{
			log(string.Format("WdjCallbackMessage OnPayResult , code={0}, msg={1}", code, jsonData));
			RechargeManager.GetInstance().OnBuySuccess("success");
		}
		else
		{
			log(string.Format("WdjCallbackMessage OnPayResult  failed , code={0}, msg={1}", code, jsonData));
		}
	}

	private void log(string msg)
	{
		print(msg);
	}

	
	public static string GetWdjLoginResultToServerUrl(string sdkUin, string sdkToken)
	{
		string getLoginResultUrl = null;
		
		// The hash covers the raw token; the URL carries the encoded token.
		string encryptionStr = MUtils.Get16Md5Str(sdkUin + sdkToken + "YOUR_SIGN_SALT").ToUpper();
		
		string encodeAccesstoken = MUtils.UrlEncode(sdkToken);
		
            // Placeholders in order: UID, encoded token, game code "1", signature.
            getLoginResultUrl = string.Format(DownloadManager.loginServerInfo + WdjConfig.loginMethod,
            sdkUin, encodeAccesstoken, "1", encryptionStr);
		return getLoginResultUrl;
	}

	public void SendWdjLoginResultToServer(string sdkUin, string sdkToken)
	{
		string getLoginResultUrl = GetWdjLoginResultToServerUrl(sdkUin, sdkToken);
		if (string.IsNullOrEmpty(getLoginResultUrl))
		{
			Debug.LogError("SendWdjLoginResultToServer Url = null ");
			return;
		}
		LoginManager.SetLoginInfo(false, string.Empty, string.Empty, string.Empty);
		// Only the part before '?' is logged, so the query is not printed.
		log("SendWdjLoginResultToServer Url:" + getLoginResultUrl.Split('?')[0]);
		
		NetService.instance.StartNewCoroutine(getLoginResultUrl, LoginManager.GetInstance().GetLoginResult, false);
	}
}
