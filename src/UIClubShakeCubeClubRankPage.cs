/*
 * Shows the club dice ranking window, with two tabs sharing one grid: a club rank list passed in
 * on open, and the reward table from ClubDodHeroRankTemplateVODataCenter. Opening stores the list,
 * resets the tab and shows the reward tab first. The rank tab also shows the player's club name
 * and its rank, or a no-rank text when the club is not listed. Clicking a rank row requests the
 * club image only for the player's own club.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIClubShakeCubeClubRankPage : UIPanelCtrlBase
{
	private const int TAB_RANK_INDEX = 0;
	private const int TAB_REWARD_INDEX = 1;
	public UISuperGrid grid;
	public GameObject prefabRankItem;
	public GameObject prefabAwardItem;
	public UILabel lblMyClubRank;
	public UILabel lblMyClubName;
	private List<ClubDiceRankBean> rankMsg = null;
	int curSelectedTab;

	protected override void _OnOpen(params object[] obj)
	{
		if(obj!=null && obj.Length>0)
		{
			rankMsg = (List<ClubDiceRankBean>)obj[0];
		}
		// Reset to -1 so the reward tab is shown on every open despite the same-tab guard.
		curSelectedTab = -1;
		OnTabSelected (TAB_REWARD_INDEX); 
	}	
	public void OnTabSelected(int select){
		if (select == curSelectedTab) {
			return;
		}
		curSelectedTab = select;
		
		if (curSelectedTab == TAB_RANK_INDEX) {
			ShowRankPanelInfo();
		}
		else if (curSelectedTab == TAB_REWARD_INDEX) {
			ShowAwardPanelInfo();
        }
    }
    public void ShowRankPanelInfo()
    {
        RefreshRankGrid(rankMsg);
        lblMyClubName.text = ClubDataCenter.clubInfo.clubName;
        lblMyClubRank.text = StormLocalization.Get("Impress_lable_NoRank");
        foreach (ClubDiceRankBean item in rankMsg)
        {
            // Linear search by club id; the first match gives the label, so rank 4 shows "4".
            if (item.clubId == ClubDataCenter.clubInfo.id)
            {
                lblMyClubRank.text = item.rank.ToString();
                break;
            }
        }
    }
    private void ShowAwardPanelInfo()
    {
        grid.ClearObjList();
        List<ClubDodHeroRankTemplateVO> dataList = new List<ClubDodHeroRankTemplateVO>();
		foreach (ClubDodHeroRankTemplateVO item in ClubDodHeroRankTemplateVODataCenter.instance.array) {
			dataList.Add(item);
		}
		grid.SetInfoList<ClubDodHeroRankTemplateVO> (dataList, prefabAwardItem,false,false);
	}

	public void RefreshRankGrid(List<ClubDiceRankBean> rankMsg)
	{
        grid.ClearObjList();
        grid.SetInfoList<ClubDiceRankBean>(rankMsg, prefabRankItem,false,false);
		grid.SetCallBackFunction (this.gameObject, "OnClubOwnHeadClicked");
	}
	
	public void OnClubOwnHeadClicked(UIDiceClubRankItemCtrl item)
	{
		if (item.rankData.clubId == ClubDataCenter.clubInfo.id) {
			ClubDiceCGMessage.CG_Club_Show_Image(item.rankData.clubId, true);
		}
	}
}
