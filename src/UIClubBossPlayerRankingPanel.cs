/*
 * Shows the player damage ranking within the player's club and the player rank reward table in one
 * shared grid, switched by a tab control. Opening selects tab 0. OnTabSelected ignores the tab
 * already shown; for Rank it sends a request with the club id and waits for
 * OnRankListDataRecevied, and for Reward it drops that callback and shows cached reward templates
 * of type 1. Closing resets the shown tab to None and removes the callback.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIClubBossPlayerRankingPanel : UIPanelCtrlBase
{
    public enum ClubBossRankingType
    {
        /// <summary>
        /// Matches tab indexes, Rank as 0 and Reward as 1; None is -1 so opening always loads tab
        /// 0.
        /// </summary>
        None = -1, //初始化
        Rank,
        Reward,
    }

    public UITabCtrl uiTab;
    public UISuperGrid rankGrid;
    public GameObject rankPrefab;
    public GameObject rewardPrefab;
    public UILabel rankLabel;
    public GameObject signOfHaveData;

    private ClubBossRankingType showingRankType = ClubBossRankingType.None;

    List<clubBossRankRewardTemplate> rewardDataList;

    protected override void _OnOpen(params object[] obj)
    {
        base._OnOpen(obj);
        signOfHaveData.SetActive(false);
        rankLabel.text = StormLocalization.Get("Impress_lable_NoRank");
        uiTab.SelectTab(0);
    }



    private void OnTabSelected(int index)
    {
        if (index != (int)showingRankType)
        {
            showingRankType = (ClubBossRankingType)index;
            switch (showingRankType)
            {
                case ClubBossRankingType.Rank:
                    // The request carries the player's club id; the reply fills the grid through
                    // the callback registered next.
                    ClubCGMessage.CG_HURT_RANK_DATA(RoleDataCenter.roleInfoData.roleInfoBean.clubId, true);
                    DynamicDataCenter.RequestData(EmDataType.GET_HURT_RANK_DATA_Msg, OnRankListDataRecevied, true);
                    break;
                case ClubBossRankingType.Reward:
                    signOfHaveData.SetActive(false);
                    // Dropping the ranking callback keeps a late reply from replacing the rewards
                    // in the shared grid.
                    DynamicDataCenter.RemoveCallBack(EmDataType.GET_HURT_RANK_DATA_Msg, OnRankListDataRecevied);
                    OnShowRankRewardList();
                    break;
            }
        }
    }

    private void OnRankListDataRecevied(params object[] paras)
    {
        // The grid is cleared before the empty check, so an empty reply leaves an empty grid.
        rankGrid.ClearObjList();
        if (paras == null || paras.Length == 0)
            return;
        GC_HURT_RANK_DATA_Msg hurtRankListMsg = paras[0] as GC_HURT_RANK_DATA_Msg;
        rankLabel.text = StormLocalization.Get("Impress_lable_NoRank");

        for (int i = 0; i < hurtRankListMsg.hurtList.Count; i++)
        {
            // The player's position is found by matching names; index 0 shows "1", and no match
            // keeps the no-rank text.
            if (hurtRankListMsg.hurtList[i].name == RoleDataCenter.roleInfoData.roleInfoBean.name)
            {
                rankLabel.text = (i + 1).ToString();
                break;
            }
        }
        signOfHaveData.SetActive(hurtRankListMsg.hurtList.Count == 0);
        rankGrid.SetInfoList<RoleHurtBean>(hurtRankListMsg.hurtList, rankPrefab, false, false);
    }

    private void OnShowRankRewardList()
    {
        rankGrid.ClearObjList();
        if (rewardDataList == null)
        {
            // Player rank rewards are loaded once, on the first visit to the reward tab, and then
            // reused.
            rewardDataList = StaticDataCenter.GetClubBossRankRewardByType(1);
        }

        rankGrid.SetInfoList<clubBossRankRewardTemplate>(rewardDataList, rewardPrefab, false, false);
    }

    protected override void _OnClose()
    {
        base._OnClose();

        showingRankType = ClubBossRankingType.None;
        DynamicDataCenter.RemoveCallBack(EmDataType.GET_HURT_RANK_DATA_Msg, OnRankListDataRecevied);
    }
}
