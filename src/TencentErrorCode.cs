/// <summary>
/// Result codes carried in SDK callback messages, odd for success and even for failure; handlers
/// compare against the success values.
/// </summary>
public class TencentErrorCode
{
	public const int TENCENT_SDK_INIT_SUCCESS = 1;

	public const int TENCENT_SDK_INIT_FAILED = 2;

	public const int TENCENT_SDK_LOGIN_SUCCESS = 3;

	public const int TENCENT_SDK_LOGIN_FAILED = 4;

	public const int TENCENT_SDK_PAY_SUCCESS = 5;

	public const int TENCENT_SDK_PAY_FAILED = 6;

	public const int TENCENT_SDK_LOGOUT_SUCCESS = 7;

	public const int TENCENT_SDK_LOGOUT_FAILED = 8;
}
