/*
 * Betting panel. On open it asks for the signup role list and registers two data callbacks. The
 * role-list callback rebuilds the grid of bet rows, and a successful bet asks for the list again
 * so the rows redraw with the new bet state. Closing removes both callbacks.
 */
using System.Collections.Generic;
using UnityEngine;

public class CompetitionBetPanel : UIPanelCtrlBase
{
	//-----------------------------------------------------------
	// Member Var
	//-----------------------------------------------------------
    public UISuperGrid competitionBetGrid;
    public GameObject competitionBetPrefab;
    private List<ContestRoleInfo> betRoleInfoList = new List<ContestRoleInfo>();	
	
	//-----------------------------------------------------------
	// Function
	//-----------------------------------------------------------

    protected override void _OnOpen(params object[] obj)
    {
        base._OnOpen(obj);

        ContestCGMessage.CG_Get_SignupRoleList(true);

        DynamicDataCenter.RequestData(EmDataType.Competition_BetRoleInfo, ShowBetRoleInfo, true);
        DynamicDataCenter.RequestData(EmDataType.Competition_BetStatus, ShowBetResult, true);
    }

    protected override void _OnClose()
    {
        base._OnClose();

        DynamicDataCenter.RemoveCallBack(EmDataType.Competition_BetRoleInfo, ShowBetRoleInfo);
        DynamicDataCenter.RemoveCallBack(EmDataType.Competition_BetStatus, ShowBetResult);
    }

    private void ShowBetRoleInfo(params object[] obj)
    {
        // Keeps the data center's list and rebuilds the grid from it.
        betRoleInfoList = CompetitionDataCenter.BetRoleInfoList;

        RefreshData(betRoleInfoList, competitionBetPrefab, "OnCompetitionPowerItemClick");

    }

    private void ShowBetResult(params object[] obj)
    {
        // Only a successful bet triggers the list refresh and the success tip.
        if (CompetitionDataCenter.BetRoleSuccess)
        {
            ContestCGMessage.CG_Get_SignupRoleList(true);

            UIPopTipsManager.PopText(StormLocalization.Get("Competition_Bet_Success"), true);
        }
    }

    private void RefreshData(List<ContestRoleInfo> tempBetRoleInfoList, GameObject tempPrefab, string funName)
    {
        // Old rows are cleared before filling, and the click handler is then attached by name on
        // this object.
        competitionBetGrid.ClearObjList();
        competitionBetGrid.SetInfoList<ContestRoleInfo>(tempBetRoleInfoList, competitionBetPrefab, false);
        competitionBetGrid.SetCallBackFunction(this.gameObject, funName);
    }

    public void OnCompetitionPowerItemClick(CompetitionBetItemCtrl competitionBetItemCtrl)
    {
    }
}
