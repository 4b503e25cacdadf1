/*
 * Turns JinLi SDK results into game state. OnJinLiGameSdkCallback parses the JSON and dispatches
 * it. An init success flags the current platform controller as initialized. A login success reads
 * the SDK's uid and session and sends them with an MD5 sign to the login server, with
 * LoginManager.GetLoginResult as the callback. A pay success reports a purchase to
 * RechargeManager.
 */
using System;
using System.Collections.Generic;
using LitJson;
using UnityEngine;

public class JinLiCallbackMessage : MonoBehaviour
{
	//游戏回调状态码,用于判断服务器错误码对应的信息
	private static Dictionary<string, int> collectionDic = new Dictionary<string, int> ()
	{
        { "507", 507 }
	};

	public void OnJinLiGameSdkCallback (string jsonstr)
	{
		log ("JinLiCallbackMessage - OnJinLiGameSdkCallback message: jsonstr=" + jsonstr);

		// Needs callbackType, code and data keys of type string, int and string; LitJson throws
		// otherwise.
		JsonData jsonData = JsonMapper.ToObject (jsonstr);

		string callbackType = (string)jsonData ["callbackType"];
		int code = (int)jsonData ["code"];
		var data = jsonData ["data"];

        switch (callbackType)
        {
            case "InitSDK":
                OnInitResult(code, (string)data);
                break;
            case "Login":
                OnLoginResult(code, (string)data);
                break;
            case "Pay":
                // Wraps the data string as a JSON string value instead of parsing it.
                OnPayResult(code, (JsonData)(string)data);
                break;
            default:
                break;
        }
	}

	private void OnInitResult (int code, string msg)
	{
		log (string.Format ("JinLiCallbackMessage - OnInitResult: code={0}, msg={1}", code, msg));

		// Init success is code 2, unlike login and pay, which use 1.
		if (code == JinLiErrorCode.JINLI_SDK_INIT_SUCCESS) {
			log ("init succeeded");
			BasePlatform mBasePlatform = PlatformManager.GetInstance ().GetCurrentPlatformController ();
			if (mBasePlatform != null) {
				mBasePlatform.isInit = true;
			}
		} else {
			log (string.Format ("Failed initing JinLi game sdk, code={0}, msg={1}", code, msg));
		}
	}

	private void OnLoginResult (int code, string msg)
	{
		log (string.Format ("JinLiCallbackMessage - OnLoginResult: code={0}, msg={1}", code, msg));

		if (code == JinLiErrorCode.JINLI_SDK_LOGIN_SUCCESS) {

			BasePlatform mBasePlatform = PlatformManager.GetInstance ().GetCurrentPlatformController ();
			// With no current platform controller, a successful login does nothing further.
			if (mBasePlatform != null) {
				string sdkUin = JinLiGameSdk.getUID ();
				string sdkToken = JinLiGameSdk.getSessionID ();
				SendJinLiLoginResultToServer (sdkUin, sdkToken);
			}
		} else {
			ForceInputPanel.ShowForceInputPanel (false, null, false, 0);
			log (string.Format ("Failed login, code={0}, msg={1}", code, msg));
		}
	}

	private void OnPayResult (int code, JsonData jsonData)
	{
		ForceInputPanel.ShowForceInputPanel (false, null, false, 0);
		// Pay success is checked against the login success code, which is 1.
		if (code == JinLiErrorCode.JINLI_SDK_LOGIN_SUCCESS) {
			log (string.Format ("JinLiCallbackMessage OnPayResult , code={0}, msg={1}", code, jsonData));
            RechargeManager.GetInstance().OnBuySuccess("success");
		} else {
			log (string.Format ("JinLiCallbackMessage OnPayResult  failed , code={0}, msg={1}", code, jsonData));
		}
	}

	private void log (string msg)
	{
		print (msg);
	}

	public static string GetJinLiLoginResultToServerUrl (string sdkUin, string sdkToken)
	{
		string url = null;
        // The sign is MUtils.Get16Md5Str over uin + token + a fixed suffix, uppercased. The raw
        // token is hashed, while the MUtils.UrlEncode result is what gets sent.
        string sign = MUtils.Get16Md5Str(sdkUin + sdkToken + "YOUR_JINLI_SIGN_SECRET").ToUpper();
		string encodeAccesstoken = MUtils.UrlEncode (sdkToken);

        Debug.Log("encodeAccesstoken " + encodeAccesstoken);
       
       
		// Fills the uin, encoded token, game code "1" and sign into the login template after the
		// server prefix.
		url = string.Format (DownloadManager.loginServerInfo + JinLiConfig.loginMethod, sdkUin, encodeAccesstoken, "1", sign);

		return url;
	}

	public void SendJinLiLoginResultToServer (string sdkUin, string sdkToken)
	{
		string url = GetJinLiLoginResultToServerUrl (sdkUin, sdkToken);

		if (string.IsNullOrEmpty (url)) {
			Debug.LogError ("SendJinLiLoginResultToServer Url = null ");
			return;
		}

        //重置登录状态
        LoginManager.SetLoginInfo(false, string.Empty, string.Empty, string.Empty);

      
        log("SendJinLiLoginResultToServer Url:" + url);

        NetService.instance.StartNewCoroutine(url, new RequestServerCallBack(LoginManager.GetInstance().GetLoginResult), false);
	}
}
