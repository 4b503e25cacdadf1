/// <summary>
/// Level-up fund requests; each reply id is the request id plus one.
/// </summary>
public class LevelupfundCGMessage : CGMessage
{
	public LevelupfundCGMessage ()
	{
	}

	/// <summary>
	/// Call when show level up fund
	/// </summary>
	public static void CG_Show_LevelUpFund (bool needWait = true)
	{
		msgWriter = ObtainWriter (11500);
		msgWriter.writeShort (0);
		msgWriter.SendPackage (needWait);
	}

	/// <summary>
	/// Call when active level up fund
	/// </summary>
	public static void CG_Active_LevelUpFund (bool needWait = true)
	{
		msgWriter = ObtainWriter (11502);
		msgWriter.writeShort (0);
		msgWriter.SendPackage (needWait);
	}

	/// <summary>
	/// Call when receive level up fund awards
	/// </summary>
	public static void CG_Award_LevelUpFund (int lv, bool needWait = true)
	{
		msgWriter = ObtainWriter (11504);
		// Level is sent as an int, identifying which fund reward to claim.
		msgWriter.writeInt (lv);
		msgWriter.writeShort (0);
		msgWriter.SendPackage (needWait);
	}
}
