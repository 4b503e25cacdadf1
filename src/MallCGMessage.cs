/// <summary>
/// Sends a mall purchase with mall type, shop id and count as ints in that order, then a zero
/// short.
/// </summary>
public class MallCGMessage : CGMessage
{
	public MallCGMessage ()
	{
	}

	/// <summary>
	/// Call when buy mall items
	/// </summary>
	public static void CG_Buy_Mall (int mallType, int shopId, int count, bool needWait = true)
	{
		msgWriter = ObtainWriter (11801);
		msgWriter.writeInt (mallType);
		msgWriter.writeInt (shopId);
		msgWriter.writeInt (count);
		msgWriter.writeShort (0);
		msgWriter.SendPackage (needWait);
	}
}
