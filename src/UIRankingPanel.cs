/*
 * Shows the board whose type is RankTypeMatch: opening registers for ranking data and sends the
 * request, each reply is turned into RankData rows and put into the grid, and a row click opens
 * that player's hero panel. Closing drops the callback and the list, and the close button goes
 * back to the arena panel.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIRankingPanel : UIPanelCtrlBase
{
    public UISuperGrid rankItemGrid;
    public GameObject rankItemPerfab;

    List<RankData> rankMsg;

    public static int RankTypeMatch = 1;

    protected override void _OnOpen(params object[] obj)
    {
        base._OnOpen(obj);
        DynamicDataCenter.RequestData(EmDataType.RANKING_SHOW, RankingShow, true);
        rankMsg = new List<RankData>();

        RankCGMessage.CG_Show_Rank(RankTypeMatch, true);
    }

    protected override void _OnClose()
    {
        base._OnClose();
        DynamicDataCenter.RemoveCallBack(EmDataType.RANKING_SHOW, RankingShow);

        if (rankMsg != null)
        {
            rankMsg.Clear();
            rankMsg = null;
        }
    }

    void RankingShow(params object[] paras)
    {
        if (paras.Length <= 0)
            return;

        GC_Show_Rank_Msg msg = (GC_Show_Rank_Msg)paras[0];
        // Rows are appended to the list made on open, which is only cleared on close.
        foreach(RankInfo info in msg.rankInfoList)
        {
            RankData rd = new RankData();
            rd.rankInfo = info;
            rankMsg.Add(rd);
        }

        RefreshRoleGrid();
    }

    void RefreshRoleGrid()
    {
        // The grid is cleared before the empty check, so an empty or missing list leaves it blank.
        rankItemGrid.ClearObjList();

        if (rankMsg == null || rankMsg.Count == 0)
            return;

        rankItemGrid.SetInfoList<RankData>(rankMsg, rankItemPerfab);
        rankItemGrid.SetCallBackFunction(base.gameObject, "OnRankItemClick");
    }

    void OnRankItemClick(UIRankItemDetail rankItemDetail)
    {
        UIPanelManagerMainCity.GetInstance().OpenPanel("RoleOwnHeroPanel", rankItemDetail.rankData.rankInfo.roleKey);
    }


    public override void CloseClick()
    {
        base.CloseClick();

        UIPanelManagerMainCity.GetInstance().OpenPanel("ArenaPanel");
    }
}
