/*
 * Tabbed panel for the climb mode with three pages: player ranking, the rank reward table, and
 * rewards for floors reached. On open it selects the ranking tab and registers ShowRanking and
 * ShowAttainReward as DynamicDataCenter callbacks, and it removes them again on close. Ranking
 * data is cached in rankList until the panel closes. The reward table is built once from template
 * data, while the floor-reward page is rebuilt each time it is shown or tower info arrives.
 */
using System.Collections.Generic;
using UnityEngine;
using PCustomDataType;
using Stage.InfiniteTower;

public class UIClimbRankingPanel : UIPanelCtrlBase
{
    /// <summary>
    /// These tab indexes are used both by OnTabSelected and by the check in ShowAttainReward, so
    /// they must match the tab order in tabCtrl.
    /// </summary>
    private const int rankPageIndex = 0;
    private const int rewardPageIndex = 1;
    private const int attainRewardPageIndex = 2;

    public UISuperGrid rankGrid;
    public GameObject rankPerfab;

    public UISuperGrid rewardGrid;
    public GameObject rewardPerfab;

    public UILabel labelMaxFloor;
    public UISuperGrid attainRewardGrid;
    public GameObject attainRewarPrefab;

    List<ClimbRole> rankList = null;
    List<ChallengeRankingTemplateVO> rewardList;
    List<LayerRewardTemplateVO> attainRewardList;
    public UITabCtrl tabCtrl;

    protected override void _OnOpen(params object[] obj)
    {
        base._OnOpen(obj);

        tabCtrl.SelectTab(rankPageIndex);

        DynamicDataCenter.RequestData( EmDataType.CLIMB_RANK_SHOW, ShowRanking, true );
        DynamicDataCenter.RequestData(EmDataType.INFINITE_TOWER_INFO, ShowAttainReward, true);
    }

    protected override void _OnClose()
    {
        base._OnClose();
        DynamicDataCenter.RemoveCallBack(EmDataType.CLIMB_RANK_SHOW, ShowRanking);
        DynamicDataCenter.RemoveCallBack(EmDataType.INFINITE_TOWER_INFO, ShowAttainReward);
        rankList = null;
    }

    public void OnTabSelected(int selectedId)
    {
        switch(selectedId)
        {
            case rankPageIndex:
                ShowRank();
                break;
            case rewardPageIndex:
                ShowReward();
                break;
            case attainRewardPageIndex:
                ShowAttainReward();
                break;
        }
        
    }

    //刷新排序消息
    void ShowRank()
    {
        // Sends the ranking request only while rankList is null; ShowRanking sets rankList, so
        // later tab switches reuse the filled grid.
        if (rankList == null)
        {
            ClimbCGMessage.CG_Get_ClimbRanking(true);
        }
    }

    void ShowReward()
    {
        // The reward table comes from static data, so it is built only once; rewardList is not
        // cleared on close.
        if(rewardList != null)
        {
            return;
        }
        rewardList = new List<ChallengeRankingTemplateVO>(ChallengeRankingTemplateVODataCenter.instance.array);
        rewardGrid.SetInfoList<ChallengeRankingTemplateVO>(rewardList, rewardPerfab, false, false);
        rewardGrid.SetCallBackFunction(gameObject, "OnRewardItemClick", true);
    }

    /// <summary>
    /// 排行ack
    /// </summary>
    /// <param name="paras"></param>
    void ShowRanking(params object[] paras)
    {
        // Callbacks that carry no message are ignored.
        if (paras.Length <= 0)
        {
            return;
        }

        GC_Get_ClimbRanking_Msg msg = (GC_Get_ClimbRanking_Msg)paras[0];

        // Rebuilds the list from the message; each new ClimbRole is replaced by role, so the list
        // holds the message's own objects.
        rankList = new List<ClimbRole>();
        foreach (ClimbRole role in msg.roleAttList)
        {
            ClimbRole roleVo = new ClimbRole();
            roleVo = role;
            rankList.Add(roleVo);
        }
        rankGrid.SetInfoList<ClimbRole>(rankList, rankPerfab, false, false);
        
        rankGrid.SetCallBackFunction(gameObject, "OnRankItemClick", true);
    }

    void ShowAttainReward( params object[] paras)
    {
        // Returns early unless the floor-reward tab is showing, so tower info that arrives while
        // another tab is open does not rebuild this grid.
        if(tabCtrl._curSelect != attainRewardPageIndex)
        {
            return;
        }
        if (attainRewardList == null)
        {
            attainRewardList = new List<LayerRewardTemplateVO>(LayerRewardTemplateVODataCenter.instance.array);
        }
        // Picks the first entry whose floor is reached but not yet claimed, or otherwise the first
        // entry whose floor is not yet reached; if every floor is reached and claimed, the index
        // stays 0.
        int selectIndex = 0;
        for (int i = 0; i < attainRewardList.Count; i++ )
        {
            LayerRewardTemplateVO attainRewardVO = attainRewardList[i];
            if (attainRewardVO.reachLayer <= InfiniteTowerDataCenter.climbInfo.historymaxpass)
            {
                if (!UIClimbAttainFloorRewardCtrl.HasRewardGot(attainRewardVO.ID))
                {
                    selectIndex = i;
                    break;
                }
            }
            else
            {
                selectIndex = i;
                break;
            }
        }
        labelMaxFloor.text = string.Format(StormLocalization.Get("InfiniteTower_TotalMaxFloor"), InfiniteTowerDataCenter.climbInfo.historymaxpass);
        attainRewardGrid.SetInfoList<LayerRewardTemplateVO>(attainRewardList, attainRewarPrefab, false, true);
        // Moves the selection two entries further when at least two entries follow it: with 10
        // entries, index 3 becomes 5, while index 8 stays 8.
        if (selectIndex < attainRewardList.Count - 2)
        {
            selectIndex += 2;
        }
        attainRewardGrid.SelectItem(selectIndex);
    }

    void OnRankItemClick(UIClimbRankingItemDetail itemDetail)
    {
        // Opens the clicked role's hero panel, keyed by rolekey.
        UIPanelManagerMainCity.GetInstance().OpenPanel("RoleOwnHeroPanel", itemDetail.climbRankData.rolekey);
    }

    void OnRewardItemClick(UIClimbRewardItemDetail itemDetail)
    {
        
    }
}
