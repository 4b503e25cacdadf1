/// <summary>
/// Holds the app credentials and the URL templates for login and charge requests. Each request
/// template is appended to DownloadManager.loginServerInfo and filled by string.Format, so its
/// numbered placeholders must match the argument order in the URL builders.
/// </summary>
public static class TencentConfig
{
	public static string appid = "YOUR_QQ_APP_ID";

	public static string appKey = "YOUR_QQ_APP_KEY";

	public static string loginMethodQQ = "loginAndroidqq.py?sdkUin={0}&sdkToken={1}&gameCode={2}&safeMd5={3}&serverShowEnum=2";

	public static string loginMethodWeiXin = "loginAndroidWeChat.py?sdkUin={0}&sdkToken={1}&gameCode={2}&safeMd5={3}&serverShowEnum=2";

	public static string chargeMethod = "chargeAndroidQQ.py?sdkUin={0}&sdkToken={1}&payToken={2}&payPf={3}&pf={4}&pfKey={5}&orderId={6}&amount={7}&sequence={8}&gameCode={9}&safeMd5={10}";

	public static string annoumentQQ = "http://bbs.g.qq.com/forum.php?mod=forumdisplay&fid={0}&opencode={1}&openid={2}&acctype={3}";

	public static string fid = "57200";

	public static string buDanUrl = "chargeRepeatOrderAndroidQQ.py?sdkUin={0}&sdkToken={1}&payToken={2}&pf={3}&pfKey={4}&humanId={5}&serverId={6}&gameCode={7}&safeMd5={8}";
}
