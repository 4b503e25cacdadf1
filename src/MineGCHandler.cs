/// <summary>
/// Forwards mine messages to the static GrabMineDataCenter, one call per message, passing the whole
/// message each time. The occupy reply is the only one that touches state directly: it sets
/// IsGrabPvpSuccess to true before calling OccupyMineSuccess, so that method, and anything it
/// triggers, already sees the flag set. No handler here resets the flag to false. The page data,
/// single-mine data, help, kick, time change, give-up, helper give-up and log replies need no extra
/// step.
/// </summary>
public class MineGCHandler
{
    /// <summary>
    /// 获取本页数据
    /// </summary>
    public static void GC_Tab_Data(GC_Tab_Data_Msg msg)
    {
        GrabMineDataCenter.GetCurrentMinePageData(msg);
    }

    /// <summary>
    /// 获取单个矿石数据
    /// </summary>
    public static void GC_Mine_Data(GC_Mine_Data_Msg msg)
    {
        GrabMineDataCenter.GetSingleMineData(msg);
    }

    /// <summary>
    /// 获取该矿石返回值
    /// </summary>
    public static void GC_Mine_Occupy(GC_Mine_Occupy_Msg msg)
    {
        GrabMineDataCenter.IsGrabPvpSuccess = true;
        GrabMineDataCenter.OccupyMineSuccess(msg);
    }

    /// <summary>
    /// 协助返回数据
    /// </summary>
    public static void GC_Mine_Help(GC_Mine_Help_Msg msg)
    {
        GrabMineDataCenter.HelpMineSuccess(msg);
    }

    /// <summary>
    /// 开除玩家
    /// </summary>
    public static void GC_Mine_Kick(GC_Mine_Kick_Msg msg)
    {
        GrabMineDataCenter.KickMinePlayerSuccess(msg);
    }

    /// <summary>
    /// 修改获取时间
    /// </summary>
    public static void GC_Mine_SetTime(GC_Mine_SetTime_Msg msg)
    {
        GrabMineDataCenter.SetGrabMineTimeSuccess(msg);
    }

    /// <summary>
    /// 放弃当前矿石
    /// </summary>
    public static void GC_Mine_GiveUp(GC_Mine_GiveUp_Msg msg)
    {
        GrabMineDataCenter.GiveupMineSuccess(msg);
    }

    /// <summary>
    /// 撤销当前协助
    /// </summary>
    public static void GC_Mine_Helper_GiveUp(GC_Mine_Helper_GiveUp_Msg msg)
    {
        GrabMineDataCenter.HelperGiveupMineSuccess(msg);
    }

    /// <summary>
    /// 抢矿记录
    /// </summary>
    public static void GC_Mine_MyLog(GC_Mine_MyLog_Msg msg)
    {
        GrabMineDataCenter.ReceiveGrabMineMsg(msg);
    }
}
