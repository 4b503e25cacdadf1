/*
 * Fills one row of the betting grid from a role record: rank from the row's grid position, plus
 * level, name, power, head, VIP, odds and the two bet prices. It then shows either the amount
 * already bet on this role or the bet buttons. The two click handlers send a bet of type 1 or 2,
 * but only while no bet has been placed.
 */
using System;
using UnityEngine;

public class CompetitionBetItemCtrl : UISuperGridItemCtrl
{
    /// <summary>
    /// Prices of the two bet types, indexed by type minus one.
    /// </summary>
    int[] betCostList = new int[2];

    /// <summary>
    /// Values match the type numbers the click handlers send and the BettingType index read in
    /// SetInfo.
    /// </summary>
    public enum BetType : int
    {
        COMMON_BET = 1,
        ADVANCE_BET = 2
    }

    public ContestRoleInfo competitionBetData;
    public UILabel rankLabel;
    public UIImageCtrl rankImage;
    public UIImageCtrl rankIcon;
    public UILabel levellabel;
    public UILabel nameLabel;
    public UILabel fightLabel;
    public UIImageCtrl headImage;
    public UIVIPCtrl vipCtrl;

    public UILabel betOdds;
    public UILabel alreadyBetCost;
    public UILabel notBetCommonCost;
    public UILabel notBetAdvanceCost;
    public GameObject notBetGroup;
    public GameObject alreadyBetGroup;
    public GameObject whiteGroup;
    public GameObject grayGroup;

    public override void SetInfo(UISuperGridItemInfo data)
    {
        competitionBetData = data.mDataBase as ContestRoleInfo;

        if (competitionBetData != null)
        {
            // nDataIndex is zero-based, so the first row gets rank 1.
            SetRank(nDataIndex + 1);

            fightLabel.text = competitionBetData.battlevalue.ToString();
            levellabel.text = "LV." + competitionBetData.roleLevel;
            nameLabel.text = competitionBetData.roleName;
            headImage.SetImage(competitionBetData.image);
            vipCtrl.SetVIP((int)competitionBetData.roleVip);
            // Odds are stored in hundredths: 150 becomes "1.50".
            betOdds.text = Convert.ToDouble((float)competitionBetData.odds / 100).ToString("0.00");

            // Both prices come from constants template 1.
            betCostList[0] = CompetitionConstantsTemplateVODataCenter.GetTemplateVO(1, true).ordinaryBettingGold;
            betCostList[1] = CompetitionConstantsTemplateVODataCenter.GetTemplateVO(1, true).seniorBettingGold;
            notBetCommonCost.text = betCostList[0].ToString();
            notBetAdvanceCost.text = betCostList[1].ToString();

            if (CompetitionDataCenter.BettingRoleUID == competitionBetData.roleKey)
            {
                alreadyBetGroup.SetActive(true);
                notBetGroup.SetActive(false);
                // BettingType 1 or 2 picks the ordinary or senior price; for example, type 2 reads
                // index 1.
                alreadyBetCost.text = ((int)betCostList[CompetitionDataCenter.BettingType - 1]).ToString();
            }
            else
            {
                alreadyBetGroup.SetActive(false);
                // Bet buttons appear only while no bet exists; after a bet on another role, both
                // groups stay hidden.
                notBetGroup.SetActive(CompetitionDataCenter.BettingRoleUID == 0);
            }
        }

        // Row color depends only on status, white during signup and gray otherwise, and is set
        // even when the row data is null.
        if (CompetitionDataCenter.Status == EmCompetitionStatus.CONTEST_STATUS_SIGNUP)
        {
            whiteGroup.SetActive(true);
            grayGroup.SetActive(false);
        }
        else
        {
            whiteGroup.SetActive(false);
            grayGroup.SetActive(true);
        }
    }

    public void SetRank(int rank)
    {
        // Ranks 1 to 3 use images taken from the ranking tables at index rank; other ranks show
        // the number as text.
        if (rank <= 3)
        {
            rankLabel.gameObject.SetActive(false);
            rankImage.gameObject.SetActive(true);
            rankImage.SetImage(CommonDefine.RankingNum[rank]);
            rankIcon.SetImage(CommonDefine.RankingNumIcon[rank]);
        }
        else
        {
            rankLabel.gameObject.SetActive(true);
            rankImage.gameObject.SetActive(false);
            rankLabel.text = rank.ToString();
        }
    }

    public void ClickCommonBet()
    {
        // A bet is sent only when none exists yet, with the role key cast to int for the message.
        if (CompetitionDataCenter.BettingRoleUID == 0)
        {
            ContestCGMessage.CG_Contest_Betting((int)competitionBetData.roleKey, 1, true);
        }
    }

    public void ClickAdvanceBet()
    {
        if (CompetitionDataCenter.BettingRoleUID == 0)
        {
            ContestCGMessage.CG_Contest_Betting((int)competitionBetData.roleKey, 2, true);
        }
    }
}
