/// <summary>
/// Sends lottery requests. Each method obtains a writer for its opcode, writes any arguments,
/// appends a zero short and sends with needWait.
/// </summary>
public class LotteryCGMessage : CGMessage
{
	public LotteryCGMessage ()
	{
	}

	/// <summary>
	/// Call when show lottery
	/// </summary>
	public static void CG_Show_Lottery (bool needWait = true)
	{
		msgWriter = ObtainWriter (11700);
		msgWriter.writeShort (0);
		msgWriter.SendPackage (needWait);
	}

	/// <summary>
	/// Call when lottery
	/// </summary>
	public static void CG_Lottery (int id, int times, bool needWait = true)
	{
		msgWriter = ObtainWriter (11702);
		// id goes before times; swapping these writes would swap the two ints in the packet.
		msgWriter.writeInt (id);
		msgWriter.writeInt (times);
		msgWriter.writeShort (0);
		msgWriter.SendPackage (needWait);
	}

	public static void CG_Get_Lottery_BroadCast (bool needWait = true)
	{
		msgWriter = ObtainWriter (11708);
		msgWriter.writeShort (0);
		msgWriter.SendPackage (needWait);
	}
}
