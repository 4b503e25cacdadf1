using System;
using UnityEngine;

public class QihooCallbackMessage : MonoBehaviour
{
	/// <summary>
	/// Called from Java when any Qihoo sdk api notify result.
	/// </summary>
	public void OnQihooGameSdkCallback (string jsonstr)
	{
		log ("QihooCallbackMessage - OnQihooGameSdkCallback message: jsonstr=" + jsonstr);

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
		log (string.Format ("QihooCallbackMessage - OnInitResult: code={0}, msg={1}", code, msg));
		if (0 == code) {
			log ("init succeeded");
			BasePlatform bpc = PlatformManager.GetInstance ().GetCurrentPlatformController ();
			if (bpc != null) {
				bpc.isInit = true;
			}
		} else {
			log (string.Format ("Failed initing Qihoo game sdk, code={0}, msg={1}", code, msg));
		}
	}

	/// <summary>
	/// A successful login hands over the token; the platform controller logs in to the login
	/// server with it.
	/// </summary>
	private void OnLoginResult (int code, string msg)
	{
		log (string.Format ("QihooCallbackMessage - OnLoginResult: code={0}, msg={1}", code, msg));
		if (0 == code) {
			BasePlatform bpc = PlatformManager.GetInstance ().GetCurrentPlatformController ();
			if (bpc != null) {
				bpc.sessionStr = msg;
				bpc.pxUserLoginCenterServer ();
			}
		} else {
			log (string.Format ("Failed login, code={0}, msg={1}", code, msg));
		}
	}

	private void log (string msg)
	{
		print (msg);
	}
}
