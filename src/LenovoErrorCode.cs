/// <summary>
/// Result codes compared with the code field of native JSON callbacks.
/// </summary>
public class LenovoErrorCode
{
	public const int LENOVO_SDK_LOGIN_SUCCESS = 1;//登录成功回调
	public const int LENOVO_SDK_INIT_SUCCESS = 2;//初始化成功回调
}
