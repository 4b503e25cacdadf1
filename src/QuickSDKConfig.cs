public static class QuickSDKConfig
{
	public static string loginMethod = "loginAndroidQuick.py?sdkUin={0}&sdkToken={1}&serviceId={2}&gameCode={3}&safeMd5={4}&serverShowEnum=2";
}
