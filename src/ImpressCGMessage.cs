/// <summary>
/// Sends worship, ballot and rank requests. Each method obtains a writer for its opcode into the
/// shared static msgWriter, writes any argument, appends a zero short and sends. All of these
/// opcodes are even, and ImpressGCMessage registers each one plus one.
/// </summary>
public class ImpressCGMessage : CGMessage
{
	public ImpressCGMessage ()
	{
	}

	/// <summary>
	/// Call when pay homage
	/// </summary>
	public static void CG_Show_Worship (bool needWait = true)
	{
		msgWriter = ObtainWriter (11400);
		msgWriter.writeShort (0);
		msgWriter.SendPackage (needWait);
	}

	/// <summary>
	/// Call when do homage
	/// </summary>
	public static void CG_Worship (bool needWait = true)
	{
		msgWriter = ObtainWriter (11402);
		msgWriter.writeShort (0);
		msgWriter.SendPackage (needWait);
	}

	public static void CG_Show_Ballot (bool needWait = true)
	{
		msgWriter = ObtainWriter (11404);
		msgWriter.writeShort (0);
		msgWriter.SendPackage (needWait);
	}

	public static void CG_Ballot (int times, bool needWait = true)
	{
		msgWriter = ObtainWriter (11406);
		// times is the only field written for a ballot, and it goes before the zero short.
		msgWriter.writeInt (times);
		msgWriter.writeShort (0);
		msgWriter.SendPackage (needWait);
	}

	public static void CG_Show_Ranks (bool needWait = true)
	{
		msgWriter = ObtainWriter (11408);
		msgWriter.writeShort (0);
		msgWriter.SendPackage (needWait);
	}
}
