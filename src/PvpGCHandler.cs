/// <summary>
/// Stores incoming PVP battle information in PvpDataCenter.
/// </summary>
public class PvpGCHandler
{
	public static void GC_PVP_Battle( GC_PVP_Battle_Msg msg )
	{
		PvpDataCenter.SetPvpBattleInfo(msg);		
	}
}
