/// <summary>
/// Mutable static strings for the Xiaomi app id and app key.
/// </summary>
public static class RealXiaoMiConfig
{
	public static string appid = "YOUR_XIAOMI_APP_ID";
	public static string appKey = "YOUR_XIAOMI_APP_KEY";
}
