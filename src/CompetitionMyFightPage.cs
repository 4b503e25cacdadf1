/*
 * Shows the player's current competition record: a rounds-and-wins summary, the score, and a grid
 * of battle rows built from fightBattleInfoItem. SetData subscribes SetBattleInfo to battle data
 * and AskServerForDataByStatus to status changes. Every status change therefore asks the server
 * for the player's schedule, and its reply redraws the page; OnClose removes both subscriptions.
 */
using UnityEngine;

public class CompetitionMyFightPage : MonoBehaviour {
    //战绩统计
    public UILabel battleResultLabel;
    //当前积分
    public UILabel battleScore;
    //战斗信息
    public UISuperGrid fightInfoList;
    //战斗信息Item
    public GameObject fightBattleInfoItem;
    //阵容调整
    public GameObject formationbtnObj;

    public GameObject bg;

    public void AskServerForDataByStatus(params object[] param)
    {
        ContestCGMessage.CG_Get_SelfScheduleInfo();
    }

    public void OnClose()
    {
        DynamicDataCenter.RemoveCallBack(EmDataType.Competition_MyBattleData, SetBattleInfo);
        DynamicDataCenter.RemoveCallBack(EmDataType.Competition_Status, AskServerForDataByStatus);
    }
    public void SetData()
    {
        DynamicDataCenter.RequestData(EmDataType.Competition_MyBattleData, SetBattleInfo, true);
        DynamicDataCenter.RequestData(EmDataType.Competition_Status, AskServerForDataByStatus, true);
        gameObject.SetActive(true);
        bg.SetActive(true);
    }

    public void SetBattleInfo(params object[] param)
    {
        // Total rounds are wins plus losses; 5 wins and 2 losses read as 7 rounds with 5 won.
        battleResultLabel.text = string.Format( StormLocalization.Get("Competition_XRoundYwin"), CompetitionDataCenter.myCurBattleInfo.wincount + CompetitionDataCenter.myCurBattleInfo.failcount, CompetitionDataCenter.myCurBattleInfo.wincount);
        battleScore.text = CompetitionDataCenter.myCurBattleInfo.integral.ToString();
        CompetitionDataCenter.myCurBattleInfo.battleInfoList.Reverse();

        fightInfoList.SetInfoList<ContestBattleInfo>(CompetitionDataCenter.myCurBattleInfo.battleInfoList, fightBattleInfoItem);
    }
    //阵容调整的按钮
    public void OnFormationBtnClick()
    {
        // The lineup can change only during an adjustment phase and only for a player not yet
        // knocked out; any other case shows a tip instead.
        if (CompetitionDataCenter.Status == EmCompetitionStatus.CONTEST_STATUS_AUDITION_ADJUSTMENT || CompetitionDataCenter.Status == EmCompetitionStatus.CONTEST_STATUS_ELIMINATE_ADJUSTMENT)
        {
            if (CompetitionDataCenter.myCurBattleInfo.isout == 1)
            {
                UIPopTipsManager.PopText(StormLocalization.Get("Competition_youOut"));
            }
            else
            {
                UIPanelManagerMainCity.GetInstance().OpenPanel("CompetitionHeroUpPanel");
            }
        }
        else
        {
            UIPopTipsManager.PopText(StormLocalization.Get("Competition_onlyAdjustStateCanChange"));
        }
    }
}
