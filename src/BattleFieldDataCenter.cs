/*
 * Keeps the client's battle-field state in static fields and updates it from war messages. The
 * state covers level records keyed by level ID, flat wave lists for the special and nightmare
 * modes, chapter gift lists, first-kill lists and max-fight counters. Set methods replace a whole
 * collection, while Update methods merge by wave or chapter ID, replacing a match in place or
 * appending. After a change most methods call DynamicDataCenter.ReceiveData with the matching data
 * type, and many then have RedPointManager recheck red points. A level ID is waveId / 100.
 * IsExistLevelInfo requests a missing level once and SetBattleFieldLevelInfo completes that
 * request, which lets StartFirstBattle wait for level 1.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Gift IDs 1 to 3 are cast to this enum to pick the matching starGift and levelGiftSet template
/// fields; a giftId outside 1 to 3 matches no case.
/// </summary>
public enum StarAwardLevel
{
    Level1 = 1,
    Level2 =2 ,
    Level3 = 3
}

/// <summary>
/// 战场地图的数据
/// </summary>
public class BattleFieldDataCenter
{
    /// <summary>
    /// PVP检查的waveID
    /// </summary>
    public static int CurPVPCheckWaveID = 0;

    /// <summary>
    /// Only cleared here, by RemoveAllDatas; no other method in this class reads or sets it.
    /// </summary>
    public static GC_War_End_Msg battleJieSuanMsg = null;

    /// <summary>
    /// Per-level records keyed by level ID, which is a wave ID divided by 100, so wave 1503 is in
    /// level 15. Each record holds that level's waves, star gifts, hero positions and normal-mode
    /// first kills.
    /// </summary>
    public static Dictionary<int, GC_War_Info_Msg> battleFieldLevelInfoList = new Dictionary<int, GC_War_Info_Msg>();

    /// <summary>
    /// Special-mode waves kept flat and matched by waveId; UpdateWaveInfo and OnWaveReseted route
    /// templates with isXtreme 3 here.
    /// </summary>
    public static List<WaveInfo> specialBattleFieldList = new List<WaveInfo>();

    /// <summary>
    /// Nightmare-mode waves matched by waveId and grouped into chapters on demand by
    /// GetNightmareWaveInfoLstByChapterID.
    /// </summary>
    public static List<WaveInfo> nightmareBattleFieldList = new List<WaveInfo>();

    /// <summary>
    /// Gift entries are matched by chapterId rather than by waveId.
    /// </summary>
    public static List<EliteWaveGiftInfo> eliteWaveGiftList = new List<EliteWaveGiftInfo>();

    public static List<EliteWaveGiftInfo> nightmareWaveGiftList = new List<EliteWaveGiftInfo>();

    /// <summary>
    /// First-kill entries matched by waveId; GetFirstKillInfoByWaveID reads this list for isXtreme
    /// 3 templates and nightmareFirstKillList for isXtreme 4.
    /// </summary>
    public static List<WarFirstKillInfo> eliteFirstKillList = new List<WarFirstKillInfo>();

    public static List<WarFirstKillInfo> nightmareFirstKillList = new List<WarFirstKillInfo>();

    /// <summary>
    /// Set by StartFirstBattle when level 1 is not loaded yet; SetBattleFieldLevelInfo consumes it
    /// when level 1 arrives.
    /// </summary>
    private static bool isStartFirstBattle = false;

    /// <summary>
    /// Replaces the whole list with the caller's instance, so later merges mutate that same list.
    /// It then announces the change and rechecks the special red point.
    /// </summary>
    public static void SetSpecialBattleWaveInfo(List<WaveInfo> specialInfo)
    {
        specialBattleFieldList = specialInfo;
        DynamicDataCenter.ReceiveData(EmDataType.BATTLE_FIELD_SPECIAL_WAVE_INFO);
        RedPointManager.GetInstance().BattleWaveSpacialCanFight();
    }

    /// <summary>
    /// When nothing is stored yet, the incoming list is adopted as is. Otherwise each entry is
    /// merged through the single-entry method with its announcement suppressed, so listeners and
    /// the red point are told once, after the whole batch.
    /// </summary>
    public static void UpdateSpecialBattleWaveInfo(List<WaveInfo> specialInfo)
    {
        if (specialBattleFieldList.Count > 0)
        {
            foreach (WaveInfo info in specialInfo)
            {
                UpdateSpecialBattleWaveInfoSingle(info, false);
            }
        }
        else
        {
            specialBattleFieldList = specialInfo;
        }

        DynamicDataCenter.ReceiveData(EmDataType.BATTLE_FIELD_SPECIAL_WAVE_INFO);
        RedPointManager.GetInstance().BattleWaveSpacialCanFight();
    }

    /// <summary>
    /// Replaces the first entry with the same waveId at its position, or appends when none matches.
    /// Pass isUpdateMark true for a lone update so that it announces itself.
    /// </summary>
    public static void UpdateSpecialBattleWaveInfoSingle(WaveInfo specialInfo, bool isUpdateMark)
    {
        bool isSucceed = false;
        for (int i = 0; i < specialBattleFieldList.Count; i++)
        {
            if (specialBattleFieldList[i].waveId == specialInfo.waveId)
            {
                specialBattleFieldList[i] = specialInfo;
                isSucceed = true;
                break;
            }
        }
        if (!isSucceed)
        {
            specialBattleFieldList.Add(specialInfo);
        }

        if (isUpdateMark)
        {
            DynamicDataCenter.ReceiveData(EmDataType.BATTLE_FIELD_SPECIAL_WAVE_INFO);
            RedPointManager.GetInstance().BattleWaveSpacialCanFight();
        }
    }

    /// <summary>
    /// Nightmare counterpart of SetSpecialBattleWaveInfo, with its own data type and red-point
    /// check.
    /// </summary>
    public static void SetNightmareBattleWaveInfo(List<WaveInfo> specialInfo)
    {
        nightmareBattleFieldList = specialInfo;
        DynamicDataCenter.ReceiveData(EmDataType.BATTLE_FIELD_NIGHTMARE_WAVE_INFO);
        RedPointManager.GetInstance().BattleWaveNightmareCanFight();
    }

    /// <summary>
    /// Same merge as UpdateSpecialBattleWaveInfo, applied to nightmareBattleFieldList: an empty
    /// store adopts the incoming list, and a filled one is merged entry by entry and announced
    /// once.
    /// </summary>
    public static void UpdateNightmareBattleWaveInfo(List<WaveInfo> specialInfo)
    {
        if (nightmareBattleFieldList.Count > 0)
        {
            foreach (WaveInfo info in specialInfo)
            {
                UpdateNightmareBattleWaveInfoSingle(info, false);
            }
        }
        else
        {
            nightmareBattleFieldList = specialInfo;
        }

        DynamicDataCenter.ReceiveData(EmDataType.BATTLE_FIELD_NIGHTMARE_WAVE_INFO);
        RedPointManager.GetInstance().BattleWaveNightmareCanFight();
    }

    /// <summary>
    /// Matches on waveId and replaces the first match in place, otherwise appends the entry. With
    /// isUpdateMark false, the caller must announce the change.
    /// </summary>
    public static void UpdateNightmareBattleWaveInfoSingle(WaveInfo specialInfo, bool isUpdateMark)
    {
        bool isSucceed = false;
        for (int i = 0; i < nightmareBattleFieldList.Count; i++)
        {
            if (nightmareBattleFieldList[i].waveId == specialInfo.waveId)
            {
                nightmareBattleFieldList[i] = specialInfo;
                isSucceed = true;
                break;
            }
        }
        if (!isSucceed)
        {
            nightmareBattleFieldList.Add(specialInfo);
        }

        if (isUpdateMark)
        {
            DynamicDataCenter.ReceiveData(EmDataType.BATTLE_FIELD_NIGHTMARE_WAVE_INFO);
            RedPointManager.GetInstance().BattleWaveNightmareCanFight();
        }
    }

    /// <summary>
    /// Each of these four setters swaps in the given list and announces only its own data type,
    /// without a red-point check.
    /// </summary>
    public static void SetEliteWaveGiftInfo(List<EliteWaveGiftInfo> msg)
    {
        eliteWaveGiftList = msg;
        DynamicDataCenter.ReceiveData(EmDataType.BATTLE_FIELD_SPECIAL_WAVE_GIFT);
    }

    public static void SetEliteWaveFirstKillInfo(List<WarFirstKillInfo> msg)
    {
        eliteFirstKillList = msg;
        DynamicDataCenter.ReceiveData(EmDataType.BATTLE_FIELD_SPECIAL_FIRSTKILL);
    }

    public static void SetNightmareWaveGiftInfo(List<EliteWaveGiftInfo> msg)
    {
        nightmareWaveGiftList = msg;
        DynamicDataCenter.ReceiveData(EmDataType.BATTLE_FIELD_NIGHTMARE_WAVE_GIFT);
    }

    public static void SetNightmareFirstKillInfo(List<WarFirstKillInfo> msg)
    {
        nightmareFirstKillList = msg;
        // Nightmare first kills are stored here and announced under the nightmare first-kill data
        // type, as UpdateNightmareFirstKillInfo does.
        DynamicDataCenter.ReceiveData(EmDataType.BATTLE_FIELD_NIGHTMARE_FIRSTKILL);
    }

    /// <summary>
    /// Linear search by chapterId that returns the first match, or null when the chapter has no
    /// gift entry yet.
    /// </summary>
    public static EliteWaveGiftInfo GetEliteWaveGiftInfo(int chapterID)
    {
        foreach (EliteWaveGiftInfo info in eliteWaveGiftList)
        {
            if (info.chapterId == chapterID)
            {
                return info;
            }
        }

        return null;
    }

    /// <summary>
    /// Merges by chapterId: an existing entry is overwritten at its index, and an unknown chapter
    /// is appended. If the store is empty, the incoming list itself becomes the store. Example:
    /// stored chapters 1 and 2 plus incoming 2 and 3 give 1, the new 2, then 3.
    /// </summary>
    public static void UpdateEliteWaveGiftInfo(List<EliteWaveGiftInfo> msg)
    {
        if (eliteWaveGiftList.Count > 0)
        {
            bool isSucceed;
            foreach (EliteWaveGiftInfo newInfo in msg)
            {
                isSucceed = false;
                for (int i = 0; i < eliteWaveGiftList.Count; i++)
                {
                    if (eliteWaveGiftList[i].chapterId == newInfo.chapterId)
                    {
                        eliteWaveGiftList[i] = newInfo;
                        isSucceed = true;
                        break;
                    }
                }

                if (!isSucceed)
                {
                    eliteWaveGiftList.Add(newInfo);
                }
            }
        }
        else
        {
            eliteWaveGiftList = msg;
        }

        DynamicDataCenter.ReceiveData(EmDataType.BATTLE_FIELD_SPECIAL_WAVE_GIFT);
    }

    /// <summary>
    /// Same chapterId merge as UpdateEliteWaveGiftInfo, for the nightmare gift list and its data
    /// type.
    /// </summary>
    public static void UpdateNightmareWaveGiftInfo(List<EliteWaveGiftInfo> msg)
    {
        if (nightmareWaveGiftList.Count > 0)
        {
            bool isSucceed;
            foreach (EliteWaveGiftInfo newInfo in msg)
            {
                isSucceed = false;
                for (int i = 0; i < nightmareWaveGiftList.Count; i++)
                {
                    if (nightmareWaveGiftList[i].chapterId == newInfo.chapterId)
                    {
                        nightmareWaveGiftList[i] = newInfo;
                        isSucceed = true;
                        break;
                    }
                }

                if (!isSucceed)
                {
                    nightmareWaveGiftList.Add(newInfo);
                }
            }
        }
        else
        {
            nightmareWaveGiftList = msg;
        }

        DynamicDataCenter.ReceiveData(EmDataType.BATTLE_FIELD_NIGHTMARE_WAVE_GIFT);
    }

    /// <summary>
    /// Upserts one nightmare first kill by waveId and announces the nightmare first-kill type
    /// whether it replaced an entry or appended one.
    /// </summary>
    public static void UpdateNightmareFirstKillInfo(WarFirstKillInfo msg)
    {
        bool isSucceed = false;
        for (int i = 0; i < nightmareFirstKillList.Count; i++)
        {
            if (nightmareFirstKillList[i].waveId == msg.waveId)
            {
                nightmareFirstKillList[i] = msg;
                isSucceed = true;
                break;
            }
        }
        if (!isSucceed)
        {
            nightmareFirstKillList.Add(msg);
        }

        DynamicDataCenter.ReceiveData(EmDataType.BATTLE_FIELD_NIGHTMARE_FIRSTKILL);
    }

    /// <summary>
    /// Elite counterpart of UpdateNightmareFirstKillInfo, announcing the special first-kill data
    /// type.
    /// </summary>
    public static void UpdateEliteFirstKillInfo(WarFirstKillInfo msg)
    {
        bool isSucceed = false;
        for (int i = 0; i < eliteFirstKillList.Count; i++)
        {
            if (eliteFirstKillList[i].waveId == msg.waveId)
            {
                eliteFirstKillList[i] = msg;
                isSucceed = true;
                break;
            }
        }
        if (!isSucceed)
        {
            eliteFirstKillList.Add(msg);
        }

        DynamicDataCenter.ReceiveData(EmDataType.BATTLE_FIELD_SPECIAL_FIRSTKILL);
    }

    /// <summary>
    /// Normal first kills live inside the level record for waveId / 100. If that level has not been
    /// loaded, the kill is not stored and only the announcement runs.
    /// </summary>
    public static void UpdateNormalFirstKillInfo(WarFirstKillInfo msg)
    {
        if (battleFieldLevelInfoList != null && battleFieldLevelInfoList.ContainsKey(msg.waveId/100))
        {
            for (int i = 0; i < battleFieldLevelInfoList[msg.waveId/100].warFirstKillInfoList.Count; i++)
            {
                // A match keeps the stored object, copies only clubFlag and roleName into it, then
                // leaves the method.
                if (msg.waveId == battleFieldLevelInfoList[msg.waveId/100].warFirstKillInfoList[i].waveId)
                {
                    battleFieldLevelInfoList[msg.waveId/100].warFirstKillInfoList[i].clubFlag = msg.clubFlag;
                    battleFieldLevelInfoList[msg.waveId/100].warFirstKillInfoList[i].roleName = msg.roleName;
                    return;
                }
            }

            battleFieldLevelInfoList[msg.waveId / 100].warFirstKillInfoList.Add(msg);
        }

        DynamicDataCenter.ReceiveData(EmDataType.BATTLE_FIELD_NORMAL_FIRSTKILL);
    }

    public static int maxFightNormalWaveId;
    public static int fightNormalNum;
    public static int maxFightEliteWaveId;
    public static int fightEliteNum;
    public static int maxFightNightmareWaveId;
    public static int fightNightmareNum;
    /// <summary>
    /// isElite is tested first, so a call with both flags true updates the elite pair, and with
    /// both false the normal pair is written. The wave ID and count overwrite the stored values
    /// rather than keeping a maximum.
    /// </summary>
    public static void UpdateMaxFightCountInfo(bool isElite, bool isNightmare, int waveID, int fightcount)
    {
        if (isElite)
        {
            maxFightEliteWaveId = waveID;
            fightEliteNum = fightcount;
        }
        else if (isNightmare)
        {
            maxFightNightmareWaveId = waveID;
            fightNightmareNum = fightcount;
        }
        else
        {
            maxFightNormalWaveId = waveID;
            fightNormalNum = fightcount;
        }
        DynamicDataCenter.ReceiveData(EmDataType.BATTLE_FIELD_MAX_FIGHT_NUM);
    }

    public static EliteWaveGiftInfo GetNightmareWaveGiftInfo(int chapterID)
    {
        foreach (EliteWaveGiftInfo info in nightmareWaveGiftList)
        {
            if (info.chapterId == chapterID)
            {
                return info;
            }
        }

        return null;
    }

    /// <summary>
    /// Returns the first special wave with this ID, or null.
    /// </summary>
    public static WaveInfo GetSpecialBattleWaveInfoByID(int waveid)
    {
        for (int i = 0; i < specialBattleFieldList.Count; i++)
        {
            if (waveid == specialBattleFieldList[i].waveId)
            {
                return specialBattleFieldList[i];
            }
        }

        return null;
    }

    /// <summary>
    /// The chapter is derived from the wave's level as (waveId / 100 - 1) / 10 + 1, so levels 1 to
    /// 10 form chapter 1 and levels 11 to 20 form chapter 2. Example: wave 1503 gives level 15,
    /// then 14 / 10 = 1, plus 1 = chapter 2. Returns a new list, empty when nothing matches.
    /// </summary>
    public static List<WaveInfo> GetEliteWaveInfoLstByChapterID(int chapterID)
    {
        List<WaveInfo> lst = new List<WaveInfo>();
        for (int i = 0; i < specialBattleFieldList.Count; i++)
        {
            int chapteridbyWaveid =
                (specialBattleFieldList[i].waveId/100 - 1)/ 10 + 1;

            if (chapteridbyWaveid == chapterID)
            {
                lst.Add(specialBattleFieldList[i]);
            }
        }

        return lst;
    }

    public static WaveInfo GetNightmareBattleWaveInfoByID(int waveid)
    {
        for (int i = 0; i < nightmareBattleFieldList.Count; i++)
        {
            if (waveid == nightmareBattleFieldList[i].waveId)
            {
                return nightmareBattleFieldList[i];
            }
        }

        return null;
    }

    /// <summary>
    /// Applies the same level-to-chapter formula as GetEliteWaveInfoLstByChapterID to the nightmare
    /// list.
    /// </summary>
    public static List<WaveInfo> GetNightmareWaveInfoLstByChapterID(int chapterID)
    {
        List<WaveInfo> lst = new List<WaveInfo>();
        for (int i = 0; i < nightmareBattleFieldList.Count; i++)
        {
            int chapteridbyWaveid =
                (nightmareBattleFieldList[i].waveId / 100 - 1) / 10 + 1;

            if (chapteridbyWaveid == chapterID)
            {
                lst.Add(nightmareBattleFieldList[i]);
            }
        }

        return lst;
    }

    /// <summary>
    /// isElite maps to levelType 1 and false maps to 2. Returns the first template with that type
    /// whose levelID equals chapterID, or null.
    /// </summary>
    public static BattleChapterTemplateVO GetBattleChapterTemplateVO(int chapterID, bool isElite)
    {
        int levelType = isElite ? 1 : 2;
        foreach (var vo in BattleChapterTemplateVODataCenter.instance.array)
        {
            if (vo.levelType == levelType && vo.levelID == chapterID)
            {
                return vo;
            }
        }

        return null;
    }

    /// <summary>
    /// When level 1 is missing, IsExistLevelInfo sends a level request as a side effect. The flag
    /// then lets SetBattleFieldLevelInfo start the fight once the reply is stored.
    /// </summary>
    public static void StartFirstBattle()
    {
        if (IsExistLevelInfo(1))
        {
            FirstBattle();
        }
        else
        {
            isStartFirstBattle = true;
        }
    }

    private static void FirstBattle()
    {
        // Under the waveId / 100 rule, wave 101 belongs to level 1, the level StartFirstBattle
        // checks for.
        WarCGMessage.CG_War_Start(0, 101, 1, true);
    }

    /// <summary>
    /// Handles a claimed star reward. The matching gift in the level record is set to state 2, or a
    /// new state-2 gift is appended, and the reward items from the level template are shown. For an
    /// unloaded level nothing changes, but listeners and the red point are still notified.
    /// </summary>
    public static void UpdateLevelStarAlreadyGetStateInfo(GC_War_getReward_Msg msg)
    {
        if (battleFieldLevelInfoList.ContainsKey(msg.LevelId))
        {
            GC_War_Info_Msg gwim = battleFieldLevelInfoList[msg.LevelId];
            bool isFind = false;
            // There is no break here, so every gift with this ID is marked.
            foreach (GiftInfo gi in gwim.GiftInfoList)
            {
                if (gi.giftId == msg.rewardId)
                {
                    gi.state = 2;
                    isFind = true;
                }
            }
            if (!isFind)
            {
                GiftInfo gf = new GiftInfo();
                gf.giftId = msg.rewardId;
                gf.state = 2;
                gwim.GiftInfoList.Add(gf);
            }
            BattleLevelInfoVO info = StaticDataCenter.GetBattleLevelInfoTemplate(msg.LevelId);
            if (info != null)
            {
                string awardStr = null;
                // rewardId 1, 2 or 3 picks starGift1, starGift2 or starGift3.
                switch((StarAwardLevel)msg.rewardId)
                {
                    case StarAwardLevel.Level1:
                        awardStr = info.starGift1;
                        break;
                    case StarAwardLevel.Level2:
                        awardStr = info.starGift2;
                        break;
                    case StarAwardLevel.Level3:
                        awardStr = info.starGift3;
                        break;
                }
                // The reward string holds entries separated by '|', each with three
                // comma-separated integers passed in order to NewItem. Empty segments are dropped,
                // so 'a,b,c||d,e,f' yields two items.
                string[] awards = awardStr.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
                // The panel list is cleared before adding so that items from an earlier reward are
                // not shown again.
                CommonRewardPanel.Clear();
                for (int i = 0; i < awards.Length; i++)
                {
                    string[] award = awards[i].Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                    CommonRewardPanel.NewItem(int.Parse(award[0]), int.Parse(award[1]), int.Parse(award[2]));
                }
                CommonRewardPanel.ShowList();
            }
        }

        DynamicDataCenter.ReceiveData(EmDataType.BATTLE_FIELD_LEVEL_INFO);
        RedPointManager.BattleFieldCanGetStar();
    }

    /// <summary>
    /// Sums stars over the level's waves whose template has isXtreme below 3, skipping null waves
    /// and waves with no template. Each gift then moves from state 0 to 1 once the sum reaches its
    /// threshold; states 1 and 2 are never changed here. Example: stars 3, 2 and 3 give 8, so with
    /// levelGiftSet2 of 6, gift 2 becomes 1.
    /// </summary>
    public static void UpdateLevelStarCanGetStateInfo(GC_War_Info_Msg info)
    {
        int state = 0;
        foreach (WaveInfo wi in info.WaveInfoList)
        {
            if (null != wi)
            {
                BattleNormalSetVO normalTemplate = StaticDataCenter.GetBattleNormalTemplate(wi.waveId);
                if (null != normalTemplate && normalTemplate.isXtreme < 3)
                {
                    state += wi.star;
                }
            }
        }
        // tempLev is used without a null check, so a level template must exist whenever
        // GiftInfoList is non-empty.
        BattleLevelInfoVO tempLev = StaticDataCenter.GetBattleLevelInfoTemplate(info.LevelId);
        for (int i = 0; i < info.GiftInfoList.Count; i++)
        {
            switch((StarAwardLevel)info.GiftInfoList[i].giftId)
            {
                case StarAwardLevel.Level1:
                    if (state >= tempLev.levelGiftSet1 && info.GiftInfoList[i].state == 0)
                    {
                        info.GiftInfoList[i].state = 1;
                    }
                    break;
                
                case StarAwardLevel.Level2:
                    if (state >= tempLev.levelGiftSet2 && info.GiftInfoList[i].state == 0)
                    {
                        info.GiftInfoList[i].state = 1;
                    }
                    break;
                
                case StarAwardLevel.Level3:
                    if (state >= tempLev.levelGiftSet3 && info.GiftInfoList[i].state == 0)
                    {
                        info.GiftInfoList[i].state = 1;
                    }
                    break;
            }
        }
        DynamicDataCenter.ReceiveData(EmDataType.BATTLE_FIELD_LEVEL_INFO);
        RedPointManager.BattleFieldCanGetStar();
    }

    /// <summary>
    /// Applies a finished fight to stored data. For a loaded level, the wave's star is only raised,
    /// never lowered, while num is overwritten; an unseen wave is appended. Example: a stored star
    /// of 3 and a result star of 2 keeps 3.
    /// </summary>
    public static void UpdateWaveInfo(GC_War_End_Msg msg)
    {
        // The level key is waveId / 100, so wave 1503 updates level 15.
        int levelID = msg.waveId/100;
        if (battleFieldLevelInfoList.ContainsKey(levelID))
        {
            GC_War_Info_Msg info = battleFieldLevelInfoList[levelID];
            bool isFind = false;
            for (int i = 0; i < info.WaveInfoList.Count; i++)
            {
                if (info.WaveInfoList[i].waveId == msg.waveId)
                {
                    if (info.WaveInfoList[i].star < msg.star)
                    {
                        info.WaveInfoList[i].star = msg.star;
                    }
                    info.WaveInfoList[i].num = msg.num;
                    isFind = true;
                    // Gift states are recomputed for a wave that already existed and for one
                    // appended below.
                    UpdateLevelStarCanGetStateInfo(info);
                    break;
                }
            }
            if (!isFind)
            {
                WaveInfo wi = new WaveInfo();
                wi.waveId = msg.waveId;
                // A newly appended wave takes the count sent by the server.
                wi.num = msg.num;
                wi.star = msg.star;
                info.WaveInfoList.Add(wi);
                UpdateLevelStarCanGetStateInfo(info);
            }
            DynamicDataCenter.ReceiveData(EmDataType.BATTLE_FIELD_LEVEL_INFO);
        }
        else
        {
            // For an unloaded level the template decides: isXtreme 0 builds a new level record, 3
            // updates the special list, and any other value changes nothing.
            BattleNormalSetVO battleNormalSetVO = BattleNormalSetVODataCenter.GetTemplateVO(msg.waveId, true);
            if (battleNormalSetVO == null)
            {
                Debug.LogError(" battleNormalSetVO is null");
                return;
            }

            switch (battleNormalSetVO.isXtreme)
            {
                case 0:
                    // The new record starts with this one wave at num 1 and three gifts with IDs 1
                    // to 3 in state 0, matching the StarAwardLevel cases.
                    GC_War_Info_Msg mallInfo = new GC_War_Info_Msg();
                    mallInfo.LevelId = levelID;
                    mallInfo.HeroXYInfoList = new List<HeroXYInfo>();
                    mallInfo.WaveInfoList = new List<WaveInfo>();
                    mallInfo.GiftInfoList = new List<GiftInfo>();

                    WaveInfo wavemsg = new WaveInfo();
                    wavemsg.waveId = msg.waveId;
                    wavemsg.num = 1;
                    wavemsg.star = msg.star;
                    mallInfo.WaveInfoList.Add(wavemsg);

                    for (int i = 1; i < 4; i++)
                    {
                        GiftInfo gfi = new GiftInfo();
                        gfi.giftId = i;
                        gfi.state = 0;
                        mallInfo.GiftInfoList.Add(gfi);
                    }
                    // Add cannot meet an existing key here, because this branch runs only when the
                    // level key is absent.
                    battleFieldLevelInfoList.Add(levelID, mallInfo);
                    DynamicDataCenter.ReceiveData(EmDataType.BATTLE_FIELD_LEVEL_INFO);
                    break;
                case 3:
                    WaveInfo waveInfo = new WaveInfo();
                    waveInfo.waveId = msg.waveId;
                    waveInfo.num = 1;
                    waveInfo.star = msg.star;

                    // Only a wave already in the list is replaced, and the replacement moves to
                    // the end. Remove inside the foreach is followed at once by break, so the
                    // enumerator is not advanced after the change.
                    foreach (WaveInfo wif in specialBattleFieldList)
                    {
                        if (wif.waveId == msg.waveId)
                        {
                            specialBattleFieldList.Remove(wif);
                            specialBattleFieldList.Add(waveInfo);
                            DynamicDataCenter.ReceiveData(EmDataType.BATTLE_FIELD_SPECIAL_WAVE_INFO);
                            break;
                        }
                    }
                    break;
            }
        }

        RedPointManager.BattleFieldCanGetStar();
    }

    public static void ReceiveGCWarHeroIn(GC_War_Hero_In_Msg msg)
    {
        DynamicDataCenter.ReceiveData(EmDataType.POST_HERO_IN, msg);
    }

    /// <summary>
    /// Applies a wave reset. A special wave (isXtreme 3) is replaced by the message object and
    /// moved to the end of the list. For other waves, num, resetTimes, star and isPvp are copied
    /// into the existing WaveInfo under template.levelID. Waves not already stored are ignored.
    /// </summary>
    public static void OnWaveReseted(WaveInfo msg)
    {
        if (battleFieldLevelInfoList == null)
        {
            return;
        }

        BattleNormalSetVO template = StaticDataCenter.GetBattleNormalTemplate(msg.waveId);

        if (template != null)
        {
            if (3 == template.isXtreme)
            {
                foreach (WaveInfo wif in specialBattleFieldList)
                {
                    if (wif.waveId == msg.waveId)
                    {
                        specialBattleFieldList.Remove(wif);
                        specialBattleFieldList.Add(msg);
                        DynamicDataCenter.ReceiveData(EmDataType.BATTLE_FIELD_SPECIAL_WAVE_INFO);
                        break;
                    }
                }
            }
            else
            {
                GC_War_Info_Msg curLevelInfo;
                if (battleFieldLevelInfoList.TryGetValue(template.levelID, out curLevelInfo))
                {
                    foreach (WaveInfo wif in curLevelInfo.WaveInfoList)
                    {
                        if (wif.waveId == msg.waveId)
                        {
                            wif.num = msg.num;
                            wif.resetTimes = msg.resetTimes;
                            wif.star = msg.star;
                            wif.isPvp = msg.isPvp;
                            DynamicDataCenter.ReceiveData(EmDataType.BATTLE_FIELD_LEVEL_INFO);
                            break;
                        }
                    }
                }
            }
        }
        RedPointManager.BattleFieldCanGetStar();
    }

    /// <summary>
    /// Stores a full level record, overwriting any earlier one, and clears the pending request
    /// entry so IsExistLevelInfo may ask again later. Both level-info and normal first-kill
    /// listeners are notified, because the record carries both.
    /// </summary>
    public static void SetBattleFieldLevelInfo(GC_War_Info_Msg msg)
    {
        requiringLevelList.Remove(msg.LevelId);

        if (battleFieldLevelInfoList == null)
        {
            battleFieldLevelInfoList = new Dictionary<int, GC_War_Info_Msg>();
        }
        battleFieldLevelInfoList[msg.LevelId] = msg;
        DynamicDataCenter.ReceiveData(EmDataType.BATTLE_FIELD_LEVEL_INFO);
        DynamicDataCenter.ReceiveData(EmDataType.BATTLE_FIELD_NORMAL_FIRSTKILL);

        // Completes the deferred StartFirstBattle: the fight starts only when the flag is set and
        // the arriving level is 1. The flag is then cleared so the fight is started once.
        if (isStartFirstBattle && msg.LevelId == 1)
        {
            FirstBattle();
            isStartFirstBattle = false;
        }
        RedPointManager.BattleFieldCanGetStar();
    }

    /// <summary>
    /// Returns the stored record without triggering a request, unlike IsExistLevelInfo.
    /// </summary>
    public static GC_War_Info_Msg GetLevelInfo(int levelId)
    {
        if (battleFieldLevelInfoList.ContainsKey(levelId))
        {
            return battleFieldLevelInfoList[levelId];
        }
        return null;
    }

    /// <summary>
    /// Keeps the stored HeroXYInfoList instance and refills it with the given entries; an unloaded
    /// level is left alone.
    /// </summary>
    public static void SetLevelInfo(int levelId, List<HeroXYInfo> infoList)
    {
        if (battleFieldLevelInfoList.ContainsKey(levelId))
        {
            GC_War_Info_Msg info = battleFieldLevelInfoList[levelId];
            info.HeroXYInfoList.Clear();
            foreach (HeroXYInfo hxy in infoList)
            {
                info.HeroXYInfoList.Add(hxy);
            }
        }
    }

    /// <summary>
    /// Level IDs whose CG_War_Info request has been sent but whose reply is not stored yet; the 8
    /// is only an initial capacity.
    /// </summary>
    private static List<int> requiringLevelList = new List<int>(8);

    /// <summary>
    /// Not a pure query: for a missing level it sends CG_War_Info once and records the level as
    /// pending, so repeated calls before the reply send no duplicates. Returns true only when the
    /// record is already stored.
    /// </summary>
    public static bool IsExistLevelInfo(int levelID)
    {
        if (battleFieldLevelInfoList != null && battleFieldLevelInfoList.ContainsKey(levelID))
        {
            return true;
        }
        else
        {
            for (int i = 0; i < requiringLevelList.Count; i++)
            {
                if (requiringLevelList[i] == levelID)
                {
                    return false;
                }
            }

            WarCGMessage.CG_War_Info(levelID, true);
            requiringLevelList.Add(levelID);
            return false;
        }
    }

    /// <summary>
    /// Looks up a wave inside one level record and returns null when the level is not loaded or the
    /// wave is absent. The levelid argument is not checked against weveid / 100.
    /// </summary>
    public static WaveInfo GetWaveStateInfo(int levelid, int weveid)
    {
        if (battleFieldLevelInfoList != null && battleFieldLevelInfoList.ContainsKey(levelid))
        {
            for (int i = 0; i < battleFieldLevelInfoList[levelid].WaveInfoList.Count; i++)
            {
                if (weveid == battleFieldLevelInfoList[levelid].WaveInfoList[i].waveId)
                {
                    return battleFieldLevelInfoList[levelid].WaveInfoList[i];
                }
            }
        }
        return null;
    }

    /// <summary>
    /// Upserts a wave into a level record, first creating an empty record and wave list when
    /// needed, so unlike the message handlers it keeps data for an unloaded level. A match is
    /// replaced at its index, otherwise the wave is appended.
    /// </summary>
    public static void SetWaveStateInfo(int levelid, int weveid, WaveInfo info)
    {
        if (battleFieldLevelInfoList == null)
        {
            battleFieldLevelInfoList = new Dictionary<int, GC_War_Info_Msg>();
        }
        if (!battleFieldLevelInfoList.ContainsKey(levelid))
        {
            battleFieldLevelInfoList.Add(levelid, new GC_War_Info_Msg());
        }
        if (battleFieldLevelInfoList[levelid].WaveInfoList == null)
        {
            battleFieldLevelInfoList[levelid].WaveInfoList = new List<WaveInfo>();
        }
        WaveInfo waveinfo = null;
        if (battleFieldLevelInfoList != null && battleFieldLevelInfoList.ContainsKey(levelid))
        {
            for (int i = 0; i < battleFieldLevelInfoList[levelid].WaveInfoList.Count; i++)
            {
                if (weveid == battleFieldLevelInfoList[levelid].WaveInfoList[i].waveId)
                {
                    waveinfo = battleFieldLevelInfoList[levelid].WaveInfoList[i];
                    break;
                }
            }
        }

        if (waveinfo != null)
        {
            List<WaveInfo> waveList = battleFieldLevelInfoList[levelid].WaveInfoList;
            waveList[waveList.IndexOf(waveinfo)] = info;
        }
        else
        {
            battleFieldLevelInfoList[levelid].WaveInfoList.Add(info);
        }
    }

    /// <summary>
    /// Chooses the list by the template's isXtreme: 3 searches elite first kills, 4 searches
    /// nightmare first kills, and anything else searches the record of level waveID / 100. Returns
    /// null when nothing matches, including when that level is not loaded.
    /// </summary>
    public static WarFirstKillInfo GetFirstKillInfoByWaveID(BattleNormalSetVO temp)
    {
        int tempWaveID = temp.waveID;
        if (temp.isXtreme == 3)
        {
            foreach (WarFirstKillInfo eliteInfo in eliteFirstKillList)
            {
                if (eliteInfo.waveId == tempWaveID)
                {
                    return eliteInfo;
                }
            }
        }
        else if (temp.isXtreme == 4)
        {
            foreach (WarFirstKillInfo nightmareInfo in nightmareFirstKillList)
            {
                if (nightmareInfo.waveId == tempWaveID)
                {
                    return nightmareInfo;
                }
            }
        }
        else if (battleFieldLevelInfoList != null && battleFieldLevelInfoList.ContainsKey(tempWaveID / 100))
        {
            for (int i = 0; i < battleFieldLevelInfoList[tempWaveID / 100].warFirstKillInfoList.Count; i++)
            {
                if (tempWaveID == battleFieldLevelInfoList[tempWaveID / 100].warFirstKillInfoList[i].waveId)
                {
                    return battleFieldLevelInfoList[tempWaveID / 100].warFirstKillInfoList[i];
                }
            }
        }

        return null;
    }

    /// <summary>
    /// Resets session state. Listener callbacks are dropped only for the level-info and elite-wave
    /// data types.
    /// </summary>
    public static void RemoveAllDatas()
    {
        // Every store is cleared in place rather than reassigned, so references held elsewhere see
        // empty lists too. Counters return to 0 and the deferred first fight is cancelled.
        CurPVPCheckWaveID = 0;
        battleJieSuanMsg = null;
        battleFieldLevelInfoList.Clear();
        specialBattleFieldList.Clear();
        nightmareBattleFieldList.Clear();
        isStartFirstBattle = false;
        eliteWaveGiftList.Clear();
        nightmareWaveGiftList.Clear();
        eliteFirstKillList.Clear();
        nightmareFirstKillList.Clear();
        maxFightNormalWaveId = 0;
        fightNormalNum = 0;
        maxFightEliteWaveId = 0;
        fightEliteNum = 0;
        maxFightNightmareWaveId=0;
        fightNightmareNum=0;

        DynamicDataCenter.RemoveDataAndRelatedCallBack(EmDataType.BATTLE_FIELD_LEVEL_INFO);
        DynamicDataCenter.RemoveDataAndRelatedCallBack(EmDataType.BATTLE_FIELD_SPECIAL_WAVE_INFO);
    }
}
