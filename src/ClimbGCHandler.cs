/*
 * Handles infinite-tower messages. Step, preview, climb and reward data go to
 * InfiniteTowerDataCenter, and rankings go out as a DynamicDataCenter event. Fight results may
 * trigger a fresh data request. The static auto-sweep flag on InfiniteTowerPanel links the reset
 * and pass handlers.
 */
using UnityEngine;

public class ClimbGCHandler
{
    public ClimbGCHandler()
    {
    }

    // 阶梯信息
    public static void GC_Climb_StepsInfo(GC_Climb_StepsInfo_Msg msg)
    {
        InfiniteTowerDataCenter.OnClimbStepsInfoReceived(msg);
    }

    //小怪预览信息
    public static void GC_Climb_ExpandInfo(GC_Climb_ExpandInfo_Msg msg)
    {
        InfiniteTowerDataCenter.OnClimbExpandInfoReceived(msg);
    }

    // 爬塔信息
    public static void GC_Climb_Info(GC_Climb_Info_Msg msg)
    {
        InfiniteTowerDataCenter.OnClimbInfoReceived(msg);
        // The event carries no payload, so listeners read the info stored on the line above.
        DynamicDataCenter.ReceiveData(EmDataType.INFINITE_TOWER_INFO);
    }

    // 爬塔排行榜
    public static void GC_Get_ClimbRanking(GC_Get_ClimbRanking_Msg msg)
    {
        DynamicDataCenter.ReceiveData(EmDataType.CLIMB_RANK_SHOW, msg);
    }

    //购买精英次数
    public static void GC_Buy_Precious(GC_Buy_Precious_Msg msg)
    {
    }

    //扫荡
    public static void GC_Sweep_Steps(GC_Sweep_Steps_Msg msg)
    {
        InfiniteTowerDataCenter.OnSweepFinished(msg);
    }

    //重置无限塔层数
    public static void GC_Reset_Climb(GC_Reset_Climb_Msg msg)
    {
        // After a reset, if auto-sweep is still on, the sweep button handler runs again through
        // the panel's static intance.
        if (InfiniteTowerPanel.isAutoSweepOut)
        {
            InfiniteTowerPanel.intance.OnSweepOutBtnClicked();
        }
    }

    // 选择战斗
    public static void GC_Select_Att(GC_Select_Att_Msg msg)
    {
    }

    //挑战藏关不胜利
    public static void GC_Dekaron_HiddenPass(GC_Dekaron_HiddenPass_Msg msg)
    {
        // With pvpSkipPlay set, the fight flag is cleared and tower data is requested at once.
        // Otherwise this handler does nothing.
        if(Main.pvpSkipPlay)
        {
            InfiniteTowerDataCenter.isGoingToFight = false;
            InfiniteTowerDataCenter.RequirestSeverData();            
        }
    }

    //挑战成功
    public static void GC_Dekaron_Pass(GC_Dekaron_Pass_Msg msg)
    {
        // A pass turns auto-sweep off whether or not playback is skipped, so a later reset will
        // not restart a sweep.
        InfiniteTowerPanel.isAutoSweepOut = false;
        if (Main.pvpSkipPlay)
        {
            InfiniteTowerDataCenter.isGoingToFight = false;
            InfiniteTowerDataCenter.RequirestSeverData();            
        }
    }

    // 领取奖励
    public static void GC_Pass_Reward(GC_Pass_Reward_Msg msg)
    {
        InfiniteTowerDataCenter.OnAttainRewardGot(msg);
    }
}
