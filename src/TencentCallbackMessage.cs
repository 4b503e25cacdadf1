/*
 * Receives JSON callbacks from the game SDK, routes them by callbackType, and turns successful
 * login and payment results into signed requests to the login server. A login success reads the
 * user id, token and platform type back from TencentGameSdk and sends them through LoginManager. A
 * payment success sends the payment fields, and GetChargeResult handles the server's reply in one
 * of three ways: it hands the order to RechargeManager for polling, calls the SDK's realPay, or
 * shows a localized notice. URL templates come from TencentConfig and are filled by position.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class TencentCallbackMessage : MonoBehaviour
{
	private static Dictionary<string, int> ex;

	/// <summary>
	/// Expects an object with a string callbackType, an int code and data; data is cast to string
	/// except for Pay, which reads fields from it. Unknown callback types are ignored.
	/// </summary>
	public void OnTencentGameSdkCallback(string jsonstr)
	{
		this.log("TencentCallbackMessage - OnTencentGameSdkCallback message: jsonstr=" + jsonstr);
		JsonData jsonData = JsonMapper.ToObject(jsonstr);
		string text = (string)jsonData["callbackType"];
		int code = (int)jsonData["code"];
		JsonData jsonData2 = jsonData["data"];
		string a;
		if ((a = text) != null)
		{
			if (a == "InitSDK")
			{
				this.OnInitResult(code, (string)jsonData2);
				return;
			}
			if (a == "Login")
			{
				this.OnLoginResult(code, (string)jsonData2);
				return;
			}
			if (a == "Pay")
			{
				this.OnPayResult(code, jsonData2);
				return;
			}
			if (a == "Logout")
			{
				this.OnLogoutResult(code, (string)jsonData2);
				return;
			}
			if (a == "ChangeUser")
			{
				this.OnChangeUserResult(code, (JsonData)((string)jsonData2));
				return;
			}
		}
	}

	private void OnInitResult(int code, string msg)
	{
		this.log(string.Format("TencentCallbackMessage - OnInitResult: code={0}, msg={1}", code, msg));
		// Code 1 is success; only then is isInit set on the current controller, if there is one.
		if (code == 1)
		{
			this.log("init succeeded");
			BasePlatform currentPlatformController = PlatformManager.GetInstance().GetCurrentPlatformController();
			if (currentPlatformController != null)
			{
				currentPlatformController.isInit = true;
			}
		}
		else
		{
			this.log(string.Format("Failed initing UC game sdk, code={0}, msg={1}", code, msg));
		}
	}

	private void OnLoginResult(int code, string msg)
	{
		this.log(string.Format("TencentCallbackMessage - OnLoginResult: code={0}, msg={1}", code, msg));
		// Code 3 is login success; the login request is sent only if a platform controller exists,
		// while failure hides the wait panel.
		if (code == 3)
		{
			BasePlatform currentPlatformController = PlatformManager.GetInstance().GetCurrentPlatformController();
			if (currentPlatformController != null)
			{
				string sdkUin = TencentGameSdk.getUID();
				string sdkToken = TencentGameSdk.getToken();
				int platformType = TencentGameSdk.getPlatformType();
				this.SendTencentLoginResultToServer(sdkUin, sdkToken, platformType);
			}
		}
		else
		{
			ForceInputPanel.ShowForceInputPanel(false, null, false, 0f);
			this.log(string.Format("Failed login, code={0}, msg={1}", code, msg));
		}
	}

	private void OnLogoutResult(int code, string msg)
	{
		this.log(string.Format("TencentCallbackMessage - OnLogoutResult: code={0}, msg={1}", code, msg));
		// Code 7 (logout success) quits the game; other codes are only logged.
		if (code == 7)
		{
			Main.QuitGame();
		}
	}

	private void OnPayResult(int code, JsonData jsonData)
	{
		// The wait panel is hidden for every pay result, success or not.
		ForceInputPanel.ShowForceInputPanel(false, null, false, 0f);
		if (code == 5)
		{
			this.log(string.Format("OnPayResult , code={0}, msg={1}", code, jsonData));
			string sdkUin = TencentGameSdk.getUID();
			string sdkToken = TencentGameSdk.getToken();
			string platformType = TencentGameSdk.getPlatformType().ToString();
			// Each field is cast to string, so data must hold these six keys with string values.
			string orderId = (string)jsonData["orderId"];
			string amount = (string)jsonData["orderAmount"];
			string payToken = (string)jsonData["payToken"];
			string pf = (string)jsonData["pf"];
			string pfKey = (string)jsonData["pfKey"];
			string sequence = (string)jsonData["sequence"];
			this.SendTencenChargeResultToServer(sdkUin, sdkToken, platformType, payToken, orderId, amount, pf, pfKey, sequence);
		}
		else
		{
			this.log(string.Format("OnPayResult , code={0}, msg={1}", code, jsonData));
		}
	}

	private void log(string msg)
	{
		MonoBehaviour.print(msg);
	}

	/// <summary>
	/// platformType 0 picks loginMethodQQ and any other value picks loginMethodWeiXin; the
	/// template, appended to loginServerInfo, receives the uin, the URL-encoded token, gameCode 1
	/// and the signature as {0} to {3}.
	/// </summary>
	public static string GetTencentLoginResultToServerUrl(string sdkUin, string sdkToken, int platformType)
	{
		string text = string.Empty;
		if (platformType == 0)
		{
			text = TencentConfig.loginMethodQQ;
		}
		else
		{
			text = TencentConfig.loginMethodWeiXin;
		}
		string result = null;
		// This signature covers the raw token, not the encoded one sent in the URL.
		string text2 = MUtils.Get16Md5Str(string.Concat(new string[]
		{
			sdkUin,
			sdkToken,
			"YOUR_SIGN_SALT"
		})).ToUpper();
		string str = MUtils.UrlEncode(sdkToken);
		Debug.Log("encodeAccesstoken ready");
		result = string.Format(DownloadManager.loginServerInfo + text, new object[]
		{
			sdkUin,
			str,
			"1",
			text2
		});
		return result;
	}

	public void SendTencentLoginResultToServer(string sdkUin, string sdkToken, int platformType)
	{
		string tencentLoginResultToServerUrl = TencentCallbackMessage.GetTencentLoginResultToServerUrl(sdkUin, sdkToken, platformType);
		if (string.IsNullOrEmpty(tencentLoginResultToServerUrl))
		{
			Debug.LogError("SendTencentLoginResultToServer Url = null ");
			return;
		}
		// Clears stored login info before the server reply reaches LoginManager.GetLoginResult.
		LoginManager.SetLoginInfo(false, string.Empty, string.Empty, string.Empty);
		this.log("SendTencentLoginResultToServer sending");
		NetService.instance.StartNewCoroutine(tencentLoginResultToServerUrl, new RequestServerCallBack(LoginManager.GetInstance().GetLoginResult), false);
	}

	/// <summary>
	/// Fills chargeMethod's eleven placeholders in order; platformType serves as payPf ({3}).
	/// </summary>
	public static string GetTencentChargeResultToServerUrl(string sdkUin, string sdkToken, string platformType, string payToken, string orderId, string amount, string pf, string pfKey, string sequence)
	{
		string text = string.Empty;
		text = TencentConfig.chargeMethod;
		string str = MUtils.UrlEncode(sdkToken);
		string str2 = MUtils.UrlEncode(payToken);
		string result = null;
		// Unlike the login signature, this one uses the URL-encoded sdkToken and payToken, in
		// query order without gameCode, with the salt last.
		string text2 = MUtils.Get16Md5Str(string.Concat(new string[]
		{
			sdkUin,
			str,
			str2,
			platformType,
			pf,
			pfKey,
			orderId,
			amount,
			sequence,
			"YOUR_SIGN_SALT"
		})).ToUpper();
		Debug.Log("encodeAccesstoken ready");
		result = string.Format(DownloadManager.loginServerInfo + text, new object[]
		{
			sdkUin,
			str,
			str2,
			platformType,
			pf,
			pfKey,
			orderId,
			amount,
			sequence,
			"1",
			text2
		});
		return result;
	}

	public void SendTencenChargeResultToServer(string sdkUin, string sdkToken, string platformType, string payToken, string orderId, string amount, string pf, string pfKey, string sequence)
	{
		string tencentChargeResultToServerUrl = TencentCallbackMessage.GetTencentChargeResultToServerUrl(sdkUin, sdkToken, platformType, payToken, orderId, amount, pf, pfKey, sequence);
		if (string.IsNullOrEmpty(tencentChargeResultToServerUrl))
		{
			Debug.LogError("SendTencenChargeResultToServer Url = null ");
			return;
		}
		this.log("SendTencenChargeResultToServer sending");
		if (sequence == "0")
		{
			NetService.instance.StartNewCoroutine(tencentChargeResultToServerUrl, new RequestServerCallBack(this.GetChargeResult), false);
		}
		else
		{
			NetService.instance.StartNewCoroutine(tencentChargeResultToServerUrl, new RequestServerCallBack(this.GetChargeResult), false);
		}
	}

	/// <summary>
	/// The server reply is '&amp;'-separated with an EmErrorNotice number first; int.Parse throws
	/// on a non-numeric reply, and values without a case are ignored.
	/// </summary>
	public void GetChargeResult(string str)
	{
		ForceInputPanel.ShowForceInputPanel(false, null, false, 0f);
		Debug.Log("GetChargeResult resultStr = " + str);
		string[] array = str.Split(new char[]
		{
			'&'
		});
		switch ((EmErrorNotice)int.Parse(array[0]))
		{
		case EmErrorNotice.CHARGEQQ_SUCC:
			// Success hands the oldest queued order to RechargeManager for status polling.
			RechargeManager.GetInstance().OnBuySuccess("success");
			this.log("CHARGEQQ_SUCC");
			break;
		case EmErrorNotice.CHARGEQQ_PREV_SUCC:
			this.log("CHARGEQQ_PREV_SUCC TencentGameSdk.realPay()");
			// CHARGEQQ_PREV_SUCC calls TencentGameSdk.realPay; no order is queued here.
			TencentGameSdk.realPay();
			break;
		case EmErrorNotice.CHARGEQQ_FAIL:
			MUtils.ShowNotice(StormLocalization.Get(((EmErrorNotice)int.Parse(array[0])).ToString()), null, string.Empty, string.Empty, string.Empty, string.Empty);
			break;
		case EmErrorNotice.CHARGEQQ_SDKUIN_CANNOT_NULL:
		case EmErrorNotice.CHARGEQQ_SDKTOKEN_CANNOT_NULL:
		case EmErrorNotice.CHARGEQQ_PAYTOKEN_CANNOT_NULL:
		case EmErrorNotice.CHARGEQQ_PAYPF_CANNOT_NULL:
		case EmErrorNotice.CHARGEQQ_PF_CANNOT_NULL:
		case EmErrorNotice.CHARGEQQ_PFKEY_CANNOT_NULL:
		case EmErrorNotice.CHARGEQQ_ORDERID_CANNOT_NULL:
		case EmErrorNotice.CHARGEQQ_SEQUENCE_CANNOT_NULL:
		case EmErrorNotice.CHARGEQQ_GAMECODE_CANNOT_NULL:
		case EmErrorNotice.CHARGEQQ_SAFEMD5_CANNOT_NULL:
		case EmErrorNotice.CHARGEQQ_SAFEMD5_ERROE:
		case EmErrorNotice.CHARGEQQ_CHARGEORDERBEAN_ISNULL:
		case EmErrorNotice.CHARGEQQ_QUERYBALANCE_FAIL:
			// Each listed failure shows the localization entry named after its enum member.
			MUtils.ShowNotice(StormLocalization.Get(((EmErrorNotice)int.Parse(array[0])).ToString()), null, string.Empty, string.Empty, string.Empty, string.Empty);
			break;
		}
	}

	private void OnChangeUserResult(int code, JsonData jsonData)
	{
		Debug.Log("OnChangeUserResult");
		// ChangeUser code 1 returns to the login screen; the data is not read.
		if (code == 1)
		{
			Main.ReturnTOLogin(true, true);
		}
	}

	private void OnApplicationFocus(bool focusStatus)
	{
	}
}
