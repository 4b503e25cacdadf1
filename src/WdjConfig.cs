/// <summary>
/// Wandoujia settings: the id, key and user-info URL go to SDK init; the loginMethod placeholders
/// are filled by the login URL builder.
/// </summary>
public static class WdjConfig
{
	public static string appid = "1";
	public static string appKey = "1";
	
	public static string getUserInfoUrl = "http://login.example/game_login/findAndroidwdj.py?gameCode=1&sdkToken=";

	public static string loginMethod = "loginAndroidWanDouJia.py?sdkUin={0}&sdkToken={1}&gameCode={2}&safeMd5={3}&serverShowEnum=2";
	public static string chargeMethod = "/chargeAndroidWanDouJia.py";
}
