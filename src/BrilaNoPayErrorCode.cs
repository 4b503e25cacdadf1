/// <summary>
/// BrilaNoPay result codes; the callback treats only 1 as success.
/// </summary>
public class BrilaNoPayErrorCode {

	public const int BrilaNoPay_SDK_SUCCESS = 1;
	public const int BrilaNoPay_SDK_FAIL = 0;
}
