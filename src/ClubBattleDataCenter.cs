/*
 * Holds club battle state on the client in static fields, so every method works on one shared
 * copy. Server messages arrive through the Receive methods, which fill the four castle slots, a
 * dictionary of helping heroes keyed by role key, and per-castle hero lists. They then call
 * DynamicDataCenter.ReceiveData so screens can refresh, while the Request methods send the
 * matching queries with the current club id. Castle hero lists are built on first request from the
 * dictionary and kept sorted by fight power afterwards. myCastleId tracks which castle the local
 * role's hero helps, with -1 meaning none.
 */
using UnityEngine;
using System.Collections.Generic;

public class ClubBattleDataCenter : MonoBehaviour
{
    public const int CLUB_BATTLE_STATUS_INIT = 0;
    public const int CLUB_BATTLE_STATUS_PREPARE = 1;
    public const int CLUB_BATTLE_STATUS_FIGHTING = 2;
    public const int CLUB_BATTLE_TYPE_PVE = 1;
    public const int CLUB_BATTLE_TYPE_PVP = 2;
    public const int BATTLE_NOTPASSED = 0;
    public const int BATTLE_PASSED = 1;

    /// <summary>
    /// Holds one of the CLUB_BATTLE_STATUS constants; ReceiveBattleStatus treats the initial 0
    /// specially.
    /// </summary>
    public static int clubBattleStatus = 0;
    public static int openLevel;
    public static int fightLevel;
    public static int selectLevel;

    //副本状态信息
    public static int castleCount;
    /// <summary>
    /// Four castle slots. A castle whose id ends in digit d sits at index d - 1, so castle 23 goes
    /// to slot 2.
    /// </summary>
    public static ClubCastleInfo[] clubCastleInfos = new ClubCastleInfo[4];

    //累计首杀信息
    public static GC_Club_Battle_FirstKill_Msg firstKillMsg = null;

    //英雄支援总信息
    public static Dictionary<long, ClubHeroHelpInfo> heroHelpInfoDict = new Dictionary<long, ClubHeroHelpInfo>();

    //副本中的英雄列表
    public static Dictionary<int, List<ClubHeroHelpInfo>> castleHeroDict = new Dictionary<int, List<ClubHeroHelpInfo>>();

    public static List<ClubBattleRankInfo> clubBattleRankInfoList = new List<ClubBattleRankInfo>();

    //我的英雄支援信息
    public static int myCastleId;
    public static int myInspireCount;
    public static bool isMyBattlePassed;
    public static UIClubBattleSelectedPanel selectedLvPanel = null;

    public static GC_War_End_Msg warEndMsg = null;

    //每日关卡宝箱展示奖励领取
    public static int showLevelRewardID = 0;

    /// <summary>
    /// Empties the castle slots, ranking and hero data and returns the status to 0. firstKillMsg,
    /// warEndMsg and the level fields are left as they are.
    /// </summary>
    public static void RemoveAllData()
    {
        castleCount = 0;
        for (int i = 0; i < 4; i++)
        {
            clubCastleInfos[i] = null;
        }
        clubBattleRankInfoList.Clear();
        selectedLvPanel = null;
        clubBattleStatus = 0;
        showLevelRewardID = 0;
        ClearHelpHero();
    }

    /// <summary>
    /// Sets myCastleId to -1, so IsMyHeroHelped stays false until a hero message for the local role
    /// arrives. Both hero maps are emptied, and castle lists rebuild on the next request.
    /// </summary>
    private static void ClearHelpHero()
    {
        myCastleId = -1;
        myInspireCount = 0;
        isMyBattlePassed = false;
        heroHelpInfoDict.Clear();
        castleHeroDict.Clear();
    }

    public static bool IsFighting()
    {
        return clubBattleStatus == CLUB_BATTLE_STATUS_FIGHTING;
    }

    public static bool IsMyHeroHelped()
    {
        return myCastleId >= 0;
    }

    #region 数据查询及操作
    /// <summary>
    /// Returns "Error" for an unknown role key or a null entry; GetHeroInfo below indexes without
    /// this check.
    /// </summary>
    public static string GetHeroRoleName(long roleKey)
    {
        if (!heroHelpInfoDict.ContainsKey(roleKey) || heroHelpInfoDict[roleKey] == null)
            return "Error";
        return heroHelpInfoDict[roleKey].roleName;
    }

    public static ClubHeroHelpInfo GetHeroInfo(long roleKey)
    {
        return heroHelpInfoDict[roleKey];
    }

    /// <summary>
    /// Returns the existing entry for a known key. A new entry starts with castleId -1, which
    /// AddToCastle ignores, and it is not put in any castle list here.
    /// </summary>
    public static ClubHeroHelpInfo CreateHeroHelpInfo(long roleKey)
    {
        if (heroHelpInfoDict.ContainsKey(roleKey))
            return heroHelpInfoDict[roleKey];
        ClubHeroHelpInfo newInfo = new ClubHeroHelpInfo();
        newInfo.rolekey = roleKey;
        newInfo.castleId = -1;
        heroHelpInfoDict.Add(newInfo.rolekey, newInfo);
        return newInfo;
    }

    public static void SavePvpHerosInList(List<HeroXYInfo> newList)
    {
        // GetCastleInfo logs an error and gives null when myCastleId is -1 or not among the slots.
        // In that case nothing is saved and no update is sent.
        ClubCastleInfo info = GetCastleInfo(myCastleId);

        if (info == null)
        {
            return;
        }
        info.heroXYInfoPvpList.Clear();
        info.heroXYInfoPvpList.AddRange(newList);
        DynamicDataCenter.ReceiveData(EmDataType.CLUB_BATTLE_UPTEAM);
    }

    public static List<HeroXYInfo> GetPvpHerosInList()
    {
        ClubCastleInfo info = GetCastleInfo(myCastleId);
        if (info == null)
        {
            return null;
        }
        
        // Returns the castle's own list, so a caller changing it changes stored state.
        return info.heroXYInfoPvpList;
    }

    /// <summary>
    /// Unlike SavePvpHerosInList, this sends no notification.
    /// </summary>
    public static void SetMyCastlePveHero(List<HeroXYInfo> infoList)
    {
        ClubCastleInfo info = GetCastleInfo(myCastleId);
        if (info != null)
        {
            info.heroXYInfoPveList.Clear();
            foreach (var item in infoList)
            {
                info.heroXYInfoPveList.Add(item);
            }
        }
    }

    /// <summary>
    /// A castleId of -1 means the local hero's castle. The dictionary key is added before the
    /// heroes are walked, because AddToCastle skips castles with no key; each hero with this
    /// castleId is then inserted in fight-power order. Later calls return the same list, which
    /// ChangeCastle, AddToCastle and RemoveFromCastle keep current.
    /// </summary>
    public static List<ClubHeroHelpInfo> GetCastleHeroList(int castleId = -1)
    {
        if (castleId == -1)
            castleId = myCastleId;
        if (!castleHeroDict.ContainsKey(castleId))
        {
            castleHeroDict.Add(castleId, new List<ClubHeroHelpInfo>());
            foreach (var item in heroHelpInfoDict.Values)
            {
                if (item.castleId == castleId)
                {
                    AddToCastle(item);
                }
            }
        }
        return castleHeroDict[castleId];
    }

    public static int GetHeroHelpNumber(int castleId)
    {
        return GetCastleHeroList(castleId).Count;
    }

    /// <summary>
    /// Reads castleHeroDict directly, so the castle's list must already have been built by
    /// GetCastleHeroList or GetHeroHelpNumber.
    /// </summary>
    public static int GetHeroPassNumber(int castleId)
    {
        int passCount = 0;
        foreach (var item in castleHeroDict[castleId])
        {
            if (item.isComplete == BATTLE_PASSED)
            {
                passCount++;
            }
        }
        return passCount;
    }

    public static void ChangeCastle(ClubHeroHelpInfo newInfo, int oldCastleId)
    {
        // Returns early only when the castle is unchanged and this very entry is already listed,
        // which keeps its place in the sorted list.
        if (newInfo.castleId == oldCastleId && castleHeroDict.ContainsKey(newInfo.castleId)
            && castleHeroDict[newInfo.castleId].Contains(newInfo))
        {
            return;
        }
        // Removal goes by role key, so an older object for the same role is taken out even when
        // newInfo is a different instance.
        RemoveFromCastle(newInfo.rolekey, oldCastleId);
        if (castleHeroDict.ContainsKey(newInfo.castleId))
        {
            AddToCastle(newInfo);
        }
    }

    public static void RemoveFromCastle(long roleKey, int castleId)
    {
        if (castleHeroDict.ContainsKey(castleId))
        {
            List<ClubHeroHelpInfo> castleHeroList = castleHeroDict[castleId];
            // Breaks right after Remove, since continuing a foreach over a changed list throws.
            foreach (var item in castleHeroList)
            {
                if (item.rolekey == roleKey)
                {
                    castleHeroList.Remove(item);
                    break;
                }
            }
        }
    }

    public static void AddToCastle(ClubHeroHelpInfo newInfo)
    {
        if (newInfo.castleId < 0)
            return;
        // A castle whose list is not built yet is skipped; the lazy build picks the hero up later.
        if (!castleHeroDict.ContainsKey(newInfo.castleId))
        {
            return;
        }
        List<ClubHeroHelpInfo> list = castleHeroDict[newInfo.castleId];
        if(list == null){
            list = new List<ClubHeroHelpInfo>();
        }
        // Keeps the list ordered by descending fightPower, placing the new hero before the first
        // weaker one. Powers [900, 500] with a new 700 give [900, 700, 500]; a tie goes after the
        // existing equal hero.
        for (int i = 0; i < list.Count; i++)
        {
            if (newInfo.heroDetailed.fightPower > list[i].heroDetailed.fightPower)
            {
                list.Insert(i, newInfo);
                return;
            }
        }
        list.Add(newInfo);
    }

    public static int GetNextCastle(int castleId, bool revert = false)
    {
        // The slot index comes from the castle id's last digit, as in ReceiveEnterBattle. Going
        // forward from castle 12 (slot 1) checks slots 2, 3 and 0; with revert it checks 0, 3 and
        // 2. The first filled slot wins, and with no other castle the same id comes back.
        int index = castleId % 10 - 1;
        for (int i = 0; i < 3; i++)
        {
            if (revert == true)
            {
                index = (index + 3) % 4;
            }
            else
            {
                index = (index + 1) % 4;
            }
            if (clubCastleInfos[index] != null)
            {
                return clubCastleInfos[index].castleId;
            }
        }
        return castleId;
    }

    public static ClubCastleInfo GetMyCastleInfo()
    {
        return GetCastleInfo(myCastleId);
    }

    public static ClubCastleInfo GetCastleInfo(int castleId)
    {
        // Linear search over the four slots; a miss is logged as an error and returns null.
        for (int i = 0; i < 4; i++)
        {
            if (clubCastleInfos[i] != null && clubCastleInfos[i].castleId == castleId)
            {
                return clubCastleInfos[i];
            }
        }
        Debug.LogError("GetCastleInfo not find CastleID=" + castleId);
        return null;
    }

    public static void ShowOneLevelReward(int levelID)
    {
        // showLevelRewardID is recorded only when the panel is found.
        selectedLvPanel = UIPanelManagerClub.GetInstance().GetPanelCtrl<UIClubBattleSelectedPanel>("ClubFBSelectedLevelPanel");
        if (null != selectedLvPanel)
        {
            selectedLvPanel.ShowLevelAwards(levelID);
            showLevelRewardID = levelID;
        }
    }
    #endregion
    #region 向服务器发送请求
    public static void RequestChallenge(int type)
    {
        //战斗前显示，GC_Club_Battle_Challenge_Msg回调
        ClubBattleCGMessage.CG_Club_Battle_Challenge(ClubDataCenter.clubInfo.id, myCastleId, type);
    }

    public static void RequestBattleStatus()
    {
        //战斗中主动发起 GC_Club_Battle_Status_Msg回调
        ClubBattleCGMessage.CG_Club_Battle_Status(ClubDataCenter.clubInfo.id);
    }

    public static void RequestEnterBattle()
    {
        ClubBattleCGMessage.CG_Club_Enter_Battle(ClubDataCenter.clubInfo.id);
    }

    public static void RequestEnterCastle(int castleId)
    {
        // Only the fighting request sends the castle id; the preparation request asks for the
        // whole help-hero overview.
        if (clubBattleStatus == CLUB_BATTLE_STATUS_FIGHTING)
        {
            //战斗中 GC_Club_FriendHeroList_Msg 战斗准备信息回调
            ClubBattleCGMessage.CG_Club_Battle_Show_Inspire(ClubDataCenter.clubInfo.id, castleId);
        }
        else//布阵前确认界面
        {
            //战斗准备时 GC_Club_Battle_Show_Help_Hero_Msg 布阵总界面展示数据
            ClubBattleCGMessage.CG_Club_Battle_Show_Help_Hero(ClubDataCenter.clubInfo.id, false);
        }
    }

    public static void RequestHeroInfo(long roleKey)
    {
        ClubBattleCGMessage.CG_Club_Get_Help_Hero(ClubDataCenter.clubInfo.id, roleKey);
    }
    #endregion
    #region 接收服务器发来的信息

    public static void ReceiveEnterBattle(GC_Club_Enter_Battle_Msg msg)
    {
        castleCount = 0;
        for (int i = 0; i < 4; i++)
        {
            clubCastleInfos[i] = null;
        }
        foreach (var item in msg.clubCastleInfoList)
        {
            // An id whose last digit is 0 or above 4 gives an index outside 0..3 and is logged and
            // skipped, so castleCount counts only stored castles.
            int index = item.castleId % 10;
            index--;
            if (index < 0 || index >= 4)
                Debug.LogError("ReceiveEnterBattle Get Wrong CastleID=" + item.castleId);
            else
            {
                clubCastleInfos[index] = item;
                castleCount++;
            }
        }
        DynamicDataCenter.ReceiveData(EmDataType.CLUB_BATTLE_ENTER);
    }

    public static void ReceivePvpRank(GC_Club_Pvp_Rank_Msg msg)
    {
        // A ranking for another club is logged and dropped without notifying listeners.
        if (msg.clubId != ClubDataCenter.clubInfo.id)
        {
            Debug.LogError("ReceivePvpRank ClubID=" + msg.clubId + " != " + ClubDataCenter.clubInfo.id);
            return;
        }
        ClubCastleInfo info = GetCastleInfo(msg.castleId);
        if (info != null)
        {
            info.clubBattleRPvpRankInfoList = msg.clubBattleRPvpRankInfoList;
        }
        DynamicDataCenter.ReceiveData(EmDataType.CLUB_BATTLE_PVP_RANK, new object[] { msg.castleId });
    }

    public static void ReceiveBuyChallenge(GC_Club_BuyChallenge_Info_Msg msg)
    {
        ClubCastleInfo info = GetCastleInfo(msg.castleId);
        if (info != null)
            info.challenge = msg.challenge;
        // Listeners are notified with the new challenge value even when the castle was not found.
        DynamicDataCenter.ReceiveData(EmDataType.CLUB_BATTLE_BUY_CHALLENGE, new object[] { msg.challenge });
    }

    public static void ReceiveLevelInfo(GC_Club_Level_Info_Msg msg)
    {
        openLevel = msg.openLevel;
        // fightLevel takes the message's activeLevel; only openLevel and selectLevel are passed to
        // listeners.
        fightLevel = msg.activeLevel;
        selectLevel = msg.selectLevel;
        DynamicDataCenter.ReceiveData(EmDataType.CLUB_BATTLE_SEL_LEVEL, new object[] { openLevel, selectLevel });
    }

    public static void ReceiveBattleMyInspire(GC_Club_Battle_Inspire_Msg msg)
    {
        myInspireCount = msg.clubHeroInspireInfo.inspireCount;
        DynamicDataCenter.ReceiveData(EmDataType.CLUB_BATTLE_MY_INSPIRE, new object[] { msg });
    }

    public static void ReceiveBattleInspire(GC_Club_Battle_InspireList_Msg msg)
    { 
        foreach (var item in msg.clubHeroInspireInfoList)
        {
            // Known heroes are updated in place. Unknown ones get a placeholder entry and a
            // request for their full details.
            if (heroHelpInfoDict.ContainsKey(item.rolekey))
            {
                heroHelpInfoDict[item.rolekey].insprieCount = item.inspireCount;
            }
            else
            {
                ClubHeroHelpInfo roleInfo = CreateHeroHelpInfo(item.rolekey);
                roleInfo.insprieCount = item.inspireCount;
                RequestHeroInfo(item.rolekey);
            }
        }
        DynamicDataCenter.ReceiveData(EmDataType.CLUB_BATTLE_ALL_INSPIRE);
    }

    public static void ReceiveAllHeroInfo(GC_Club_HeroHelpList_Show_Msg msg)
    {
        // A full list replaces everything: ClearHelpHero empties both maps first, so each hero is
        // added afresh and castle lists rebuild when next requested.
        ClearHelpHero();
        foreach (var item in msg.clubHeroHelpInfoList)
        {
            ReceiveHeroInfo(item);
        }
        DynamicDataCenter.ReceiveData(EmDataType.CLUB_BATTLE_HERO_UPDATE);
    }

    public static void ReceiveMyHeroInfo(ClubHeroHelpInfo info)
    {
        ReceiveHeroInfo(info);
        // The local role's own hero raises MY_HERO with true; any other hero raises the general
        // hero update.
        if (info.rolekey == RoleDataCenter.roleInfoData.roleInfoBean.roleKey)
        {
            DynamicDataCenter.ReceiveData(EmDataType.CLUB_BATTLE_MY_HERO, new object[1] { true });
        }
        else
        {
            DynamicDataCenter.ReceiveData(EmDataType.CLUB_BATTLE_HERO_UPDATE);
        }
    }

    public static void ReceiveHeroInfo(ClubHeroHelpInfo info)
    {
        // A value of 1 for isComplete equals BATTLE_PASSED.
        if (info.rolekey == RoleDataCenter.roleInfoData.roleInfoBean.roleKey)
        {
            myCastleId = info.castleId;
            isMyBattlePassed = info.isComplete == 1;
        }
        if (heroHelpInfoDict.ContainsKey(info.rolekey))
        {
            // ChangeCastle is given the stored entry's old castle id before the dictionary entry
            // is replaced by the new object.
            ChangeCastle(info, heroHelpInfoDict[info.rolekey].castleId);
            heroHelpInfoDict[info.rolekey] = info;
        }
        else
        {
            // A hero new to the dictionary is added to its castle list only if that list is
            // already built.
            AddToCastle(info);
            heroHelpInfoDict.Add(info.rolekey, info);
        }
    }

    public static void ReceiveHeroUpdate(GC_Club_Help_Hero_Update_Msg msg)
    {
        foreach (var item in msg.clubHeroHelpChangeList)
        {
            if (item.rolekey == RoleDataCenter.roleInfoData.roleInfoBean.roleKey)
            {
                myCastleId = item.castleId;
                isMyBattlePassed = item.isComplete == 1;
            }
            if (heroHelpInfoDict.ContainsKey(item.rolekey))
            {
                // Here the stored object is changed in place, so ChangeCastle sees the same
                // instance and leaves it where it is when the castle is unchanged.
                int oldCastleId = heroHelpInfoDict[item.rolekey].castleId;
                heroHelpInfoDict[item.rolekey].castleId = item.castleId;
                heroHelpInfoDict[item.rolekey].isComplete = item.isComplete;
                ChangeCastle(heroHelpInfoDict[item.rolekey], oldCastleId);
            }
            else
            {
                // Placeholder for an unknown hero; CreateHeroHelpInfo does not place it in any
                // castle list.
                ClubHeroHelpInfo roleInfo = CreateHeroHelpInfo(item.rolekey);
                roleInfo.castleId = item.castleId;
                roleInfo.isComplete = item.isComplete;
                RequestHeroInfo(item.rolekey);
            }
        }
        DynamicDataCenter.ReceiveData(EmDataType.CLUB_BATTLE_HERO_UPDATE);
    }

    public static void ReceiveHeroDelete(long roleKey)
    {
        if (heroHelpInfoDict.ContainsKey(roleKey))
        {
            // The hero is taken out of its castle list before its dictionary entry goes, because
            // the castle id is read from that entry.
            RemoveFromCastle(roleKey, heroHelpInfoDict[roleKey].castleId);
            heroHelpInfoDict.Remove(roleKey);
        }
        else
        {
            Debug.LogError("ReceiveHeroDelete cannot find roleKey=" + roleKey);
        }
        // Listeners are notified even when the role key was unknown.
        DynamicDataCenter.ReceiveData(EmDataType.CLUB_BATTLE_HERO_UPDATE);
    }

    public static void ReceiveBattleRank(GC_Club_Battle_Rank_Msg msg)
    {
        clubBattleRankInfoList = msg.clubBattleRankInfoList;
        DynamicDataCenter.ReceiveData(EmDataType.CLUB_BATTLE_CLUB_RANK, new object[1] { msg });
    }

    public static void ReceiveBattleHeroIn(GC_Club_Battle_HeroIn_Msg msg)
    {
        if (msg.castleId == myCastleId)
        {
            // Only PVP line-ups are reported to the PVP line-up panel; a message for another
            // castle is only logged.
            if (msg.clubWaveType == (int)eClubInstanceHeroBoutType.PVP)
                UIClubFbPvpLineUpPanel.SaveHeroInSucess(msg.clubWaveType);
        }
        else
        {
            Debug.LogError("ReceiveBattleHeroIn: myCastleId=" + myCastleId + " msg.castleId=" + msg.castleId);
        }

    }

    public static void ReceiveBattleChallenge(GC_Club_Battle_Challenge_Msg msg)
    {
        if (msg.castleId != myCastleId)
        {
            Debug.LogError("ReceiveBattleChallenge: CastldID" + msg.castleId + " != myCastleID" + myCastleId);
        }
    }

    public static void ReceiveBattleStatus(int status)
    {
        // Leaving the initial status 0 updates silently. Any later change notifies with true, and
        // a repeat of the current status notifies with false.
        if (clubBattleStatus != status)
        {
            if (clubBattleStatus == CLUB_BATTLE_STATUS_INIT)
            {
                clubBattleStatus = status;
            }
            else
            {
                clubBattleStatus = status;
                DynamicDataCenter.ReceiveData(EmDataType.CLUB_BATTLE_STATUS, new object[1] { true });
            }
        }
        else
        {
            DynamicDataCenter.ReceiveData(EmDataType.CLUB_BATTLE_STATUS, new object[1] { false });
        }
    }

    public static void ReceiveWarEnd(GC_War_End_Msg msg)
    {
        warEndMsg = msg;
        // The result is stored in every case, but the result panel opens only inside a club PVE
        // battle.
        if (Main.IsInClubPveBattle())
        {
            UIPanelManagerBattle.GetInstance().OpenPanel("ClubFbResultPanel");
        }
    }

    public static void ReceiveFirstKill(GC_Club_Battle_FirstKill_Msg msg)
    {
        firstKillMsg = msg;
        // The entrance panel is refreshed only if TryGetPanel returns it; otherwise the message is
        // just stored.
        UIClubFbEntrancePanel Panel = UIPanelManagerClub.GetInstance().TryGetPanel("ClubFbEntrancePanel") as UIClubFbEntrancePanel;
        if (Panel != null)
        {
            Panel.UpdateFirstKill();
        }
    }
    #endregion
}
