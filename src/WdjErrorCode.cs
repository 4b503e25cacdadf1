/// <summary>
/// Wdj error code.
/// </summary>
public class WdjErrorCode
{
	// ============ SDK 错误码开始 ============
	/** 登录成功 */
	public const int WDJ_SDK_LOGIN_SUCCESS = 1;
	/** SDK初始化成功 */
	public const int WDJ_SDK_INIT_SUCCESS = 2;
}
