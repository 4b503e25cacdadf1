/// <summary>
/// Vivo settings: the app id and key go to SDK init, and the login and push templates get their
/// {0}–{3} values from the URL builders.
/// </summary>
public static class VivoConfig
{
	public static string appid = "YOUR_VIVO_APP_ID";
	public static string appKey = "1";
	public static string loginMethod = "loginAndroidVivo.py?sdkUin={0}&sdkToken={1}&gameCode={2}&safeMd5={3}&serverShowEnum=2";
	public static string pushMethod = "pushAndroidVivo.py?orderId={0}&orderAmount={1}&gameCode={2}&safeMd5={3}&serverShowEnum=2";
	public static string chargeMethod = "/chargeAndroidVivo.py"; //充值游戏币数
}
