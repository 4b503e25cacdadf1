/*
 * Fills one row of the reward table: a rank bracket from rankUp and rankDown, and up to three
 * reward items sent to an AwardGridCtrl. If the item data is not a WarhighestRewardTemplateVO, the
 * row is left unchanged.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIWarHighestRewardItemDetail : UISuperGridItemCtrl
{
    public WarhighestRewardTemplateVO rewardInfo;
    public UILabel rankLabel;
    public UIImageCtrl rankImage;
    public UIImageCtrl rankIcon;
    public AwardGridCtrl awardGrid;

    public override void SetInfo(UISuperGridItemInfo data)
    {
        this.rewardInfo = data.mDataBase as WarhighestRewardTemplateVO;
        if (this.rewardInfo != null)
        {
            this.SetRank(this.rewardInfo.rankUp, this.rewardInfo.rankDown);
            this.SetContent();
        }
    }

    public void SetRank(int rankUp, int rankDown)
    {
        // Only a single-rank bracket in the top three uses medal images, e.g. 2 to 2 shows
        // RankingNum[2]. Brackets such as 1 to 3 or 4 to 10 show text like "4~10".
        if ((rankUp <= 3) && (rankUp == rankDown))
        {
            this.rankLabel.gameObject.SetActive(false);
            this.rankImage.gameObject.SetActive(true);
            this.rankImage.SetImage(CommonDefine.RankingNum[rankUp]);
            this.rankIcon.SetImage(CommonDefine.RankingNumIcon[rankUp]);
        }
        else
        {
            this.rankLabel.gameObject.SetActive(true);
            this.rankImage.gameObject.SetActive(false);
            this.rankLabel.text = string.Format("{0}~{1}", rankUp, rankDown);
        }
    }

    public void SetContent()
    {
        // Each of the three reward slots is added only when its amount is nonzero, kept in slot
        // order; if all three amounts are zero, an empty list is passed to ShowAwards.
        List<RewardData> rewardDataList = new List<RewardData>();
        RewardData item = null;
        if (this.rewardInfo.itemRewardAmount1 != 0)
        {
            item = new RewardData();
            item.rewardId = this.rewardInfo.itemRewardID1;
            item.rewardKind = this.rewardInfo.itemRewardType1;
            item.rewardCount = this.rewardInfo.itemRewardAmount1;
            rewardDataList.Add(item);
        }
        if (this.rewardInfo.itemRewardAmount2 != 0)
        {
            item = new RewardData();
            item.rewardId = this.rewardInfo.itemRewardID2;
            item.rewardKind = this.rewardInfo.itemRewardType2;
            item.rewardCount = this.rewardInfo.itemRewardAmount2;
            rewardDataList.Add(item);
        }
        if (this.rewardInfo.itemRewardAmount3 != 0)
        {
            item = new RewardData();
            item.rewardId = this.rewardInfo.itemRewardID3;
            item.rewardKind = this.rewardInfo.itemRewardType3;
            item.rewardCount = this.rewardInfo.itemRewardAmount3;
            rewardDataList.Add(item);
        }
        this.awardGrid.ShowAwards(rewardDataList);
    }
}
