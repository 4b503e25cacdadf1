/// <summary>
/// Sends flag and pet requests. Each method obtains a writer for its opcode, writes its int
/// arguments in order, appends a zero short and sends.
/// </summary>
public class FlagCGMessage : CGMessage
{
	public FlagCGMessage ()
	{
	}

	public static void CG_Install_Flag (int flag1id, int position, bool needWait = true)
	{
		msgWriter = ObtainWriter (11204);
		msgWriter.writeInt (flag1id);//军旗编号
		msgWriter.writeInt (position);//站位
		msgWriter.writeShort (0);
		msgWriter.SendPackage (needWait);
	}

	public static void CG_Compose_Flag (int flagcodeid, bool needWait = true)
	{
		msgWriter = ObtainWriter (11206);
		msgWriter.writeInt (flagcodeid);
		msgWriter.writeShort (0);
		msgWriter.SendPackage (needWait);

	}

	/// <summary>
	/// Unlike CG_Compose_Flag, no flag id is written, so only the opcode and the zero short go out.
	/// </summary>
	public static void CG_Compose_All_Flag (bool needWait = true)
	{
		msgWriter = ObtainWriter (11213);
		msgWriter.writeShort (0);
		msgWriter.SendPackage (needWait);
	}

	public static void CG_Get_PetList (bool needWait = true)
	{
		msgWriter = ObtainWriter (11215);
		msgWriter.writeShort (0);
		msgWriter.SendPackage (needWait);
	}
}
