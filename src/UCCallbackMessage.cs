using System;
using UnityEngine;

public class UCCallbackMessage : MonoBehaviour
{
	/// <summary>
	/// Called from Java when any UCGameSdk api notify result.
	/// </summary>
	public void OnUCGameSdkCallback (string jsonstr)
	{
		log ("UCCallbackMessage - OnUCGameSdkCallback message: jsonstr=" + jsonstr);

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
		case "Logout":
			OnLogoutResult (code, (string)jsonData);
			break;
		}
	}

	private void OnInitResult (int code, string msg)
	{
		log (string.Format ("UCCallbackMessage - OnInitResult: code={0}, msg={1}", code, msg));
		if (0 == code) {
			log ("init succeeded");
			BasePlatform bpc = PlatformManager.GetInstance ().GetCurrentPlatformController ();
			if (bpc != null) {
				bpc.isInit = true;
			}
		} else {
			log (string.Format ("Failed initing UC game sdk, code={0}, msg={1}", code, msg));
		}
	}

	/// <summary>
	/// A successful login hands over the session id (sid), which the login server checks.
	/// </summary>
	private void OnLoginResult (int code, string msg)
	{
		log (string.Format ("UCCallbackMessage - OnLoginResult: code={0}, msg={1}", code, msg));
		if (0 == code) {
			BasePlatform bpc = PlatformManager.GetInstance ().GetCurrentPlatformController ();
			if (bpc != null) {
				bpc.sessionStr = msg;
				SendUCLoginResultToServer (bpc.sessionStr);
			}
		} else {
			log (string.Format ("Failed login, code={0}, msg={1}", code, msg));
		}
	}

	private void OnLogoutResult (int code, string msg)
	{
		log (string.Format ("UCCallbackMessage - OnLogoutResult: code={0}, msg={1}", code, msg));
		Main.ReturnTOLogin (true, true);
	}

	private void log (string msg)
	{
		print (msg);
	}

	/// <summary>
	/// 获取服务器的UC登陆地址
	/// </summary>
	public static string GetUCLoginResultToServerUrl(string sid)
	{
		string encryptionStr = MUtils.Get16Md5Str(sid + "YOUR_SIGN_SALT").ToUpper();
		return string.Format(DownloadManager.loginServerInfo + UCConfig.loginMethod, MUtils.UrlEncode(sid), "1", encryptionStr);
	}

	/// <summary>
	/// 发送UC登陆请求到服务器进行验证
	/// </summary>
	public void SendUCLoginResultToServer(string sid)
	{
		string getLoginResultUrl = GetUCLoginResultToServerUrl(sid);
		LoginManager.SetLoginInfo(false, string.Empty, string.Empty, string.Empty);
		Debug.Log("SendUCLoginResultToServer Url:" + getLoginResultUrl.Split('?')[0]);

		NetService.instance.StartNewCoroutine(getLoginResultUrl, LoginManager.GetInstance().GetLoginResult, false);
	}
}
