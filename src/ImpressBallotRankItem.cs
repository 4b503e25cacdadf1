/*
 * Fills one row of the ballot rank grid from a BallotRankBeanItemData, taking the rank title from
 * the LuckDrawTemplateVO for its rankRewardID.
 */
using System.Collections.Generic;
using UnityEngine;

public class ImpressBallotRankItem : UISuperGridItemCtrl
{
    public UILabel rankLabel;
    public UILabel lblRoleName;
    public UILabel lblBallotCode;
    public List<GameObject> RankingBG;
    [HideInInspector]
    public BallotRankBeanItemData rankData;

    public override void SetInfo(UISuperGridItemInfo data)
    {
        rankData = (BallotRankBeanItemData)data.mDataBase;
        LuckDrawTemplateVO vo = LuckDrawTemplateVODataCenter.GetTemplateVO(rankData.rankRewardID);
        // A missing template logs an error and returns before any label is written, leaving the
        // row's labels unchanged.
        if (vo == null)
        {
            Debug.LogError("抽签抽出名次 " + rankData.rankRewardID + " 表中不存在");
            return;
        }
        lblRoleName.text = rankData.data.name; 
        lblBallotCode.text = rankData.data.BallotCode.ToString(); 
        rankLabel.text = StormLocalization.Get(vo.awardGradeTypeID);
        foreach (var rank in RankingBG)
        {
            rank.SetActive(false);
        }
        // IDs 1 to 4 map to backgrounds 0 to 3; for example, rankRewardID 2 activates
        // RankingBG[1]. Higher IDs show no background.
        if (rankData.rankRewardID - 1 <= 3)
        {
            RankingBG[rankData.rankRewardID - 1].SetActive(true);
        }
    }
}
