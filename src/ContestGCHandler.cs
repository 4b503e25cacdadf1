/*
 * Routes contest messages into the static CompetitionDataCenter, mostly by handing over the whole
 * message, so storing happens there. Two handlers do more. The reward reply stores nothing and
 * instead calls ContestCGMessage.CG_Get_SelfScheduleInfo, whose reply comes back through
 * GC_Get_SelfScheduleInfo into SetMyBattleInfoToday. The open reply sets a flag and then notifies
 * DynamicDataCenter.
 */
using WeltaTra;

public class ContestGCHandler
{
    /// <summary>
    /// 主界面信息
    /// </summary>
    public static void GC_Get_MainContestInfo(GC_Get_MainContestInfo_Msg msg)
    {
        CompetitionDataCenter.SetMainCompetitionInfo(msg);
    }

    /// <summary>
    /// 巅峰排行top3
    /// </summary>
    public static void GC_Get_HistroyHigh(GC_Get_HistroyHigh_Msg msg)
    {
        CompetitionDataCenter.SetTop3RoleInfo(msg);
    }

    /// <summary>
    /// 淘汰信息
    /// </summary>
    public static void GC_Get_Eliminate(GC_Get_Eliminate_Msg msg)
    {
        CompetitionDataCenter.ReceiveKnockoutResoult(msg);
    }

    /// <summary>
    /// 试练赛信息
    /// </summary>
    public static void GC_Get_Audition(GC_Get_Audition_Msg msg)
    {
        CompetitionDataCenter.SetAudition(msg);
    }

    /// <summary>
    /// 报名状态
    /// </summary>
    public static void GC_ContestSignup(GC_ContestSignup_Msg msg)
    {
        CompetitionDataCenter.ReceiveSignUpState(msg);
    }

    /// <summary>
    /// 押注状态
    /// </summary>
    public static void GC_Contest_Betting(GC_Contest_Betting_Msg msg)
    {
        CompetitionDataCenter.ReceiveBettingState(msg);
    }

    /// <summary>
    /// 报名数据
    /// </summary>
    public static void GC_Get_SignupRoleList(GC_Get_SignupRoleList_Msg msg)
    {
        CompetitionDataCenter.ReceiveBettingList(msg);
    }

    /// <summary>
    /// 巅峰实时对战的现有数量
    /// </summary>
    public static void GC_Get_SelfScheduleInfo(GC_Get_SelfScheduleInfo_Msg msg)
    {
        CompetitionDataCenter.SetMyBattleInfoToday(msg);
    }

    /// <summary>
    /// 实时参赛阵容
    /// </summary>
    public static void GC_Update_SelfHeroList(GC_Update_SelfHeroList_Msg msg)
    {
        CompetitionDataCenter.ReceiveMyHeroList(msg);
    }

    /// <summary>
    /// 淘汰记录默认为第一天
    /// </summary>
    public static void GC_Get_LastContest(GC_Get_LastContest_Msg msg)
    {
        CompetitionDataCenter.SetHistroyEliminateInfoList(msg);
    }

    /// <summary>
    /// 我的巅峰排行
    /// </summary>
    public static void GC_Get_SelfContest(GC_Get_SelfContest_Msg msg)
    {
        CompetitionDataCenter.SetMyYestordayData(msg);
    }

    /// <summary>
    /// 巅峰赛当前状态
    /// </summary>
    public static void GC_Get_ContestStatus(GC_Get_ContestStatus_Msg msg)
    {
        CompetitionDataCenter.ReceiveStatusData(msg);
    }

    /// <summary>
    /// 领取奖励返回
    /// </summary>
    public static void GC_Get_ContestReward(GC_Get_ContestReward_Msg msg)
    {
        // Nothing from the reward message is read; the schedule info is requested again, so the
        // refreshed data arrives through GC_Get_SelfScheduleInfo.
        ContestCGMessage.CG_Get_SelfScheduleInfo();
    }

    public static void GC_Get_ContestOpen(GC_Get_ContestOpen_Msg msg)
    {
        // An isopen of 1 gives true, and 0 or any other value gives false. The flag is set before
        // ReceiveData, so anything reacting to Competition_MeetCondition can read the new value.
        CompetitionDataCenter.isMeetCondition = msg.isopen == 1;
        DynamicDataCenter.ReceiveData(EmDataType.Competition_MeetCondition);
    }
}
