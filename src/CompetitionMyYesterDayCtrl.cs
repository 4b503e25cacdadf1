/*
 * One row of the player's history list. SetInfo fills the fight pair and round label when the data
 * is a ContestBattleInfo, and the view button requests that battle's report.
 */
using UnityEngine;

public class CompetitionMyYesterDayCtrl : UISuperGridItemCtrl 
{
    public CompetitionFightCouple fightCoupleCtrl;
    //轮次
    public UILabel fightRoundLabel;

    ContestBattleInfo _mdata;
    public override void SetInfo(UISuperGridItemInfo data)
    {
        _mdata = data.mDataBase as ContestBattleInfo;
        if (_mdata != null)
        {
            fightCoupleCtrl.SetData(_mdata);
            fightRoundLabel.text = CompetitionDataCenter.GetFightStateDes(_mdata.stage, _mdata.round);
        }
    }

    public void ClickViewBtn()
    {
        CompetitionDataCenter.isInPvpRecordShow = true;
        PvpCGMessage.CG_PVP_Battle_Report(_mdata.battleinfoid);
    }
}
