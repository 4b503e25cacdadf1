/*
 * Shows the club battle ranking. Opening registers RankingShow for CLUB_BATTLE_CLUB_RANK data and
 * then sends the rank request for the player's club, and closing removes the callback. RankingShow
 * fills the grid, shows the progress name for the opened level, and shows the player's club rank
 * or a no-rank text.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIClubFbRankingPanel : UIPanelCtrlBase
{
    public UISuperGrid rankItemGrid;
    public GameObject rankItemPerfab;
    public UILabel clubFbProgress;
    public UILabel clubFbRanking;
    protected override void _OnOpen(params object[] obj)
    {
        base._OnOpen(obj);
        // The callback is registered before the request is sent, so a handler is in place when the
        // reply arrives.
        DynamicDataCenter.RequestData(EmDataType.CLUB_BATTLE_CLUB_RANK, new DynamicDataCenter.DataReceiveDelegate(RankingShow));
        ClubBattleCGMessage.CG_Club_Battle_Rank(ClubDataCenter.clubInfo.id);
    }

    protected override void _OnClose()
    {
        base._OnClose();
        // A new delegate over the same method and target compares equal to the one built on open,
        // which lets it identify the registered callback.
        DynamicDataCenter.RemoveCallBack(EmDataType.CLUB_BATTLE_CLUB_RANK, new DynamicDataCenter.DataReceiveDelegate(RankingShow));
    }

    void RankingShow(params object[] paras)
    {
        // A call without arguments leaves the panel unchanged.
        if (paras.Length <= 0)
        {
            return;
        }
        GC_Club_Battle_Rank_Msg info = (GC_Club_Battle_Rank_Msg)paras[0];
        RefreshRoleGrid(info.clubBattleRankInfoList);
        clubFbProgress.text = StormLocalization.Get(ClubLevelTemplateVODataCenter.GetTemplateVO(ClubBattleDataCenter.openLevel).levelName);
        // The first entry whose clubId matches the player's club sets the rank and returns; if
        // nothing matches, the no-rank text is shown.
        foreach(ClubBattleRankInfo rankInfo in info.clubBattleRankInfoList)
        {
            if (ClubDataCenter.clubInfo.id == rankInfo.clubId)
            {
                clubFbRanking.text = rankInfo.rank.ToString();
                return;
            }
        }
        clubFbRanking.text = StormLocalization.Get("RankingNoRank");
    }

    private void RefreshRoleGrid(List<ClubBattleRankInfo> list)
    {
        // A null or empty list clears the grid instead of leaving the old rows.
        if (list == null || list.Count == 0)
        {
            rankItemGrid.ClearObjList();
            return;
        }
        rankItemGrid.SetInfoList(list, rankItemPerfab, false, false);
        rankItemGrid.SetCallBackFunction(gameObject, "OnRankItemClick");
    }

}
