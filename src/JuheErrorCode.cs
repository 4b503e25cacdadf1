/// <summary>
/// Result codes compared with the code field of native JSON callbacks.
/// </summary>
public class JuheErrorCode
{
	public const int JUHE_SDK_LOGIN_SUCCESS = 1;//登录成功回调
	public const int JUHE_SDK_INIT_SUCCESS = 2;//初始化成功回调
}
