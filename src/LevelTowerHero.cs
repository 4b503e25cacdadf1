/*
 * Keeps the hero placement state of the current battle in statics: which hero key sits on which
 * tower (curHeroXyInfoList), the full roster (heroList) and the part of the roster not on any
 * tower (freeHeroList). Init fills the placement list from the source for the battle type.
 * InitTowerDataList then places stored heroes on towers, builds the roster and derives the free
 * list and tower counts. HeroIn and HeroOut change a single tower and keep the lists in step,
 * marking isXYInfoChanged, and SendHeroXyToServer sends the placements only when they changed
 * outside nightmare mode.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One roster entry, filled by RefreshHeros; IsHeroOnTower matches it to a tower by roleKey
/// together with heroBean.heroId.
/// </summary>
public class TowerHeroData
{
    //roleKey 和缘分走，xykey 和xy坐标关系走。
    //服务端有bug，他roleKey用了xykey，xykey也用了xykey.

    public long roleKey;
    /// <summary>
    /// Written into HeroXYInfo.key by HeroIn; it is 0 for isShouSha entries.
    /// </summary>
    public long xyKey;

    public bool isShouSha;
    /// <summary>
    /// Set or cleared by SetRecommendHero.
    /// </summary>
    public bool isTuiJian;

    public HeroTemplateVO heroTemp;
    /// <summary>
    /// Club entries hold the helper's role name; all others hold the localized template name.
    /// </summary>
    public string heroName;
    public HeroAttributeBean heroBean;
}

public class LevelTowerHero : MonoBehaviour
{
	/// <summary>
	/// Stays false during Init until a post initializer finds its data, or force sets it.
	/// </summary>
	public static bool isInited = false;
    /// <summary>
    /// Set by every edit of the placement list; SendHeroXyToServer sends nothing while it is false.
    /// </summary>
    public static bool isXYInfoChanged = false;

    public static BattleType battleType;
    /// <summary>
    /// When true, stored heroes are not placed automatically, and placements are neither recorded
    /// nor sent.
    /// </summary>
    public static bool isNightmareBattle = false;

    // Normal副本每波出站/入栈的上限
    public static int heroCountLimit;

    //当前塔位上的英雄总数目(不包括守卫)
    public static int heroCountOnTower = 0;
    //当前塔位上的守卫总数
    public static int heroCountOnTowerShouSha = 0;

    //当前关卡的英雄Xy坐标信息
    static List<HeroXYInfo> curHeroXyInfoList = new List<HeroXYInfo>();

    //本关英雄英雄列表
    static List<TowerHeroData> heroList = new List<TowerHeroData>();
    //供选择的英雄列表
    public static List<TowerHeroData> freeHeroList = new List<TowerHeroData>();

    /// <summary>
    /// Every call resets isInited and re-reads battleType. force sets isInited only when the type's
    /// source was missing, letting InitTowerDataList run on whatever placement list is left. The
    /// return value tells the caller whether that happened.
    /// </summary>
    public static bool Init(bool force)
    {
        isInited = false;

        battleType = Main.battleType;

        switch(Main.battleType)
        {
            case BattleType.CLUB_BATTLE:
                InitClubPost();
                break;
            case BattleType.DAILY_BATTLE:
                InitDailyPost();
                break;
            case BattleType.NORMAL_BATTLE:
                InitNormalPost();
                break;
			case BattleType.WARHIGHEST_BATTLE:
                InitWarHighestPost();
                break;

            default:
                InitNormalPost();
                break;
        }

        //某些界面可能为提前准备英雄列表，需要强制初始化，如好友界面
        if(force && !isInited)
        {
            isInited = true;
        }

        //已初始化，处理上阵英雄信息
        if (isInited)
        {
            InitTowerDataList();
        }

        return isInited;
    }

    public static void Release()
    {
        isInited = false;
        curHeroXyInfoList.Clear();
        heroList.Clear();
        freeHeroList.Clear();
    }

    public static void HideNoHeroTower()
    {
        // Stops the no-hero effect on every tower, and hides the mark only on towers without a
        // hero.
        List<TowerCtrl> towerList = LevelManagerBattle.towerCtrlList;
        foreach (TowerCtrl towerTrl in towerList)
        {
            towerTrl.StopNoHeroEffect();
            if (towerTrl != null && towerTrl.myHero == null)
            {
                towerTrl.HideTowerMark();
            }
        }
    }

    public static void InitClubPost()
    {
        isNightmareBattle = false; //军团战没有梦魇模式

        // Without castle info, isInited stays false and the previous placement list is left as it
        // was.
        ClubCastleInfo castleInfo = ClubBattleDataCenter.GetMyCastleInfo();
        if (castleInfo == null)
        {
            return;
        }

        curHeroXyInfoList.Clear();
        // CopyHeroXyList adds the same HeroXYInfo objects, so later key edits in SetHeroXYInfo
        // also change the entries held by the source.
        CopyHeroXyList(castleInfo.heroXYInfoPveList, curHeroXyInfoList);

        isInited = true;
    }

    public static void InitNormalPost()
    {
        BattleNormalSetVO battleNormalVO = BattleNormalSetVODataCenter.GetTemplateVO(Main.waveID);
        // Nightmare is decided from the wave template before the level-info check, so it is set
        // even when initialization stops early.
        isNightmareBattle = (battleNormalVO.isXtreme == 4);

        GC_War_Info_Msg normalLevelInfo = BattleFieldDataCenter.GetLevelInfo(Main.levelID);
        if (normalLevelInfo == null)
        {
            return;
        }

        curHeroXyInfoList.Clear();
        CopyHeroXyList(normalLevelInfo.HeroXYInfoList as List<HeroXYInfo>, curHeroXyInfoList);

        isInited = true;
    }

    public static void InitDailyPost()
    {
        isNightmareBattle = false; // 能力闯关没有梦魇

        // No daily data means no initialization, and the placement list is left as it was.
        if (DailyInstanceDataCenter.warDailyShowHeroMsg == null)
        {
            return;
        }

        curHeroXyInfoList.Clear();
        CopyHeroXyList(DailyInstanceDataCenter.warDailyShowHeroMsg.HeroXYInfoList as List<HeroXYInfo>, curHeroXyInfoList);

        isInited = true;
    }

    public static void InitWarHighestPost()
    {
        isNightmareBattle = false; //巅峰竞技场没有梦魇模式

        curHeroXyInfoList.Clear();
        // isInited is set without checking the source, so a warhighest battle always counts as
        // initialized.
        CopyHeroXyList(WarhighestDataCenter.GetHeroXYinfo(WarhighestDataCenter.curEnterLevelID) as List<HeroXYInfo>, curHeroXyInfoList);

        isInited = true;
    }

    public static void InitTowerDataList()
    {
        // Order matters: SendHeroToTower sets heroCountLimit, which RefreshHeros uses to cap
        // helpers, and RefreshFreeHeros needs both the placed heroes and the new heroList.
        SendHeroToTower();
		
		RefreshHeros();
		
		RefreshFreeHeros();
    }
    
    public static void SendHeroToTower()
    {
        BattleNormalSetVO battleNormalSetVO = StaticDataCenter.GetBattleNormalTemplate(Main.waveID);
        // Only own-hero placements outside club and warhighest battles count against this limit.
        heroCountLimit = battleNormalSetVO.heroCountLimit;

        isXYInfoChanged = false;
        int heroCountHaveOut = 0;

        List<TowerCtrl> towerCtrlList = LevelManagerBattle.towerCtrlList;
		
        foreach (TowerCtrl towerCtrl in towerCtrlList)
        {
        
            // Only empty towers receive stored heroes, and nightmare battles skip this entirely.
            // Every tower that does not reach a continue plays the no-hero effect.
            if (towerCtrl.myHero == null && !isNightmareBattle)
            {
                HeroXYInfo heroXyInfo = GetHeroXyInfoByTowerID(towerCtrl.towerID);
                if (heroXyInfo != null)
                {  
                    // A missing club helper is logged, and its tower stays empty while the entry
                    // is kept.
                    if(battleType == BattleType.CLUB_BATTLE)
                    {
                        ClubHeroHelpInfo clubHeroInfo = ClubBattleDataCenter.GetHeroInfo(heroXyInfo.key);
                        if (clubHeroInfo != null)
                        {
                            LevelManagerBattle.instance.CreateHero(towerCtrl, clubHeroInfo.rolekey, (int)clubHeroInfo.heroDetailed.heroId);
                            continue;
                        }
                        else
                        {
                            Debug.LogError("Cannot find ClubHeroHelpInfo, roleKey=" + heroXyInfo.key + ", towerID=" + heroXyInfo.coordId);
                        }
                    }
					else if(battleType == BattleType.WARHIGHEST_BATTLE)
                    {
                        // Looks up the bean for the current level; when none is found, the tower
                        // stays empty and the entry is kept.
                        HeroAttributeBean heroBean = WarhighestDataCenter.GetHeroBean(heroXyInfo.key, WarhighestDataCenter.curEnterLevelID);

                        if (heroBean != null)
                        {
                            LevelManagerBattle.instance.CreateHero(towerCtrl, heroBean.key, (int)heroBean.heroId);
                            continue;
                        }
                    }
                    else
                    {
                        // Locked or hidden towers keep their entry untouched. On an open tower, an
                        // unknown hero or a reached limit drops the entry. With limit 3 and four
                        // stored entries on open towers, the first three towers in towerCtrlList
                        // order get heroes and the fourth entry is removed.
                        if (!towerCtrl.isLockOrHide)
                        {
                            HeroData heroData = HeroDataCenter.GetHeroDataByHeroKey(heroXyInfo.key);
                            if(heroData != null && heroCountHaveOut < (heroCountLimit))
                            {
                                heroCountHaveOut++;
                                // Own heroes are created under the player's own role key.
                                LevelManagerBattle.instance.CreateHero(towerCtrl, RoleDataCenter.roleInfoData.roleInfoBean.roleKey, (int)heroData.heroServerData.heroId);
                                continue;
                            }
                            else
                            {
                                // The removal is from the placement list, not the tower list being
                                // iterated, and the flag makes SendHeroXyToServer send the trimmed
                                // list.
                                curHeroXyInfoList.Remove(heroXyInfo);
								isXYInfoChanged = true;
                            }
                        }
                    }
                }
            }
            towerCtrl.PlayNoHeroEffect();
        }
    }

    public static void RefreshHeros()
    {
        // Rebuilt from scratch; in every branch, entries whose hero template is missing are
        // skipped.
        heroList.Clear();
        switch (battleType)
        {
            case BattleType.CLUB_BATTLE:
                List<ClubHeroHelpInfo> cacheClubHeroInfoList = ClubBattleDataCenter.GetCastleHeroList(ClubBattleDataCenter.myCastleId);

                foreach (ClubHeroHelpInfo clubHeroHelpInfo in cacheClubHeroInfoList)
                {
                    TowerHeroData towerHeroInfo = new TowerHeroData();

                    // Club entries use the helper's role key for both keys.
                    towerHeroInfo.roleKey = clubHeroHelpInfo.rolekey;
                    towerHeroInfo.xyKey = clubHeroHelpInfo.rolekey;
                    towerHeroInfo.isShouSha = false;

                    towerHeroInfo.heroTemp = HeroTemplateVODataCenter.GetTemplateVO((int)clubHeroHelpInfo.heroDetailed.heroId);
                    if (towerHeroInfo.heroTemp == null)
                    {
                        continue;
                    }

                    towerHeroInfo.heroName = clubHeroHelpInfo.roleName;
                    towerHeroInfo.heroBean = clubHeroHelpInfo.heroDetailed;

                    heroList.Add(towerHeroInfo);
                }
                break;
			case BattleType.WARHIGHEST_BATTLE:
                List<HeroAttributeBean> cacheWarhighestHeroList = WarhighestDataCenter.GetHerolist(WarhighestDataCenter.curEnterLevelID);

                foreach (HeroAttributeBean heroBean in cacheWarhighestHeroList)
                {
                    TowerHeroData towerHeroInfo = new TowerHeroData();

                    // Warhighest entries use the bean's key for both keys.
                    towerHeroInfo.roleKey = heroBean.key;
                    towerHeroInfo.xyKey = heroBean.key;
                    towerHeroInfo.isShouSha = false;

                    towerHeroInfo.heroTemp = HeroTemplateVODataCenter.GetTemplateVO((int)heroBean.heroId);
                    if (towerHeroInfo.heroTemp == null)
                    {
                        continue;
                    }

                    towerHeroInfo.heroName = StormLocalization.Get(towerHeroInfo.heroTemp.nameType);
                    towerHeroInfo.heroBean = heroBean;

                    heroList.Add(towerHeroInfo);
                }
                break;
            default:
                //先添加守沙
                int shouShaCount = 0;
                List<HeroHelpInfo> heroHelpList = HeroDataCenter.GetHeroHelpList();
                foreach (HeroHelpInfo heroHelpInfo in heroHelpList)
                {
                    TowerHeroData towerHeroInfo = new TowerHeroData();

                    towerHeroInfo.roleKey = heroHelpInfo.rolekey;
                    towerHeroInfo.xyKey = 0;
                    // Helpers come first and are counted after they are added, so with a limit of
                    // 2 the third helper is left out.
                    towerHeroInfo.isShouSha = true;

                    towerHeroInfo.heroTemp = HeroTemplateVODataCenter.GetTemplateVO((int)heroHelpInfo.heroDetailed.heroId);
                    if (towerHeroInfo.heroTemp == null)
                    {
                        continue;
                    }

                    towerHeroInfo.heroName = StormLocalization.Get(towerHeroInfo.heroTemp.nameType);
                    towerHeroInfo.heroBean = heroHelpInfo.heroDetailed;

                    heroList.Add(towerHeroInfo);

                    shouShaCount++;
                    if (shouShaCount >= heroCountLimit)
                    {
                        break;
                    }
                }

                //添加自己的
                List<HeroData> heroDataList = HeroDataCenter.GetHeroData();
                foreach (HeroData heroData in heroDataList)
                {
                    TowerHeroData towerHeroInfo = new TowerHeroData();

                    // Own heroes carry the player's role key, and their server key as xyKey, which
                    // becomes HeroXYInfo.key once placed.
                    towerHeroInfo.roleKey = RoleDataCenter.roleInfoData.roleInfoBean.roleKey;
                    towerHeroInfo.xyKey = heroData.heroServerData.key;
                    towerHeroInfo.isShouSha = false;
                    towerHeroInfo.heroTemp = heroData.heroTmpl;
                    if (towerHeroInfo.heroTemp == null)
                    {
                        continue;
                    }

                    towerHeroInfo.heroName = StormLocalization.Get(heroData.heroTmpl.nameType);
                    towerHeroInfo.heroBean = heroData.heroServerData;

                    heroList.Add(towerHeroInfo);
                }
                break;
        }
    }

    /// <summary>
    /// Proceeds only when the tower is empty or its hero has finished initializing; otherwise
    /// returns null and changes nothing. The old hero is cleared before the new one is sent, so
    /// RefreshFreeHeros counts only the new one.
    /// </summary>
    public static HeroAI HeroIn(TowerCtrl towerCtrl, TowerHeroData towerHeroData)
    {
        if (towerCtrl.myHero == null || towerCtrl.myHero.isInited)
        {
            //释放塔位上的英雄
            LevelManagerBattle.instance.ClearHero(towerCtrl);

            //派出英雄到塔位上
            LevelManagerBattle.instance.SendHero(towerCtrl, towerHeroData.roleKey, (int)towerHeroData.heroBean.heroId);

            RefreshFreeHeros();

			if(!isNightmareBattle)
			{
				SetHeroXYInfo(towerCtrl, towerHeroData.xyKey);
			}
            
            return towerCtrl.myHero;
        }

        return null;
    }

    /// <summary>
    /// Always marks the list changed. Overwrites the key of this tower's entry, or appends a new
    /// one, so there is at most one entry per tower.
    /// </summary>
    static void SetHeroXYInfo(TowerCtrl towerCtrl, long key)
    {
        isXYInfoChanged = true;
        foreach (HeroXYInfo info in curHeroXyInfoList)
        {
            if (info.coordId == towerCtrl.towerID)
            {
                info.key = key;
                return;
            }
        }

        HeroXYInfo heroXyInfo = new HeroXYInfo();
        heroXyInfo.key = key;
        heroXyInfo.coordId = towerCtrl.towerID;
        curHeroXyInfoList.Add(heroXyInfo);
    }

    /// <summary>
    /// Always returns true, even when the tower had no recorded entry, in which case only an error
    /// is logged.
    /// </summary>
    public static bool HeroOut(TowerCtrl towerCtrl)
    {
        //释放塔位上的英雄
        LevelManagerBattle.instance.ClearHero(towerCtrl);

        RefreshFreeHeros();

        //梦魇模式不记录英雄坐标
        if (isNightmareBattle)
        {
            return true;
        }

        foreach (HeroXYInfo towerHero in curHeroXyInfoList)
        {
            if (towerCtrl.towerID == towerHero.coordId)
            {
                isXYInfoChanged = true;

                // Returns right after Remove, because continuing a foreach over a list changed
                // during it would throw.
                curHeroXyInfoList.Remove(towerHero);

                return true;
            }
        }

        Debug.LogError("HeroOut 塔位上没有英雄。TowerID=" + towerCtrl.towerID);

        return true;
    }

    /// <summary>
    /// Counters restart at zero. Each roster entry either counts as on a tower (and as isShouSha
    /// when flagged) or goes to freeHeroList, so heroCountOnTower plus freeHeroList.Count equals
    /// heroList.Count.
    /// </summary>
    public static void RefreshFreeHeros()
    {
        heroCountOnTower = heroCountOnTowerShouSha = 0;

        freeHeroList.Clear();
        for (int i = 0; i < heroList.Count; i++)
        {
            if (IsHeroOnTower(heroList[i].roleKey, (int)heroList[i].heroBean.heroId))
            {
                heroCountOnTower++;
                if (heroList[i].isShouSha)
                {
                    heroCountOnTowerShouSha++;
                }
            }
            else
            {
                freeHeroList.Add(heroList[i]);
            }
        }
    }

    /// <summary>
    /// A match needs both the player key and the hero ID, so the same hero ID under two role keys
    /// counts separately.
    /// </summary>
    public static bool IsHeroOnTower(long roleKey, int heroId)
    {
        foreach (TowerCtrl towerCtrl in LevelManagerBattle.towerCtrlList)
        {
            if (towerCtrl.myHero != null && towerCtrl.myHero.playerKey == roleKey && towerCtrl.myHero.heroTemp.heroID == heroId)
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Example: a roster of 5, 2 on towers, limit 3 and 4 open towers gives true; with 3 on towers
    /// the limit check fails.
    /// </summary>
    public static bool HasRemainedTowerPost(int limit)
    {
		int availTowerCount = 0;
	    foreach (TowerCtrl towerCtrl in LevelManagerBattle.towerCtrlList)
        {
            if (!towerCtrl.isLockOrHide)
            {
                availTowerCount++;
            }
        }
        return (heroList.Count > heroCountOnTower) && (limit > heroCountOnTower)
			&& availTowerCount > heroCountOnTower;
    }

    /// <summary>
    /// Flags the first free hero whose heroType has the requested last decimal digit (type 2
    /// matches heroType 1012) and clears the rest. Resetting recommendHeroType to 0 stops later
    /// matches unless a later heroType ends in 0.
    /// </summary>
    public static void SetRecommendHero(int recommendHeroType)
    {
        foreach (TowerHeroData heroData in freeHeroList)
        {
            if (recommendHeroType == heroData.heroTemp.heroType % 10)
            {
                recommendHeroType = 0;
                heroData.isTuiJian = true;
            }
            else
            {
                heroData.isTuiJian = false;
            }
        }
    }

    /// <summary>
    /// Returns the first entry for the tower, or null when there is none.
    /// </summary>
    public static HeroXYInfo GetHeroXyInfoByTowerID(int coordId)
    {
        foreach (HeroXYInfo info in curHeroXyInfoList)
        {
            if (info.coordId == coordId)
            {
                return info;
            }
        }

        return null;
    }

    /// <summary>
    /// Appends without clearing, so callers clear the target first; the same objects are shared,
    /// not new ones.
    /// </summary>
    public static void CopyHeroXyList(List<HeroXYInfo> form, List<HeroXYInfo> to)
    {
        foreach (HeroXYInfo info in form)
        {
            to.Add(info);
        }
    }

    /// <summary>
    /// Nothing is sent in nightmare mode or when no placement changed.
    /// </summary>
    public static void SendHeroXyToServer()
    {
        if (isNightmareBattle)
        {
            return;
        }

        if (!isXYInfoChanged)
        {
            return;
        }

        // Switches on Main.battleType rather than the battleType cached by Init.
        switch (Main.battleType)
        {
            case BattleType.CLUB_BATTLE:
                // Club placements are stored locally and sent only when the castle info has isHelp
                // 1.
                if (ClubBattleDataCenter.GetMyCastleInfo() != null && ClubBattleDataCenter.GetMyCastleInfo().isHelp == 1)
                {
                    ClubBattleDataCenter.SetMyCastlePveHero(curHeroXyInfoList);
                    ClubBattleCGMessage.CG_Club_Battle_Pve_HeroIn(ClubDataCenter.clubInfo.id, ClubBattleDataCenter.myCastleId, curHeroXyInfoList, false);
                }
                break;
            case BattleType.NORMAL_BATTLE:
                // The local level info is updated before sending.
                BattleFieldDataCenter.SetLevelInfo(Main.levelID, curHeroXyInfoList);
                WarCGMessage.CG_War_Hero_In(Main.levelID, curHeroXyInfoList, false);
   
                break;
            case BattleType.DAILY_BATTLE:
                WarDailyCGMessage.CG_WarDaily_Hero_In(DailyInstanceDataCenter.curInstance.instanceType, curHeroXyInfoList, false);
                break;
			case BattleType.WARHIGHEST_BATTLE:
                // Warhighest passes true as the last argument, where the others pass false.
                WarhighestCGMessage.CG_WarHighest_Hero_In(Main.levelID, curHeroXyInfoList, true);
                break;

            default:
                break;
        }
    }
}
