/// <summary>
/// JinLi app values and a login query template with four placeholders.
/// </summary>
public static class JinLiConfig {
	public static string appid = "1";
	public static string appKey = "1";
	public static string loginMethod = "loginAndroidJinLi.py?sdkUin={0}&sdkToken={1}&gameCode={2}&safeMd5={3}&serverShowEnum=2";
}
