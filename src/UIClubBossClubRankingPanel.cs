/*
 * Shows the club damage ranking and the club rank reward table in one shared grid, switched by a
 * tab control. Opening selects tab 0. OnTabSelected acts only when the index differs from the tab
 * shown, then either requests the ranking from the server and waits for OnRankListDataRecevied, or
 * drops that callback and fills the grid with cached reward templates of type 2. Closing resets
 * the shown tab to None and removes the callback, so reopening requests fresh data.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIClubBossClubRankingPanel : UIPanelCtrlBase
{
    public enum ClubBossRankingType
    {
        /// <summary>
        /// Values line up with tab indexes, Rank as 0 and Reward as 1; None is -1 so the first
        /// selection never equals the shown tab.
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

    /// <summary>
    /// Tab currently shown; reselecting the same index is ignored so no duplicate request is sent.
    /// </summary>
    private ClubBossRankingType showingRankType = ClubBossRankingType.None;

   List<clubBossRankRewardTemplate> rewardDataList= new List<clubBossRankRewardTemplate>();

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
                   // The request is sent before the callback is registered, and the callback then
                   // fills the grid.
                   ClubCGMessage.CG_CLUB_HURT_RANK_DATA(true);
                    DynamicDataCenter.RequestData(EmDataType.GET_CLUB_HURT_RANK_DATA_Msg, OnRankListDataRecevied, true);
                    break;
                case ClubBossRankingType.Reward:
                    signOfHaveData.SetActive(false);
                    // Removing the ranking callback keeps a late server answer from replacing the
                    // reward list in the shared grid.
                    DynamicDataCenter.RemoveCallBack(EmDataType.GET_CLUB_HURT_RANK_DATA_Msg, OnRankListDataRecevied);
                    OnShowRankRewardList();
                    break;
            }
        }
    }

    private void OnRankListDataRecevied(params object[] paras)
    {
		if (paras == null || paras.Length == 0)
			return;
            
        if (rankGrid == null)
        {
            // Falls back to the first UISuperGrid in the children when the inspector reference is
            // missing.
            rankGrid = this.transform.GetComponentInChildren<UISuperGrid>();
        }
        rankGrid.ClearObjList();
        GC_CLUB_HURT_RANK_DATA_Msg clubHurtRankListMsg = paras[0] as GC_CLUB_HURT_RANK_DATA_Msg;
        rankLabel.text = StormLocalization.Get("Impress_lable_NoRank");

        // The player's club rank is its list position plus one. A club at index 2 shows "3"; a
        // club not in the list keeps the no-rank text set just above.
        for (int i = 0; i < clubHurtRankListMsg.clubHurList.Count; i++)
        {
            if (clubHurtRankListMsg.clubHurList[i].clubId == RoleDataCenter.roleInfoData.roleInfoBean.clubId)
            {
                rankLabel.text = (i + 1).ToString();
                break;
            }
        }
        // The empty-data marker shows only when the ranking list has no entries.
        signOfHaveData.SetActive(clubHurtRankListMsg.clubHurList.Count == 0);
        rankGrid.SetInfoList<ClubHurtBean>(clubHurtRankListMsg.clubHurList, rankPrefab, false, false);
    }
    private void OnShowRankRewardList()
    {
       if(rewardDataList.Count==0 || rewardDataList==null)
       { 
        // Club rank rewards are loaded from static data once and reused on later visits to this
        // tab.
        rewardDataList=StaticDataCenter.GetClubBossRankRewardByType(2);
       }
       rankGrid.ClearObjList();
        rankGrid.SetInfoList<clubBossRankRewardTemplate>(rewardDataList, rewardPrefab, false, false);
    }

    protected override void _OnClose()
    {
        base._OnClose();
        showingRankType = ClubBossRankingType.None;
        DynamicDataCenter.RemoveCallBack(EmDataType.GET_CLUB_HURT_RANK_DATA_Msg, OnRankListDataRecevied);
    }



}
