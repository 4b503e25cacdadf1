/// <summary>
/// Holds the app credentials passed to initSDK and the server script paths; loginMethod takes four
/// format arguments.
/// </summary>
public static class LenovoConfig
{
    public static string appid = "19361315.app.ln";
    public static string appKey = "1";

    public static string loginMethod = "loginAndroidLenovo.py?sdkUin={0}&sdkToken={1}&gameCode={2}&safeMd5={3}&serverShowEnum=2";
    public static string chargeMethod = "/chargeAndroidLenovo.py";
}
