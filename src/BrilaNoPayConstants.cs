/// <summary>
/// Callback type names, identical to the BrilaNoPay callback switch's case literals.
/// </summary>
public class BrilaNoPayConstants {
	public const string CALLBACKTYPE_InitSDK = "InitSDK";
	public const string CALLBACKTYPE_Pay = "Pay";
}
