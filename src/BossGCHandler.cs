/*
 * Handles world boss messages. The boss list goes to WorldBossDataCenter, and the ranking goes
 * straight to the boss panel. The battle reward is kept on PvpDataCenter.
 */
using UnityEngine;

public class BossGCHandler
{
    public BossGCHandler()
    {
    }

    // 世界BOSS
    public static void GC_Get_BossList(GC_Get_BossList_Msg msg)
    {
        WorldBossDataCenter.ReceiveBossFightInfoFromServer(msg);
    }

    // boss排名
    public static void GC_Get_BossRanking(GC_Get_BossRanking_Msg msg)
    {
        WorldBossUIPanel panel = UIPanelManagerMainCity.GetInstance().GetPanelCtrl<WorldBossUIPanel>("WorldBossUIPanel");
        // If no panel comes back, the ranking is dropped; nothing keeps it for later.
        if (panel != null)
        {
            panel.RefreshRankInfoList(msg);
        }
    }

    // 抢夺boss
    public static void GC_Boss_battle(GC_Boss_battle_Msg msg)
    {
    }

    // 购买挑战次数
    public static void GC_Buy_BattleCount(GC_Buy_BattleCount_Msg msg)
    {
    }

    //世界boss战斗
    public static void GC_Boss_battle_reward(GC_Boss_battle_reward_Msg msg)
    {
        PvpDataCenter.worldBossBattleResult = msg;
    }
}
