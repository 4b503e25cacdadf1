/*
 * Shows the player's previous competition record. OnOpen subscribes SetData to history data, and
 * SetData fills rounds, wins, score and rank, then lists the battles in reverse order. OnClose
 * unsubscribes and clears the stored history.
 */
using UnityEngine;
using System.Collections.Generic;

public class CompetitionMyYesterdayPage : MonoBehaviour {
    public UISuperGrid grid;
    public GameObject yesterDayCtrlPrefab;
    public UILabel battleState;
    public UILabel score;
    public UILabel runkNum;



    public void OnOpen()
    {
        DynamicDataCenter.RequestData(EmDataType.Competition_MyHistory, SetData, true);
    }
    public void OnClose() 
    {
        DynamicDataCenter.RemoveCallBack(EmDataType.Competition_MyHistory, SetData);
        // Clearing the history also changes CompetitionMyBattleItemCtrl, which then shows the out
        // text rather than the lose text for a stage 1 round 8 exit.
        CompetitionDataCenter.myhistroyEliminateInfo = null;
    }

    public void  SetData(params object[] objs)
{
    // The history must be present when this callback fires; it is dereferenced without a null
    // check.
    battleState.text = string.Format(StormLocalization.Get("Competition_XRoundYwin"), CompetitionDataCenter.myhistroyEliminateInfo.wincount+CompetitionDataCenter.myhistroyEliminateInfo.failcount, CompetitionDataCenter.myhistroyEliminateInfo.wincount);
    score.text = CompetitionDataCenter.myhistroyEliminateInfo.integral.ToString();
    runkNum.text =CompetitionDataCenter.myhistroyEliminateInfo.integralrank.ToString();
    // Copies into a new list so reversing for display leaves the stored history order unchanged.
    List<ContestBattleInfo> temp = new List<ContestBattleInfo>();
    foreach(ContestBattleInfo info in CompetitionDataCenter.myhistroyEliminateInfo.histroyEliminateInfoList)
    {
        temp.Add(info);
    }
    temp.Reverse();
    grid.SetInfoList(temp, yesterDayCtrlPrefab);
}

    private void OnPrebtnClick()
    {
    }
}
