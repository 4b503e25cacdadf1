/*
 * Shows the per-member dice ranking: on open, if a list is passed as the first argument, the grid
 * is cleared and refilled with one row per entry.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIClubShakeCubeNumRankPage : UIPanelCtrlBase
{	
	public UISuperGrid gridRank;
	public GameObject prefabRankItem;
	
	protected override void _OnOpen(params object[] obj)
	{
		if(obj!=null && obj.Length>0)
		{
			RefreshRankGrid((List<ClubDiceRoleBean>)obj[0]);
		}
    }

	public void RefreshRankGrid(List<ClubDiceRoleBean> rankMsg)
	{
        gridRank.ClearObjList();
        gridRank.SetInfoList<ClubDiceRoleBean>(rankMsg, prefabRankItem,false,false);
	}
}
