/*
 * BossAwardData wraps one world-boss reward template row as grid item data. WorldBossAwardItemCtrl
 * is the grid cell that displays such a row. SetInfo writes the rank range text and picks the rank
 * badge through the Rank setter. It also gathers the row's filled item slots into reward entries
 * for the award grid.
 */
using UnityEngine;

/// <summary>
/// 奖励数据类
/// </summary>
public class BossAwardData
{
    public WorldBossRewardTemplateVO rewardInfo;
}

public class WorldBossAwardItemCtrl : UISuperGridItemCtrl
{
    public BossAwardData awardData;
    public UILabel lblRank;
    public AwardGridCtrl awardGrid;
    public GameObject awardPrefab;
    public GameObject rankOneImg;                   // 头衔:冠军
    public GameObject rankTwoImg;                   // 头衔:亚军
    public GameObject rankThreeImg;                 // 头衔:季军

    /// <summary>
    /// Backing field for Rank; set it through the property so the badges stay in step.
    /// </summary>
    private EmRank rank;

    /// <summary>
    /// After setting, exactly one of the three badges or the rank label is active. EmRank.one, two
    /// and three show their badge, and any other value shows the text label instead.
    /// </summary>
    private EmRank Rank
    {
        get { return rank; }
        set
        {
            rank = value;
            switch (rank)
            {
                case EmRank.one:
                    rankOneImg.SetActive(true);
                    rankTwoImg.SetActive(false);
                    rankThreeImg.SetActive(false);
                    lblRank.gameObject.SetActive(false);
                    break;
                case EmRank.two:
                    rankOneImg.SetActive(false);
                    rankTwoImg.SetActive(true);
                    rankThreeImg.SetActive(false);
                    lblRank.gameObject.SetActive(false);
                    break;
                case EmRank.three:
                    rankOneImg.SetActive(false);
                    rankTwoImg.SetActive(false);
                    rankThreeImg.SetActive(true);
                    lblRank.gameObject.SetActive(false);
                    break;
                default:
                    rankOneImg.SetActive(false);
                    rankTwoImg.SetActive(false);
                    rankThreeImg.SetActive(false);
                    lblRank.gameObject.SetActive(true);
                    break;
            }
        }
    }

    public override void SetInfo(UISuperGridItemInfo data)
    {
        awardData = data.mDataBase as BossAwardData;
        // Data of another type leaves the cell showing its previous content.
        if (awardData != null)
        {

            WorldBossRewardTemplateVO rewardInfo = awardData.rewardInfo;
            // Equal limits mean a single-rank row, such as 5 and 5, shown with the one-number
            // text. Otherwise the range text gets topLimit first and lowerLimit second.
            if (rewardInfo.lowerLimit == rewardInfo.topLimit)
            {
                lblRank.text = string.Format(StormLocalization.Get("CommonLabel_RankX"), rewardInfo.lowerLimit.ToString());
            }
            else
            {
                lblRank.text = string.Format(StormLocalization.Get("CommonLabel_RankX_Y"), rewardInfo.topLimit.ToString(), rewardInfo.lowerLimit.ToString());
            }
			// The badge follows the row's ID cast to EmRank, not its rank limits.
			Rank = (EmRank) rewardInfo.ID;
            System.Collections.Generic.List<RewardData> list = new System.Collections.Generic.List<RewardData>();
            RewardData data1 = null;
            // Each of the five slots counts only when its item type is nonzero. The list keeps
            // slot order without the gaps, so types 1, 0, 2, 0, 0 give two entries.
            if (rewardInfo.itemType1 != 0)
            {
                data1 = new RewardData();
                data1.rewardKind = rewardInfo.itemType1;
                data1.rewardId = rewardInfo.itemID1;
                data1.rewardCount = rewardInfo.itemNum1;
                list.Add(data1);
            }
            if (rewardInfo.itemType2 != 0)
            {
                data1 = new RewardData();
                data1.rewardKind = rewardInfo.itemType2;
                data1.rewardId = rewardInfo.itemID2;
                data1.rewardCount = rewardInfo.itemNum2;
                list.Add(data1);
            }
            if (rewardInfo.itemType3 != 0)
            {
                data1 = new RewardData();
                data1.rewardKind = rewardInfo.itemType3;
                data1.rewardId = rewardInfo.itemID3;
                data1.rewardCount = rewardInfo.itemNum3;
                list.Add(data1);
            }
            if (rewardInfo.itemType4 != 0)
            {
                data1 = new RewardData();
                data1.rewardKind = rewardInfo.itemType4;
                data1.rewardId = rewardInfo.itemID4;
                data1.rewardCount = rewardInfo.itemNum4;
                list.Add(data1);
            }
            if (rewardInfo.itemType5 != 0)
            {
                data1 = new RewardData();
                data1.rewardKind = rewardInfo.itemType5;
                data1.rewardId = rewardInfo.itemID5;
                data1.rewardCount = rewardInfo.itemNum5;
                list.Add(data1);
            }

            awardGrid.ShowAwards(list);
        }
    }
}
