/*
 * Panel for picking the club battle level. On open it fills a grid with every ClubLevelTemplateVO,
 * each cell handled by ClubSelectedLevelItemCtrl, and ShowLevelAwards fills four award grids for a
 * chosen level. OnListItemClicked keeps a single cell highlighted. On close, the chosen
 * selectLevel becomes the level whose rewards are shown next time, and it is sent to the server
 * when the player has permission and a battle is running.
 */
using System.Collections.Generic;
using UnityEngine;
using PCustomDataType;

public class UIClubBattleSelectedPanel : UIPanelCtrlBase
{
    public AwardGridCtrl awardAllPass;
    public AwardGridCtrl awardWin;
    public AwardGridCtrl awardPower;
    public AwardGridCtrl awardFirst;
    public UISuperGrid battlesSuperGrid;
    public GameObject clubBattlePrefab;
    private ClubSelectedLevelItemCtrl selecedItemCtrl;

    protected override void _OnOpen(params object[] obj)
    {
        base._OnOpen(obj);
        ShowBattleList();
    }

    protected override void _OnClose()
    {
        base._OnClose();
        ClubBattleDataCenter.showLevelRewardID = ClubBattleDataCenter.selectLevel;
        if(ClubDataCenter.myInfo!=null && ClubDataCenter.myJobTempData.chooseCopy == 1 && ClubBattleDataCenter.IsFighting())
        {
            ClubBattleCGMessage.CG_Club_Level_Info(RoleDataCenter.roleInfoData.roleInfoBean.clubId, ClubBattleDataCenter.selectLevel, true);
        }
    }
    //展示每一关的奖励
    public void ShowLevelAwards(int levelID)
    {
        List<RewardData>[] allRewards = StaticDataCenter.GetOneLevelRewardData(levelID);
        ShowAwards(allRewards);
    }
    //2017/8/25 联盟BOSS战
    private void ShowAwards(List<RewardData>[] allRewards)
    {
        // Expects exactly four reward lists and maps index 0 to power, 1 to win, 2 to all-pass and
        // 3 to first awards; any other shape leaves the grids unchanged.
        if (allRewards != null && allRewards.Length == 4)
        {
            awardAllPass.ShowAwards(allRewards[2]);
            awardWin.ShowAwards(allRewards[1]);
            awardPower.ShowAwards(allRewards[0]);
            awardFirst.ShowAwards(allRewards[3]);    
        }
    }

    //展示关卡列表
    private void ShowBattleList()
    {
        List<ClubLevelTemplateVO> list = new List<ClubLevelTemplateVO>();
        foreach (ClubLevelTemplateVO vo in ClubLevelTemplateVODataCenter.instance.array)
        {
            list.Add(vo);
        }
        battlesSuperGrid.SetInfoList<ClubLevelTemplateVO>(list, clubBattlePrefab, false, false);
        battlesSuperGrid.SetCallBackFunction(gameObject, "OnListItemClicked", true);
    }

    /// <summary>
    /// 针对不通按钮点击设置状态
    /// </summary>
    /// <param name="ctrl"></param>
    public void OnListItemClicked(ClubSelectedLevelItemCtrl ctrl)
    {
        // Clears the previous highlight before setting the new one, so only one cell is coloured.
        if (selecedItemCtrl != null)
        {
            selecedItemCtrl.SetSelectedState(false);  //代码主动调用 当前选中按钮变色
        }
        selecedItemCtrl = ctrl;
        selecedItemCtrl.SetSelectedState(true);
    }
}
