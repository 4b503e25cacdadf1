/*
 * Lets the player pick up to eight heroes for a club PvP lineup. On open, the saved lineup is
 * copied into the static heroInList and the saved list is kept as heroInListBackup. Clicking the
 * free hero grid adds a hero, and clicking a filled slot removes one. Every change goes through
 * RefreshList, which redraws both grids and recomputes isChanged. Closing with changes sends the
 * lineup to the server, and the static SaveHeroInSucess stores heroInList and closes the open
 * panel through instance.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 阵容界面
/// </summary>
[ExecuteInEditMode]
public class UIClubFbPvpLineUpPanel : UIPanelCtrlBase
{
    #region Inspector变量
    public const int MAX_HERO_IN_COUNT = 8;//上阵武将的最大数量
    /// <summary>
    /// instance is set on open and cleared on close, so SaveHeroInSucess closes a panel only while
    /// one is open.
    /// </summary>
    public static UIClubFbPvpLineUpPanel instance;
    public ClubFbHeroItem[] heroInCtrlArray;
    public UISuperGrid heroListGrid;
    public GameObject heroListItemPrefab;
    private List<HeroXYInfo> heroInListBackup;//备份上阵的武将key的数组，用于判断是否有改变
    private static List<HeroXYInfo> heroInList = new List<HeroXYInfo>();//当前已经上阵的列表
    public UILabel totalCount;
    /// <summary>
    /// Holds the last result of IsFormationChanged; it is refreshed only when RefreshList runs.
    /// </summary>
    private bool isChanged;
    #endregion

    #region 基类方法
    private List<ClubHeroHelpInfo> freeHeroList = new List<ClubHeroHelpInfo>();
    protected override void _OnOpen(params object[] obj)
    {
        instance = this;
        heroInListBackup = ClubBattleDataCenter.GetPvpHerosInList();
        heroInList.Clear();
        // heroInList is refilled from the backup rather than replaced by it, so later edits go to
        // heroInList's own list object and leave the backup list's entries for comparison.
        heroInList.AddRange(heroInListBackup);
        RefreshList();
    }

    protected override void _OnClose()
    {
        instance = null;
    }
    #endregion

    #region 刷新列表
    /// <summary>
    /// 刷新上阵武将列表
    /// </summary>
	public void RefreshHeroInList()
	{
		for(int i = 0; i < MAX_HERO_IN_COUNT; i ++)
		{
			if(i < heroInList.Count)
			{
                heroInCtrlArray[i].SetHeroHelpInfo(ClubBattleDataCenter.GetHeroInfo(heroInList[i].key));
                // Filled slots get a click callback that leads to DownHero.
                heroInCtrlArray[i].SetCallback(gameObject, "OnHeroInItemClicked");
			}
			else
			{
                heroInCtrlArray[i].SetHeroHelpInfo(null);
                // Slots past the placed count are emptied and lose their callback, so an empty
                // slot triggers nothing.
                heroInCtrlArray[i].SetCallback(null, null);
			}
		}
		
		// The counter shows free slots over the maximum, so three placed heroes read "5/8".
		totalCount.text = string.Format("{0}/{1}", MAX_HERO_IN_COUNT - heroInList.Count, MAX_HERO_IN_COUNT);
	}

    /// <summary>
    /// 判断上阵武将是否有改变
    /// </summary>
    void IsFormationChanged()
    {
        isChanged = false;

        // Keys are compared slot by slot, so the same heroes in a different order also count as a
        // change.
        if (heroInList.Count != heroInListBackup.Count)
        {
            isChanged = true;
        }
        else
        {
            for(int i = 0; i < heroInList.Count; i++)
            {
                if (heroInList[i].key != heroInListBackup[i].key)
                {
                    isChanged = true;
                    break;
                }
            }
        }


        return;
    }

    /// <summary>
    /// 刷新武将列表
    /// </summary>
    public void RefreshFreeHeroList()
    {
        List<ClubHeroHelpInfo> list = ClubBattleDataCenter.GetCastleHeroList(-1);
        freeHeroList.Clear();

        //移出已经上阵的武将
        foreach (ClubHeroHelpInfo heroInfo in list)
        {
            bool isHeroIn = false;
            // A castle hero is left out when its rolekey matches any placed key, so a placed hero
            // is not offered again in the free grid.
            for(int i = 0; (i < MAX_HERO_IN_COUNT) && (i < heroInList.Count); i++)
            {
                if (heroInList[i].key == heroInfo.rolekey)
                {
                    isHeroIn = true;
                    break;
                }
            }

            if(!isHeroIn)
            {
                freeHeroList.Add(heroInfo);
            }
        }

        heroListGrid.SetInfoList(freeHeroList, heroListItemPrefab, false, false);
        heroListGrid.SetCallBackFunction(gameObject, "OnHeroFreeItemClicked");
    }

    /// <summary>
    /// 刷新所有
    /// </summary>
    public void RefreshList()
    {
        // Both grids are redrawn first, and isChanged is then recomputed from the updated
        // heroInList.
        RefreshFreeHeroList();
        RefreshHeroInList();

        IsFormationChanged();
    }

    #endregion

    #region 上下阵逻辑

    /// <summary>
    /// 保存当前阵型
    /// </summary>
    public bool SaveFormation()
    {
        // An empty lineup is refused with a tip and returns false. A non-empty one is sent and
        // returns true straight away, before any server reply.
        if (heroInList.Count > 0)
        {
            ClubBattleCGMessage.CG_Club_Battle_Pvp_HeroIn(ClubDataCenter.clubInfo.id, ClubBattleDataCenter.myCastleId, heroInList);
            return true;
        }


        UIPopTipsManager.PopText(StormLocalization.Get("Id_Arena_FormationCannotBeEmpty"), true, "ffffff");
        return false;
    }

    /// <summary>
    /// 自动上阵
    /// </summary>
    public void AutoUpHero()
    {
        List<ClubHeroHelpInfo> list = ClubBattleDataCenter.GetCastleHeroList(-1);
        if (list == null)
        {
            return;
        }
        // Takes castle heroes in list order, up to eight, overwriting existing slots and appending
        // the rest with coordId i+1. With five placed and three castle heroes, slots 1 to 3 are
        // replaced and slots 4 and 5 keep their heroes.
        for (int i = 0; i < MAX_HERO_IN_COUNT && i < list.Count; i++)
        {
            if (i < heroInList.Count)
            {
                HeroXYInfo slotInfo = new HeroXYInfo();
                slotInfo.key = list[i].rolekey;
                slotInfo.coordId = i + 1;
                heroInList[i] = slotInfo;
            }
            else
            {
                HeroXYInfo newInfo = new HeroXYInfo();
                newInfo.key = list[i].rolekey;
                newInfo.coordId = i + 1;
                heroInList.Add(newInfo);
            }
        }

        RefreshList();
    }

    /// <summary>
    /// 上阵武将
    /// </summary>
    public void UpHero(long roleKey)
    {
        // At eight heroes the add is refused with a log, and nothing is redrawn.
        if (heroInList.Count >= MAX_HERO_IN_COUNT)
        {
            Debug.LogError("上阵英雄数量已经达到上限=" + MAX_HERO_IN_COUNT); return;
        }

        HeroXYInfo newInfo = new HeroXYInfo();
        newInfo.key = roleKey;
        // coordId is the count plus one at the moment of adding; DownHero does not renumber the
        // remaining entries.
        newInfo.coordId = heroInList.Count + 1;
        heroInList.Add(newInfo);
        RefreshList();
    }

    /// <summary>
    /// 下阵武将
    /// </summary>
    public void DownHero(long roleKey)
    {
        // The loop stops right after Remove, because a List changed during foreach throws on the
        // next step; only the first matching key is removed.
        foreach (var item in heroInList)
        {
            if (item.key == roleKey)
            {
                heroInList.Remove(item);
                break;
            }
        }
        RefreshList();
    }

    /// <summary>
    /// 保存阵容成功
    /// </summary>
    /// <param name="type">1:城墙英雄配置2：竞技场阵容配置3：世界BOSS阵容配置4：军团战阵容配置）</param>
    public static void SaveHeroInSucess(int type)
    {
        // Only the PVP type is handled here; any other type logs and leaves the saved lineup unchanged.
        if (type != (int)eClubInstanceHeroBoutType.PVP)
        {
            Debug.LogError("SaveHeroInSucess Error: type(" + type + ") != " + (int)eClubInstanceHeroBoutType.PVP);
            return;
        }
        // The static heroInList is what gets saved, so this works without a reference to a panel.
        ClubBattleDataCenter.SavePvpHerosInList(heroInList);
        UIPopTipsManager.PopText(StormLocalization.Get("Id_General_SaveSucceed"), true, "ffffff");
        if (UIClubFbPvpLineUpPanel.instance != null)
        {
            UIClubFbPvpLineUpPanel.instance.CloseClick();
        }
    }
    #endregion

    #region 按钮事件

    //点击关闭
    public void OnCloseBtnClicked()
    {
        // An empty lineup blocks closing, with the same tip that SaveFormation uses.
        if (heroInList.Count == 0)
        {
            UIPopTipsManager.PopText(StormLocalization.Get("Id_Arena_FormationCannotBeEmpty"), true, "ffffff");
            return;
        }

        if(isChanged)
        {
            // With changes, the panel stays open after sending; SaveHeroInSucess closes it when
            // called with the PVP type.
            ClubBattleCGMessage.CG_Club_Battle_Pvp_HeroIn(ClubDataCenter.clubInfo.id, ClubBattleDataCenter.myCastleId, heroInList);
        }
        else
        {
            CloseClick();
        }
    }

    public void OnHeroFreeItemClicked(UISuperGridItemCtrl ctrlbase)
    {
        ClubFbHeroItem ctrl = ctrlbase as ClubFbHeroItem;
        UpHero(ctrl.clubHeroHelpInfo.rolekey);
    }

    public void OnHeroInItemClicked(ClubFbHeroItem ctrl)
    {
        DownHero(ctrl.clubHeroHelpInfo.rolekey);
    }

    /// <summary>
    /// 自动选择
    /// </summary>
    public void OnAutomaticSelectBtnClicked()
    {
        AutoUpHero();
    }

    public void OnRemoveAllBtnClicked()
    {
        // Clearing goes through RefreshList, so every hero returns to the free grid and isChanged
        // is updated.
        heroInList.Clear();
        RefreshList();
    }
    #endregion
}
