/*
 * Ranking panel with two tabs that share one rankGrid: a live ranking list and a static reward
 * table. The rank tab sends a request and registers three data callbacks, one each for the list,
 * the player's rank and the player's score. Those callbacks are removed when the reward tab is
 * chosen or the panel closes. Opening resets showingRankType, so the index check in OnTabSelected
 * compares against None rather than the tab left from the last opening.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIWarHighestRankingPanel : UIPanelCtrlBase
{
    public UISuperGrid rankGrid;

    public GameObject rankPrefab;

    public GameObject rewardPrefab;

    public UILabel selfScoreLabel;

    public UILabel selftRankLabel;

    public UITabCtrl uiTab;

    /// <summary>
    /// Set by casting the tab index, so tab order must line up with the enum values.
    /// </summary>
    private EWarHighestRankingType showingRankType;

    private List<WarhighestRewardTemplateVO> rewardDataList;

    protected override void _OnOpen(params object[] obj)
    {
        base._OnOpen(obj);
        this.showingRankType = EWarHighestRankingType.None;
        this.uiTab.SelectTab(0);
    }

    protected override void _OnClose()
    {
        base._OnClose();
        DynamicDataCenter.RemoveCallBack(EmDataType.WarHighestRankInfo, new DynamicDataCenter.DataReceiveDelegate(this.OnRankListDataRecevied));
        DynamicDataCenter.RemoveCallBack(EmDataType.WarHighestMyRank, new DynamicDataCenter.DataReceiveDelegate(this.OnMyRankDataRecevied));
        DynamicDataCenter.RemoveCallBack(EmDataType.WarHighestMyScore, new DynamicDataCenter.DataReceiveDelegate(this.OnMyJiFenDataRecevied));
    }

    private void OnTabSelected(int index)
    {
        // Selecting the tab that is already showing does nothing, which avoids resending requests.
        if (index != ((int) this.showingRankType))
        {
            this.showingRankType = (EWarHighestRankingType) index;
            switch (this.showingRankType)
            {
                case EWarHighestRankingType.Rank:
                    WarhighestCGMessage.CG_WarHighest_Rank(true);
                    DynamicDataCenter.RequestData(EmDataType.WarHighestRankInfo, new DynamicDataCenter.DataReceiveDelegate(this.OnRankListDataRecevied), true);
                    DynamicDataCenter.RequestData(EmDataType.WarHighestMyRank, new DynamicDataCenter.DataReceiveDelegate(this.OnMyRankDataRecevied), true);
                    DynamicDataCenter.RequestData(EmDataType.WarHighestMyScore, new DynamicDataCenter.DataReceiveDelegate(this.OnMyJiFenDataRecevied), true);
                    break;

                case EWarHighestRankingType.Reward:
                    DynamicDataCenter.RemoveCallBack(EmDataType.WarHighestRankInfo, new DynamicDataCenter.DataReceiveDelegate(this.OnRankListDataRecevied));
                    DynamicDataCenter.RemoveCallBack(EmDataType.WarHighestMyRank, new DynamicDataCenter.DataReceiveDelegate(this.OnMyRankDataRecevied));
                    DynamicDataCenter.RemoveCallBack(EmDataType.WarHighestMyScore, new DynamicDataCenter.DataReceiveDelegate(this.OnMyJiFenDataRecevied));
                    this.OnShowRankRewardList();
                    break;
            }
        }
    }

    private void OnRankListDataRecevied(params object[] paras)
    {
        // The grid is cleared first because the reward tab fills it with a different prefab.
        this.rankGrid.ClearObjList();
        this.rankGrid.SetInfoList<WarhighestRankBean>(WarhighestDataCenter.warhighestRankList, this.rankPrefab, false, false);
    }

    private void OnMyRankDataRecevied(params object[] paras)
    {
        this.selftRankLabel.text = WarhighestDataCenter.rank.ToString();
    }

    private void OnMyJiFenDataRecevied(params object[] paras)
    {
        this.selfScoreLabel.text = WarhighestDataCenter.totalScore.ToString();
    }

    private void OnShowRankRewardList()
    {
        this.rankGrid.ClearObjList();
        // The reward list is built once from the template array and reused on later tab switches
        // for this panel instance.
        if (this.rewardDataList == null)
        {
            this.rewardDataList = new List<WarhighestRewardTemplateVO>();
        }
        if (this.rewardDataList.Count == 0)
        {
            foreach (WarhighestRewardTemplateVO iteratorVariable1 in WarhighestRewardTemplateVODataCenter.instance.array)
            {
                this.rewardDataList.Add(iteratorVariable1);
            }
        }
        this.rankGrid.SetInfoList<WarhighestRewardTemplateVO>(this.rewardDataList, this.rewardPrefab, false, false);
    }
}
