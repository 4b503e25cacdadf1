/*
 * Shows the competition leaderboard and the rank reward table in two tabs. Opening selects the
 * rank tab and registers OnCompetitionRankingDataReceived for ranking data. That callback turns
 * the stored ranking message into RankData rows and fills the rank grid. The reward tab builds its
 * list from the reward template array once per panel instance.
 */
using System.Collections.Generic;

/// <summary>
/// 竞技排行榜面板
/// </summary>
public class CompetitionRankingPanel : UIPanelCtrlBase
{
	/// <summary>
	/// TabIndex Rank
	/// </summary>
	private const int rankPageIndex = 0;

	/// <summary>
	/// TabIndex Rewards
	/// </summary>
	private const int rewardPageIndex = 1;

	public UISuperGrid rankCompetitionGrid;
	public UnityEngine.GameObject rankCompetitionPrefab;
	public UISuperGrid rewardCompetitionGrid;
	public UnityEngine.GameObject rewardCompetitionPerfab;

	public UITabCtrl tabCtrl;

	private List<CompetitionRankRewardTemplateVO> competitionRewardList;

	protected override void _OnOpen(params object[] obj)
	{
		base._OnOpen(obj);

		//默认显示排名
		tabCtrl.SelectTab(rankPageIndex);
		DynamicDataCenter.RequestData(EmDataType.RANKING_SHOW, OnCompetitionRankingDataReceived);
	}

	protected override void _OnClose()
	{
		base._OnClose();

		DynamicDataCenter.RemoveCallBack(EmDataType.RANKING_SHOW, OnCompetitionRankingDataReceived);
	}

	/// <summary>
	/// Tab页点击改变事件
	/// </summary>
	/// <param name="selectedId">The selected.</param>
	public void OnTabSelected(int selectedId)
	{
		switch (selectedId)
		{
		case rankPageIndex:
			ShowCompetitionRank();
			break;
		case rewardPageIndex:
			ShowCompetitionReward();
			break;
		default:
			break;
		}
	}

	/// <summary>
	/// 显示竞技排名
	/// </summary>
	private void ShowCompetitionRank()
	{
		// Sends two requests for the competition key: the ranking list, then the player's own
		// rank.
		RankCGMessage.CG_Show_Rank((int)RankingDataCenter.CompetitionKey, true);

		//个人竞技排名
		RankCGMessage.CG_Self_Rank((int)RankingDataCenter.CompetitionKey);
	}

	/// <summary>
	/// 显示竞技奖励
	/// </summary>
	private void ShowCompetitionReward()
	{
		// The reward list is built only on the first visit to this tab. The field is not reset in
		// _OnClose, so later visits keep the grid as already filled.
		if (competitionRewardList != null)
		{
			return;
		}

		// Copies the template array into a new list, so the grid gets its own list instead of the
		// data center's array.
		competitionRewardList = new List<CompetitionRankRewardTemplateVO>(CompetitionRankRewardTemplateVODataCenter.instance.array);
		rewardCompetitionGrid.SetInfoList(competitionRewardList, rewardCompetitionPerfab, false, false);
	}

	private void OnCompetitionRankingDataReceived(params object[] paras)
	{
		RefreshGrid(CreateRankList(RankingDataCenter.competitionRankingData), rankCompetitionPrefab, "OnRankPowerItemClick");
	}

	public List<RankData> CreateRankList(GC_Show_Rank_Msg msg)
	{

		// A null message yields null, which RefreshGrid handles the same way as an empty list.
		if (msg == null)
		{
			return null;
		}
		List<RankData> list = new List<RankData>(msg.rankInfoList.Count);


		foreach (RankInfo info in msg.rankInfoList)
		{
			RankData rankData = new RankData();
			rankData.rankInfo = info;
			list.Add(rankData);
		}
		return list;
	}

	private void RefreshGrid(List<RankData> list, UnityEngine.GameObject perfab, string func)
	{
		// Clears the grid first, so missing or empty data leaves no rows from earlier data.
		rankCompetitionGrid.ClearObjList();
		if (list == null || list.Count == 0)
		{
			return;
		}
		rankCompetitionGrid.SetInfoList(list, perfab, false, false);
		// Item clicks are sent by method name to this panel's GameObject; the only caller passes
		// OnRankPowerItemClick.
		rankCompetitionGrid.SetCallBackFunction(gameObject, func);
	}
}
