/// <summary>
/// Receives server messages about operation activities and hands each to a static data center,
/// which holds the state the UI later reads. Several detail messages share one ShowActivityDetail
/// entry point. Some handlers also refresh red-point markers or raise a DynamicDataCenter event
/// once the data is stored. The handlers keep no state of their own.
/// </summary>
public class ActivityGCHandler
{
    public ActivityGCHandler()
    {
    }

    // 运营活动信息
    public static void GC_Show_Activity(GC_Show_Activity_Msg msg)
    {
        OperationActivityDataCenter.ShowAcitivity(msg);
        // Runs only after the data center has taken the new activity list, so the red-point
        // refresh comes after the store.
        RedPointManager.GetInstance().OperationActiviyModeExchange();
    }

    // 活动详细信息
    public static void GC_Show_ActivityDetail(GC_Show_ActivityDetail_Msg msg)
    {
        OperationActivityDataCenter.ShowActivityDetail(msg);
    }

    // 运营活动兑换活动详细信息
    public static void GC_Show_ExchangeDetail(GC_Show_ExchangeDetail_Msg msg)
    {
        // The exchange, god-gambling and general detail messages all go to ShowActivityDetail, so
        // that entry point has to accept each of these message types.
        OperationActivityDataCenter.ShowActivityDetail(msg);
    }

    // 神虞梦灵骨详细信息
    public static void GC_Show_GodGamblingDetail(GC_Show_GodGamblingDetail_Msg msg)
    {
        OperationActivityDataCenter.ShowActivityDetail(msg);
    }

    // 限时招募活动详细信息
    public static void GC_Show_LimitRecruitDetail(GC_Show_LimitRecruitDetail_Msg msg)
    {
        OperationActivityDataCenter.ShowLimitRecruitDetail(msg);
    }

    // 限时招募积分排行
    public static void GC_Update_LimitRecruitRank(GC_Update_LimitRecruitRank_Msg msg)
    {
        OperationActivityDataCenter.UpdateLimitRecruitRank(msg);
    }

    // 限时招募积分
    public static void GC_Update_LimitRecruitGetScore(GC_Update_LimitRecruitGetScore_Msg msg)
    {
        OperationActivityDataCenter.UpdateLimitRecruitGetScore(msg);
    }

    // 领取活动奖励
    public static void GC_Get_ActivityReward(GC_Get_ActivityReward_Msg msg)
    {
        DynamicDataCenter.ReceiveData(EmDataType.OperationActivityReward, msg);
    }

    // 活动兑换数据
    public static void GC_Exchange_Data(GC_Exchange_Data_Msg msg)
    {
        ActivityDataCenter.HaveExchangeList = msg.infoList;
        // Stamps arrival with the local clock in seconds since app start, stored alongside the
        // server's lastTime.
        ActivityDataCenter.GetExchangeDataServerTime = UnityEngine.Time.realtimeSinceStartup;
        ActivityDataCenter.lastTime = msg.lastTime;
        // Exchange counts as open only for a positive lastTime. For example, lastTime 3600 sets it
        // true, while 0 or a negative value sets it false.
        ActivityDataCenter.IsExchangeOpen = msg.lastTime > 0;
        // Raised last, after every ActivityDataCenter field above is set, so listeners see the
        // updated values.
        DynamicDataCenter.ReceiveData(EmDataType.OperationActivityExchangeData, msg);
    }

    // 请求向活动兑换
    public static void GC_Request_Exchange(GC_Request_Exchange_Msg msg)
    {
        DynamicDataCenter.ReceiveData(EmDataType.OperationActivityExchangeRequest, msg);
    }
}
