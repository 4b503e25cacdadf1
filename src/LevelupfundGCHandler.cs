/// <summary>
/// Handles growth-fund show, activate and award replies in the same order: GrowthFundDataCenter
/// stores the message, DynamicDataCenter is signalled with the matching data type and the message,
/// and the GrowthFundCanAward red point is recomputed. Show and activate also call
/// NotifyMonthCardAndGrowthFund, but award does not.
/// </summary>
public class LevelupfundGCHandler
{
    public static void GC_Show_LevelUpFund(GC_Show_LevelUpFund_Msg msg)
    {
        GrowthFundDataCenter.GrowthFundShow(msg);
        DynamicDataCenter.ReceiveData(EmDataType.GROWTHFUND_SHOW, msg);
        RedPointManager.GetInstance().GrowthFundCanAward();
        NotificationManager.GetInstance().NotifyMonthCardAndGrowthFund();
    }

    public static void GC_Active_LevelUpFund(GC_Active_LevelUpFund_Msg msg)
    {
        GrowthFundDataCenter.GrowthFundActive(msg);
        DynamicDataCenter.ReceiveData(EmDataType.GROWTHFUND_ACTIVE, msg);
        RedPointManager.GetInstance().GrowthFundCanAward();
        NotificationManager.GetInstance().NotifyMonthCardAndGrowthFund();
    }

    public static void GC_Award_LevelUpFund(GC_Award_LevelUpFund_Msg msg)
    {
        GrowthFundDataCenter.GrowthFundAward(msg);
        DynamicDataCenter.ReceiveData(EmDataType.GROWTHFUND_AWARD, msg);
        RedPointManager.GetInstance().GrowthFundCanAward();
    }
}
