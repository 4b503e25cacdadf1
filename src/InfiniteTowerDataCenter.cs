/*
 * Keeps the client-side state of the tower mode in static fields: the latest climb, floor-steps
 * and expand messages from the server, and the details of the challenge the player has just
 * started. RequirestSeverData, SweepOut and Reset send a request through ClimbCGMessage and call
 * ResetMsgReceivedStatus, which arms a one-shot join. OnClimbInfoReceived and
 * OnClimbStepsInfoReceived each set their own flag, and whichever arrives second calls
 * OnClimbInfoAndFloorInfoBothReceived, which refreshes the panel and tries to build the boss
 * models. Every handler forwards to InfiniteTowerPanel only while the panel exists and
 * isGoingToFight is false. Challenge records the floor and the history maximum so that
 * CouldSKipPVP can compare them later.
 */
using System.Collections.Generic;
using UnityEngine;
using FengBaoCommonData;

public class InfiniteTowerDataCenter
{
    /// <summary>
    /// Latest server messages; each handler replaces the whole object on receipt, and the static
    /// constructor supplies defaults until the first one arrives.
    /// </summary>
    public static GC_Climb_Info_Msg climbInfo;
    public static GC_Climb_ExpandInfo_Msg expandInfo;
    public static GC_Climb_StepsInfo_Msg floorInfo;
    public static List<PassStar> preFloorStarList;

    public static bool isGoingToFight; //去战斗要屏蔽掉监听
    public static int challengeFloor; //挑战的层数
    public static int challengeLevel; //挑战的小关
    public static int challengeDifficulty; //挑战的难度
    public static int chalengingHistoryMaxFloor; //挑战时的最高到达层数  可以用来判断能否扫荡

    /// <summary>
    /// Armed by ResetMsgReceivedStatus; while false, arriving messages still update the data but no
    /// longer fire the joint callback.
    /// </summary>
    private static bool needClimbAndFloorMsg;
    private static bool isClimbInfoReceived;
    private static bool isFloorInfoReceived;
    /// <summary>
    /// Set when a steps message reports a floor different from curFloor, and cleared only by
    /// CreateBossModels once the bosses are actually built.
    /// </summary>
    private static bool couldCreateBoss;
    private static int curFloor;

    public static bool isMysteriousFloorNewOpen; //神秘试炼是否刚开启
    public static bool isInfiniteTreasureNewOpen; //无尽宝物是否刚开启
    public static bool isMysteriousFloorOpened;    //神秘试炼是否开启过了
    public static bool isInfiniteTreasureOpened;   //是否打开过无尽宝物
    private static int mysteriousFloorLastStatu; //上次神秘试炼的开启状态
    private static int infiniteTreasureLastStatu;  //上次无尽宝物的开启状态

    /// <summary>
    /// Gives every message a non-null default, so the panel can read status, pass and steps before
    /// any server answer. pass starts at 1, which keeps Challenge's pass - 1 index at 0.
    /// </summary>
    static InfiniteTowerDataCenter()
    {
        // -1 means no floor seen yet, so the first steps message with any non-negative value
        // counts as a new floor.
        curFloor = -1;
        climbInfo = new GC_Climb_Info_Msg();
        expandInfo = new GC_Climb_ExpandInfo_Msg();
        floorInfo = new GC_Climb_StepsInfo_Msg();

        climbInfo.status = 1;
        climbInfo.pass = 1;
        climbInfo.lastresult = 1;
        floorInfo.steps = 1;
    }

    public static void RequirestSeverData()
    {
        ClimbCGMessage.CG_Get_ClimbInfo(true);
        ResetMsgReceivedStatus();
        // Forgetting the floor makes the next steps message count as new, so the bosses are
        // rebuilt.
        curFloor = -1;
    }

    public static void ResetMsgReceivedStatus()
    {
        isClimbInfoReceived = false;
        isFloorInfoReceived = false;
        needClimbAndFloorMsg = true;
        // Drops any pending boss creation until a fresh steps message decides again.
        couldCreateBoss = false;
    }

    public static void OnClimbInfoReceived(GC_Climb_Info_Msg msg)
    {
        climbInfo = msg;
        isClimbInfoReceived = true;
        // Duplicate attribute types in the received list are merged in place before the panel
        // reads it.
        MergeSameAttributes(climbInfo.addAttList);

        // Captured only once, from the first message with a non-empty upPassStarList; later
        // messages do not overwrite it here.
        if (preFloorStarList == null && msg.upPassStarList.Count > 0)
        {
            preFloorStarList = msg.upPassStarList;
        }

        if (InfiniteTowerPanel.intance != null && !isGoingToFight)
        {
            InfiniteTowerPanel.intance.OnClimbInfoReceived();
        }

        // Either handler may be the second to arrive, so both run the same check.
        if (needClimbAndFloorMsg && isClimbInfoReceived && isFloorInfoReceived)
        {
            OnClimbInfoAndFloorInfoBothReceived();
        }
    }

    public static void OnClimbStepsInfoReceived(GC_Climb_StepsInfo_Msg msg)
    {
        floorInfo = msg;
        isFloorInfoReceived = true;
        if (InfiniteTowerPanel.intance != null && !isGoingToFight)
        {
            InfiniteTowerPanel.intance.OnFloorInfoReceived();
        }

        // Example: curFloor 3, steps 4 gives couldCreateBoss true and curFloor 4, and a repeat
        // with steps 4 gives false. Once the flag is true, this block is skipped and curFloor is
        // not updated until CreateBossModels clears the flag.
        if (!couldCreateBoss)
        {
            couldCreateBoss = !(curFloor == floorInfo.steps);
            curFloor = floorInfo.steps;
        }

        if (needClimbAndFloorMsg && isClimbInfoReceived && isFloorInfoReceived)
        {
            OnClimbInfoAndFloorInfoBothReceived();
        }
    }

    public static void OnClimbInfoAndFloorInfoBothReceived()
    {
        if (InfiniteTowerPanel.intance != null && !isGoingToFight)
        {
            InfiniteTowerPanel.intance.OnClimbInfoAndFloorInfoReceived();
        }
        // Clearing all three flags stops further messages from re-firing the join until the next
        // ResetMsgReceivedStatus.
        isClimbInfoReceived = false;
        isFloorInfoReceived = false;
        needClimbAndFloorMsg = false;
        CreateBossModels();
    }

    public static void OnClimbExpandInfoReceived(GC_Climb_ExpandInfo_Msg msg)
    {
        expandInfo = msg;

        // Before the trial is opened, the flag turns on when the status changes to 1 from a
        // different value. Because of the first term, it then stays on across later messages until
        // isMysteriousFloorOpened is true. Example: last 0, now 1 gives true; a next message with
        // 1 keeps it true.
        if (!isMysteriousFloorOpened)
        {
            if (isMysteriousFloorNewOpen || (mysteriousFloorLastStatu != expandInfo.hiddenpassstatus && expandInfo.hiddenpassstatus == 1))
            {
                isMysteriousFloorNewOpen = true;
            }
            else
            {
                isMysteriousFloorNewOpen = false;
            }
        }
        else
        {
            isMysteriousFloorNewOpen = false;
        }
        mysteriousFloorLastStatu = expandInfo.hiddenpassstatus;

        // Same latch, triggered by a move from 0 to any positive status. The last-status fields
        // start at 0, so a first message with a positive status already counts as newly opened.
        if (!isInfiniteTreasureOpened)
        {
            if (isInfiniteTreasureNewOpen || (infiniteTreasureLastStatu == 0 && expandInfo.preciousstatus > 0))
            {
                isInfiniteTreasureNewOpen = true;
            }
            else
            {
                isInfiniteTreasureNewOpen = false;
            }
        }
        else
        {
            isInfiniteTreasureNewOpen = false;
        }
        infiniteTreasureLastStatu = expandInfo.preciousstatus;

        if (InfiniteTowerPanel.intance != null && !isGoingToFight)
        {
            InfiniteTowerPanel.intance.OnExpandInfoReceived();
        }
    }

    public static void OnAttriubtesUpdated()
    {
        if (InfiniteTowerPanel.intance != null && !isGoingToFight)
        {
            InfiniteTowerPanel.intance.SetAdditionalAttribute();
        }
    }

    public static CommonDefine.voidfunc ExpandInfoFunc;

    public static void OnSweepFinished(GC_Sweep_Steps_Msg msg)
    {
        if (InfiniteTowerPanel.intance != null && !isGoingToFight)
        {
            // The panel gets the current floorInfo.steps, not a value from the sweep message.
            InfiniteTowerPanel.intance.ShowSweepResult(floorInfo.steps);
        }
    }

    public static void OnAttainRewardGot(GC_Pass_Reward_Msg msg)
    {
        // An unknown reward id shows nothing; each of the three item slots is added only when its
        // type is positive.
        LayerRewardTemplateVO vo = LayerRewardTemplateVODataCenter.GetTemplateVO(msg.rewardid);
        if (vo == null) return;
        CommonRewardPanel.Clear();
        if (vo.itemType1 > 0) CommonRewardPanel.NewItem(vo.itemType1, vo.itemID1, vo.itemNum1);
        if (vo.itemType2 > 0) CommonRewardPanel.NewItem(vo.itemType2, vo.itemID2, vo.itemNum2);
        if (vo.itemType3 > 0) CommonRewardPanel.NewItem(vo.itemType3, vo.itemID3, vo.itemNum3);
        CommonRewardPanel.ShowList();
    }

    public static void CreateBossModels()
    {
        // If any guard fails, couldCreateBoss stays true, so a later call can still build the
        // bosses.
        if (InfiniteTowerPanel.intance == null) return;
        if (!couldCreateBoss || isGoingToFight) return;
        if (InfiniteTowerPanel.intance.sweepResultPage.gameObject.activeSelf) return;
        LevelManagerInfiniteTower.instance.CreateBosses();
        couldCreateBoss = false;
    }

    public static void Challenge(int difficulty)
    {
        if (!ArenaDataCenter.HasHeroInFormation())
        {
            UIPopTipsManager.PopText(StormLocalization.Get("NoneHeroONTower"), true, "ffffff");
            return;
        }
        // Setting isGoingToFight mutes all panel forwarding in the handlers above while the fight
        // is entered.
        ClimbCGMessage.CG_Dekaron_Pass(difficulty);
        isGoingToFight = true;
        // difficulty is 1-based; the current stage's entry for that difficulty gives the enemy
        // power, as the difficulty panel shows it.
        PvpDataCenter.enemyPower = floorInfo.passRoleList[climbInfo.pass - 1].passHeroList[difficulty - 1].fightForce;
        PvpDataCenter.pvpType = EmPVPType.Tower;
        challengeFloor = floorInfo.steps;
        challengeLevel = climbInfo.pass;
        challengeDifficulty = difficulty;
        // Snapshot of the best floor reached, compared by CouldSKipPVP against challengeFloor.
        chalengingHistoryMaxFloor = climbInfo.historymaxpass;
    }

    public static void ChallengeMysteriousFloor()
    {
        if (expandInfo.hiddenpassstatus != 1)
        {
            return;
        }
        // Allowed only while hiddenpassstatus is 1; the enemy power comes from the expand message,
        // and the floor, level and difficulty are fixed values.
        MysticalTemplateVO vo = StaticDataCenter.GetMysticalTemplate(expandInfo.hiddenpass);
        ClimbCGMessage.CG_Dekaron_HiddenPass();
        PvpDataCenter.enemyPower = expandInfo.hiddenPassFightForce;
        PvpDataCenter.pvpType = EmPVPType.Tower;
        challengeFloor = 9999;
        challengeLevel = 3;
        challengeDifficulty = 3;
    }

    public static void SweepOut()
    {
        if (!ArenaDataCenter.HasHeroInFormation())
        {
            UIPopTipsManager.PopText(StormLocalization.Get("NoneHeroONTower"), true, "ffffff");
            return;
        }
        bool find = false;
        // Sweeping is allowed only when the current floor appears in threeStepList.
        for (int i = 0; i < climbInfo.threeStepList.Count; i++)
        {
            if (climbInfo.threeStepList[i] == floorInfo.steps)
            {
                find = true;
                break;
            }
        }
        if (!find)
        {
            UIPopTipsManager.PopText(StormLocalization.Get("Id_InfiniteTower_CannotSweep"), true, "ffffff");
            return;
        }

        ClimbCGMessage.CG_Sweep_Steps(true);
        ResetMsgReceivedStatus();
    }

    public static void Reset()
    {
        // A resetcount of 0 means no resets are left. The message depends on whether the VIP
        // endlessCount equals the number of cost rows.
        if (climbInfo.resetcount == 0)
        {
            if (RoleDataCenter.GetVipPrivilegeTemplateVo().endlessCount == RestartCostTemplateVODataCenter.instance.array.Length)
            {
                UIPopTipsManager.PopText(StormLocalization.Get("Id_InfiniteTower_CannotReset2"), true, "ffffff");
            }
            else {
                UIPopTipsManager.PopText(StormLocalization.Get("Id_InfiniteTower_CannotReset"), true, "ffffff");
            }
            return;
        }

        // Cost row for this reset: with endlessCount 3, resetcount 3 gives row 1 and resetcount 1
        // gives row 3.
        int index = RoleDataCenter.GetVipPrivilegeTemplateVo().endlessCount - climbInfo.resetcount + 1;
        RestartCostTemplateVO vo = RestartCostTemplateVODataCenter.GetTemplateVO(index);
        if (vo == null) return;
        if (vo.cost > RoleDataCenter.roleInfoData.roleResBean.diamond)
        {
            //钻石不足
            UIPanelManagerGlobal.GetInstance().OpenPanel("MaterialOriginPanel", new object[] { 0, EItemType.Diamond });
            return;
        }

        ClimbCGMessage.CG_Reset_Climb(true);
        ResetMsgReceivedStatus();
        curFloor = -1;
    }

    /// <summary>
    /// Conditions 1 to 4 each pick their own localized format with arg filled in; any other value
    /// returns the literal "Error".
    /// </summary>
    public static string GetPassConditionText(int condition, int arg)
    {
        if (condition == 1)
        {
            return string.Format(StormLocalization.Get("Id_InfiniteTower_PassConditon1"), arg);
        }
        if (condition == 2)
        {
            return string.Format(StormLocalization.Get("Id_InfiniteTower_PassConditon2"), arg);
        }
        if (condition == 3)
        {
            return string.Format(StormLocalization.Get("Id_InfiniteTower_PassConditon3"), arg);
        }
        if (condition == 4)
        {
            return string.Format(StormLocalization.Get("Id_InfiniteTower_PassConditon4"), arg);
        }
        return "Error";
    }

    /// <summary>
    /// 将属性类型相同的属性进行合并
    /// </summary>
    private static void MergeSameAttributes(List<AddAtt> attList)
    {
        // Pairwise pass: each entry with a non-negative type absorbs the values of later entries
        // of the same type, and those entries are marked -1. They are not removed. Example:
        // [(5,10),(7,2),(5,3)] becomes [(5,13),(7,2),(-1,3)].
        for (int i = 0; i < attList.Count; i++)
        {
            if (attList[i].atttype < 0)
            {
                continue;
            }

            for (int j = (i + 1); j < attList.Count; j++)
            {
                if (attList[j].atttype < 0)
                {
                    continue;
                }

                if (attList[i].atttype == attList[j].atttype)
                {
                    attList[i].attvalue += attList[j].attvalue;
                    attList[j].atttype = -1;
                }
            }
        }
    }

    public static bool CouldSKipPVP()
    {
        // Example: history 20 and floor 15 give true; history 10 and floor 15 give false.
        return chalengingHistoryMaxFloor >= challengeFloor;
    }
}
