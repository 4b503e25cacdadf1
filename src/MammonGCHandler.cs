/// <summary>
/// Forwards betting update, broadcast list and info messages to the matching BettingLogic
/// callbacks, one call each, with no other work.
/// </summary>
public class MammonGCHandler
{
    public static void GC_Mammon_Betting(GC_Mammon_Betting_Msg msg)
    {
        BettingLogic.OnBettingDataUpdated(msg);
    }

    public static void GC_Mammon_Broad(GC_Mammon_Broad_Msg msg)
    {
        BettingLogic.OnPlayerBettingMsgListReceived(msg);
    }

    public static void GC_Get_MammonInfo(GC_Get_MammonInfo_Msg msg)
    {
        BettingLogic.OnBettingDataRecieved(msg);
    }
}
