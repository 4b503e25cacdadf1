/// <summary>
/// JinLi result codes: login success is 1 and init success is 2.
/// </summary>
public class JinLiErrorCode {

	public const int JINLI_SDK_LOGIN_SUCCESS = 1;
	public const int JINLI_SDK_INIT_SUCCESS = 2;
}
