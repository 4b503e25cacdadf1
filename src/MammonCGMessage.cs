/// <summary>
/// Mammon betting requests carry no fields beyond the trailing short.
/// </summary>
public class MammonCGMessage : CGMessage
{
	public MammonCGMessage ()
	{
	}

	/// <summary>
	/// Call when Mammon betting
	/// </summary>
	public static void CG_Mammon_Betting (bool needWait = true)
	{
		// Reply arrives as 11901.
		msgWriter = ObtainWriter (11900);
		msgWriter.writeShort (0);
		msgWriter.SendPackage (needWait);
	}

	/// <summary>
	/// Call when broadcast Mammon
	/// </summary>
	public static void CG_Mammon_Broad (bool needWait = true)
	{
		msgWriter = ObtainWriter (11902);
		msgWriter.writeShort (0);
		msgWriter.SendPackage (needWait);
	}
}
