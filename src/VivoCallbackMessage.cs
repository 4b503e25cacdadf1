/*
 * Takes the Vivo SDK's JSON messages from the Java side and routes them by callbackType. A
 * successful init marks the current platform controller as initialised. A successful login fetches
 * the UID and token from VivoGameSdk, signs them and sends them to the login server; the reply
 * goes to LoginManager.GetLoginResult. A successful pay tells RechargeManager the purchase went
 * through. Failures are logged, and the input panel is closed.
 */
using System;
using UnityEngine;

public class VivoCallbackMessage : MonoBehaviour
{
	/// <summary>
	/// Called from Java when any VivoGameSdk api notify result.
	/// </summary>
	/// <returns>
	/// The vivo game sdk callback.
	/// </returns>
	/// <param name='jsonstr'>
	/// Jsonstr.
	/// </param>
	public void OnVivoGameSdkCallback(string jsonstr)
	{
		log("VivoCallbackMessage - OnVivoGameSdkCallback message: jsonstr=" + jsonstr);

		JsonData jsonObj = JsonMapper.ToObject(jsonstr);
		// Each message needs callbackType, code and data. Code is cast to int and data to string,
		// so other JSON types in these fields fail the cast. Unknown callback types fall through
		// the switch and are ignored.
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
				// Pay data must arrive as a JSON string. It is wrapped back into a JsonData that
				// holds that string, and is used only for logging.
				OnPayResult(code, (JsonData)(string)jsonData);
				break;		
		}		
	}
	

	private void OnInitResult(int code, string msg)
	{
		log(string.Format("VivoCallbackMessage - OnInitResult: code={0}, msg={1}", code, msg));
		// Init counts as successful only on code 2; the flag is set only if a controller exists.
		if (VivoErrorCode.VIVO_SDK_INIT_SUCCESS == code) {
			log("init succeeded");			
			BasePlatform bpc = PlatformManager.GetInstance().GetCurrentPlatformController();
			if (bpc != null) {
				bpc.isInit = true;
			}
		} else {
			log(string.Format("Failed initing Vivo game sdk, code={0}, msg={1}", code, msg));
		}
	}
	
	private void OnLoginResult(int code, string msg)
	{
		log(string.Format("VivoCallbackMessage - OnLoginResult: code={0}, msg={1}", code, msg));
		if (VivoErrorCode.VIVO_SDK_LOGIN_SUCCESS == code) {			
			BasePlatform bpc = PlatformManager.GetInstance().GetCurrentPlatformController();
			if (bpc != null) {
				// The UID and token come from the SDK, not from the controller; the controller is
				// only checked for null.
				string UIN = VivoGameSdk.getUID();
				string token = VivoGameSdk.getToken ();
				SendVivoLoginResultToServer (UIN, token);
			}
		} else {
			ForceInputPanel.ShowForceInputPanel (false, null, false, 0f);
			log(string.Format("Failed login, code={0}, msg={1}", code, msg));
		}
	}


	private void OnPayResult(int code, JsonData jsonData)
	{
		ForceInputPanel.ShowForceInputPanel(false, null, false, 0f);
		// Pay success is checked against VIVO_SDK_LOGIN_SUCCESS, so a pay code of 1 counts as
		// success and any other code is logged as a failure.
		if (code == VivoErrorCode.VIVO_SDK_LOGIN_SUCCESS)
		{
			log(string.Format("VivoCallbackMessage OnPayResult , code={0}, msg={1}", code, jsonData));
			RechargeManager.GetInstance().OnBuySuccess("success");
		}
		else
		{
			log(string.Format("VivoCallbackMessage OnPayResult  failed , code={0}, msg={1}", code, jsonData));
		}
	}

	private void log(string msg)
	{
		print(msg);
	}

	
	public static string GetVivoLoginResultToServerUrl(string sdkUin, string sdkToken)
	{
		string getLoginResultUrl = null;
		
		// The hash covers the raw token, while the URL carries the encoded one. The result is the
		// upper-cased MD5 output of UID + token + salt.
		string encryptionStr = MUtils.Get16Md5Str(sdkUin + sdkToken + "YOUR_SIGN_SALT").ToUpper();
		
		string encodeAccesstoken = MUtils.UrlEncode(sdkToken);
		
            // Placeholders are filled in order: UID, encoded token, game code "1", signature. The
            // base address is DownloadManager.loginServerInfo.
            getLoginResultUrl = string.Format(DownloadManager.loginServerInfo + VivoConfig.loginMethod,
            sdkUin, encodeAccesstoken, "1", encryptionStr);
		return getLoginResultUrl;
	}

	public void SendVivoLoginResultToServer(string sdkUin, string sdkToken)
	{
		string getLoginResultUrl = GetVivoLoginResultToServerUrl(sdkUin, sdkToken);
		if (string.IsNullOrEmpty(getLoginResultUrl))
		{
			Debug.LogError("SendVivoLoginResultToServer Url = null ");
			return;
		}
		LoginManager.SetLoginInfo(false, string.Empty, string.Empty, string.Empty);
		// Only the text before '?' is logged, so the token and signature in the query are not
		// printed.
		log("SendVivoLoginResultToServer Url:" + getLoginResultUrl.Split('?')[0]);
		
		NetService.instance.StartNewCoroutine(getLoginResultUrl, LoginManager.GetInstance().GetLoginResult, false);
	}
}
