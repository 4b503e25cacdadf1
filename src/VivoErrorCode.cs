/// <summary>
/// Codes the Vivo callbacks compare with; pay results are also checked against 1.
/// </summary>
public class VivoErrorCode
{
	public const int VIVO_SDK_LOGIN_SUCCESS = 1;
	public const int VIVO_SDK_INIT_SUCCESS = 2;
}
