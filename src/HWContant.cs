/// <summary>
/// Holds constants for the SDK login and payment setup. loginMethod is the query template filled by
/// GetHWLoginResultToServerUrl with encoded token, game code and digest. It is a static field, not
/// a const, so code can reassign it at runtime. The other values are consts fixed when the code is
/// built.
/// </summary>
public class HWContant
{
   	public static string loginMethod = "loginAndroidHuaWei.py?sdkToken={0}&gameCode={1}&safeMd5={2}";
	public const string appId = "APP_ID_PLACEHOLDER";
	public const string appSecret = "APP_SECRET_PLACEHOLDER";
	public const string cpId = "CP_ID_PLACEHOLDER";
	//绑定支付渠道的id
	public const string payID = "PAY_ID_PLACEHOLDER";
	
	/// <summary>
	///  使用helper_BuoSecret 获取
	/// </summary>
	public const string BUO_SECRET = "BUO_SECRET_PLACEHOLDER";
	//支付宝生成的给华为计费平台非对称秘钥中的公钥
	public const string PayPublicKey = "MIIBIjANBgkqhkiG9w0BAQEFAAOCAQ8AMIIBCgKCAQEAsp7hefvu7yLl6bn7hgBMdkNeGtRK9WMFG1yob2IgVOigpceO9oX2bY+IiCLpFsW17fJpBE1iF8kRAJ5L09OgLyljqbtyJ3A3Yu+jXsiEC1FCYwsOKskF32Lgb8xGiI+9kdVR+8LMBnerR0eN2y+IW5vrOhy4xN+3/zE//JVVZBdhHQivSEaQwZl0dwGA5DSXSghIZA2v5K0CUAVAlT54PTzRcGAijs89GL07MAR8EnWcrzjAqvZoaGElgkPBhJjGVu0LP9xJIQfm9+Kfp/49WC4EQ7RYVBxHmAopMvejtlZ+rfkMJAttNH1ki0JmeCmbTVahUnqkr1p3ZLQ8p5I5pwIDAQAB";
	//支付宝生成的的非对称秘钥中的私钥
	public const string PayPrivateKey = "PAY_PRIVATE_KEY_PLACEHOLDER";
}
