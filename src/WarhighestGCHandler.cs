/// <summary>
/// Stores war-highest replies in the static WarhighestDataCenter. The enter and update messages set
/// the rank and total score, and wave messages are passed on whole. Starting a battle sets the
/// in-battle flag before it loads the scene.
/// </summary>
public class WarhighestGCHandler
{
    public static void GC_WarHighest_Enter(GC_WarHighest_Enter_Msg msg)
    {
        WarhighestDataCenter.SetMyRank(msg.rank);
        WarhighestDataCenter.SetMyTotalScore(msg.totleScore);
        // Only the enter message replaces the current week list; GC_WarHighest_Update leaves that
        // list as it is.
        WarhighestDataCenter.SetCurWeekonlist(msg.warhighestList);

    }
    public static void GC_WarHighest_Update(GC_WarHighest_Update_Msg msg)
    {
        WarhighestDataCenter.SetMyRank(msg.rank);
        WarhighestDataCenter.SetMyTotalScore(msg.totleScore);
    }
    public static void GC_WarHighest_Wave(GC_WarHighest_Wave_Msg msg)
    {
        WarhighestDataCenter.UpdateWarhighestWaveList(msg);
    }
    public static void GC_WarHighest_Wave_Update(GC_WarHighest_Wave_Update_Msg msg)
    {
        WarhighestDataCenter.UpdateWarhighestWaveData(msg);
    }
    public static void GC_WarHighest_Hero_In(GC_WarHighest_Hero_In_Msg msg)
    {
    }
    public static void GC_WarHighest_Start(GC_WarHighest_Start_Msg msg)
    {
        // The flag is set before the scene call, so it is already true while
        // StartWarHighestPVEScene runs.
        WarhighestDataCenter.isInwarhighestBattle = true;
        Main.StartWarHighestPVEScene(msg.levelId, msg.waveId);
    }
    public static void GC_WarHighest_Rank(GC_WarHighest_Rank_Msg msg)
    {
        WarhighestDataCenter.SetWarhighestRankList(msg.warhighestRank);
        WarhighestDataCenter.SetMyRank(msg.rank);
    }
}
