using UnityEngine;

/// <summary>
/// Main adds it with the other SDK callback receivers; the UC SDK's Java plug-in sends it its
/// results (init, login, pay) as a JSON message.
/// </summary>
public class UCCallbackMessage : MonoBehaviour
{
	/// <summary>
	/// Called from Java when any UCGameSdk api notify result.
	/// </summary>
	public void OnUCGameSdkCallback(string jsonstr)
	{
		print("UCCallbackMessage - OnUCGameSdkCallback message: jsonstr=" + jsonstr);

		JsonData jsonObj = JsonMapper.ToObject(jsonstr);
		string callbackType = (string)jsonObj["callbackType"];
		int code = (int)jsonObj["code"];
		string data = (string)jsonObj["data"];
		BasePlatform bpc = PlatformManager.GetInstance().GetCurrentPlatformController();

		switch (callbackType)
		{
			case "InitSDK":
				bpc.isInit = code == 0;
				break;
			case "Login":
				// A successful login hands over the session id (sid), which the login server checks.
				if (code == 0)
				{
					bpc.isLogin = true;
					bpc.sessionStr = data;
					LoginManager.GetInstance().SDKLoginLoginServer(UCConfig.loginMethod, string.Empty, data);
				}
				else
				{
					ForceInputPanel.ShowForceInputPanel(false);
				}
				break;
			case "Pay":
				if (code == 0)
				{
					RechargeManager.GetInstance().OnBuySuccess(data);
				}
				else
				{
					ForceInputPanel.ShowForceInputPanel(false);
				}
				break;
		}
	}
}
