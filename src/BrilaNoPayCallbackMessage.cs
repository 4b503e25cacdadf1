/*
 * Receives BrilaNoPay SDK results as one JSON string and dispatches them on callbackType. A
 * successful init flags the current platform controller as initialized, and a successful pay
 * reports a purchase to RechargeManager. Unknown callback types are ignored.
 */
using System.Collections.Generic;
using LitJson;
using UnityEngine;

public class BrilaNoPayCallbackMessage : MonoBehaviour
{
	//游戏回调状态码,用于判断服务器错误码对应的信息
	private static Dictionary<string, int> collectionDic = new Dictionary<string, int> ()
	{
        { "507", 507 }
	};

	public void OnBrilaNoPayCallback (string jsonstr)
	{
		log ("BrilaNoPayCallbackMessage - OnBrilaNoPayGameSdkCallback message: jsonstr=" + jsonstr);

		// Expects an object with callbackType (string), code (int) and data (string); LitJson
		// throws if a key is missing or holds another type.
		JsonData jsonData = JsonMapper.ToObject (jsonstr);

		string callbackType = (string)jsonData ["callbackType"];
		int code = (int)jsonData ["code"];
		var data = jsonData ["data"];
        switch (callbackType) {
			case "InitSDK":
                OnInitResult (code, (string)data);
				break;
			case "Pay":
                // The data string is wrapped as a JSON string value, not parsed into an object.
                OnPayResult (code, (JsonData)(string)data);
				break;
			default:

				break;
		}
	}

    private void OnInitResult (int code, string msg)
	{
        log (string.Format ("BrilaNoPayCallbackMessage - OnInitResult: code={0}, msg={1}", code, msg));

        if (code == BrilaNoPayErrorCode.BrilaNoPay_SDK_SUCCESS) {
            log ("init succeeded");
			BasePlatform mBasePlatform = PlatformManager.GetInstance ().GetCurrentPlatformController ();
			if (mBasePlatform != null) {
				mBasePlatform.isInit = true;
			}
		} else {
            log (string.Format ("Failed initing BrilaNoPay game sdk, code={0}, msg={1}", code, msg));
		}
	}

    private void OnPayResult (int code, JsonData jsonData)
	{
		// Runs before the code check, so this panel call happens on both success and failure.
		ForceInputPanel.ShowForceInputPanel (false, null, false, 0);
        if (code == BrilaNoPayErrorCode.BrilaNoPay_SDK_SUCCESS) {
            log (string.Format ("OnPayResult , code={0}, msg={1}", code, jsonData));
            RechargeManager.GetInstance().OnBuySuccess("success");
		} else {
		}
	}

	private void log (string msg)
	{
		print (msg);
	}
}
