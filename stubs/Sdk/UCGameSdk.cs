// Stand-in for the UC game SDK's Unity bridge (a sign-in and billing service): the game's calls do
// nothing here, and no login or payment result ever comes back. Called members only.
public static class UCGameSdk
{
	public static void initSDK(bool debugMode, int logLevel, int cpId, int gameId, int serverId, string serverName, bool enablePayHistory, bool enableLogout)
	{
	}

	public static void login(bool enableGuest, string loginUISwitch)
	{
	}

	public static void enterUserCenter()
	{
	}

	public static void exitSDK()
	{
	}

	public static void pay(bool allowContinuousPay, int amount, int serverId, string roleId, string roleName, string grade, string customInfo, string notifyUrl)
	{
	}

	public static void submitExtendData(string type, string data)
	{
	}

	public static void logout()
	{
	}
}
