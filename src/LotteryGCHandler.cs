/// <summary>
/// Stores lottery data in TreasureDataCenter and opens main-city panels. A draw reply updates the
/// stored data before opening TreasureRewardPanel with the reward list and the draw's id.
/// </summary>
public class LotteryGCHandler
{
    public static void GC_Show_Lottery(GC_Show_Lottery_Msg msg)
    {
        TreasureDataCenter.SetTreasureServerData(msg);
    }

    public static void GC_Lottery(GC_Lottery_Msg msg)
    {
        TreasureDataCenter.UpdateTreasureServerData(msg);
		UIPanelManagerMainCity.GetInstance().OpenPanel("TreasureRewardPanel", msg.lotteryRewardList,msg.id);
    }

    public static void GC_Get_Lottery_BroadCast(GC_Get_Lottery_BroadCast_Msg msg)
    {
        UIPanelManagerMainCity.GetInstance().OpenPanel("TreasureUIPanel", msg);
    }
}
