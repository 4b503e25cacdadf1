public static class RealXiaoMiConfig
{
	public static string appid = "YOUR_XIAOMI_APP_ID";
	public static string appKey = "YOUR_XIAOMI_APP_KEY";
	public static string loginMethod = "loginAndroidMi.py?sdkUin={0}&sdkToken={1}&gameCode={2}&safeMd5={3}";
}
