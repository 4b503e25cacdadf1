/// <summary>
/// Static settings read by the UC SDK code; loginMethod is what UCCallbackMessage hands to
/// SDKLoginLoginServer after a successful login.
/// </summary>
public static class UCConfig
{
	public static int cpid = 0;
	public static int gameid = 0;
	public static int serverid = 0;
	public static string servername = "";
	public static bool debugMode = false;
	public static int logLevel = 0;
	public static bool enablePayHistory = true;
	public static bool enableLogout = true;
	public static string loginMethod = "loginAndroidUC.py";
}
