/*
 * Builds and sends mailbox request packets. Each method obtains a writer for its opcode into the
 * shared static msgWriter, writes its arguments, appends a zero short, then sends, passing
 * needWait through.
 */
using PelsaVia_StaticData;

public class EmailCGMessage : CGMessage
{
	public EmailCGMessage ()
	{
	}

	/// <summary>
	/// Call when show mailbox
	/// </summary>
	public static void CG_Get_EmailList (bool needWait = true)
	{
		msgWriter = ObtainWriter (10900);
		msgWriter.writeShort (0);
		msgWriter.SendPackage (needWait);
	}

	public static void CG_Read_Email (long key, bool needWait = true)
	{
		msgWriter = ObtainWriter (10903);
		msgWriter.writeLong (key);
		msgWriter.writeShort (0);
		msgWriter.SendPackage (needWait);
	}

	public static void CG_Receive_Annex (long key, bool needWait = true)
	{
		msgWriter = ObtainWriter (10905);
		msgWriter.writeLong (key);
		msgWriter.writeShort (0);
		msgWriter.SendPackage (needWait);
	}

	/// <summary>
	/// No key is written, so the request carries only the opcode and the zero short.
	/// </summary>
	public static void CG_Delete_Email (bool needWait = true)
	{
		msgWriter = ObtainWriter (10907);
		msgWriter.writeShort (0);
		msgWriter.SendPackage (needWait);
	}
}
