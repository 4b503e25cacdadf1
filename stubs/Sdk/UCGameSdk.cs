// Stand-in for the UC game SDK's Unity bridge (a sign-in and billing service): each call goes to the
// SDK's Java plug-in (com.dratavo.fblx.uc.UCGameSdk), which answers by UnitySendMessage to
// Main's UCCallbackMessage.OnUCGameSdkCallback. Called members only.
using UnityEngine;

public static class UCGameSdk
{
	private const string SDK_JAVA_CLASS = "com.dratavo.fblx.uc.UCGameSdk";

	public static void initSDK(bool debugMode, int logLevel, int cpId, int gameId, int serverId, string serverName, bool enablePayHistory, bool enableLogout)
	{
		callSdkApi("initSDK", debugMode, logLevel, cpId, gameId, serverId, serverName, enablePayHistory, enableLogout);
	}

	public static void login(bool enableGuest, string loginUISwitch)
	{
		callSdkApi("login", enableGuest, loginUISwitch);
	}

	public static void enterUserCenter()
	{
		callSdkApi("enterUserCenter");
	}

	public static void exitSDK()
	{
		callSdkApi("exitSDK");
	}

	public static void pay(bool allowContinuousPay, int amount, int serverId, string roleId, string roleName, string grade, string customInfo, string notifyUrl)
	{
		callSdkApi("pay", allowContinuousPay, amount, serverId, roleId, roleName, grade, customInfo, notifyUrl);
	}

	public static void submitExtendData(string type, string data)
	{
		callSdkApi("submitExtendData", type, data);
	}

	public static void logout()
	{
		callSdkApi("logout");
	}

	private static void callSdkApi(string apiName, params object[] args)
	{
		using (AndroidJavaClass jc = new AndroidJavaClass(SDK_JAVA_CLASS))
		{
			jc.CallStatic(apiName, args);
		}
	}
}
