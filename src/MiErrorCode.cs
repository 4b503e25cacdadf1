/// <summary>
/// Holds the SDK payment result code. 0 means the payment succeeded.
/// </summary>
public class MiErrorCode
{
	// ============ SDK 错误码开始 ============
	/** 支付成功 */
	public const int MI_XIAOMI_PAYMENT_SUCCESS = 0;
}
