/*
 * Fills one row of a club reward table from a clubBossRankRewardTemplate. The row is headed by its
 * rank range, and up to five item slots are turned into a list for the award grid. SetInfo stores
 * rewardInfo before calling SetContent, and SetContent reads that field, so it relies on a
 * template having been assigned first.
 */
using System.Collections.Generic;
public class ClubBossClubRewardItem : UISuperGridItemCtrl
{
    public clubBossRankRewardTemplate rewardInfo;
    public UILabel rankLabel;
    public UIImageCtrl rankImage;
    public UIImageCtrl rankIcon;
    public AwardGridCtrl awardGrid;
    public override void SetInfo(UISuperGridItemInfo data)
    {
        rewardInfo = data.mDataBase as clubBossRankRewardTemplate;
        if (rewardInfo != null)
        {
            SetRank(rewardInfo.topLimit, rewardInfo.lowerLimit);
            SetContent();
        }
    }

    public void SetRank(int rankUp, int rankDown)
    {
        // The medal image is used only for a single rank in the top three, such as limits 2 and 2.
        // Any range, even 1 to 3, is printed as text, so limits 4 and 10 read "4~10".
        if (rankUp <= 3 && rankUp == rankDown)
        {
            rankLabel.gameObject.SetActive(false);
            rankImage.gameObject.SetActive(true);
            rankImage.SetImage(CommonDefine.RankingNum[rankUp]);
            rankIcon.SetImage(CommonDefine.RankingNumIcon[rankUp]);
        }
        else
        {
            rankLabel.gameObject.SetActive(true);
            rankImage.gameObject.SetActive(false);
            rankLabel.text = string.Format("{0}~{1}", rankUp, rankDown);
        }
    }

    public void SetContent()
    {
        // Each of the five slots is added only when its count is not zero, and slot order is kept.
        // For example, counts 0, 5, 0, 2, 0 produce two rewards, from slots 2 and 4.
        List<RewardData> dataList = new List<RewardData>();
        RewardData reward = null;
        if (rewardInfo.itemNum1 != 0)
        {
            // A new RewardData is created for each slot, so every list entry is a separate object
            // even though the same variable is reused.
            reward = new RewardData();
            reward.rewardId = rewardInfo.itemID1;
            reward.rewardKind = rewardInfo.itemType1;
            reward.rewardCount = rewardInfo.itemNum1;
            dataList.Add(reward);
        }
        if (rewardInfo.itemNum2 != 0)
        {
            reward = new RewardData();
            reward.rewardId = rewardInfo.itemID2;
            reward.rewardKind = rewardInfo.itemType2;
            reward.rewardCount = rewardInfo.itemNum2;
            dataList.Add(reward);
        }
        if (rewardInfo.itemNum3 != 0)
        {
            reward = new RewardData();
            reward.rewardId = rewardInfo.itemID3;
            reward.rewardKind = rewardInfo.itemType3;
            reward.rewardCount = rewardInfo.itemNum3;
            dataList.Add(reward);
        }
        if (rewardInfo.itemNum4 != 0)
        {
            reward = new RewardData();
            reward.rewardId = rewardInfo.itemID4;
            reward.rewardKind = rewardInfo.itemType4;
            reward.rewardCount = rewardInfo.itemNum4;
            dataList.Add(reward);
        }
        if (rewardInfo.itemNum5 != 0)
        {
            reward = new RewardData();
            reward.rewardId = rewardInfo.itemID5;
            reward.rewardKind = rewardInfo.itemType5;
            reward.rewardCount = rewardInfo.itemNum5;
            dataList.Add(reward);
        }

        // The list is built fresh on each call, so a template whose counts are all zero passes an
        // empty list.
        awardGrid.ShowAwards(dataList);
    }
}
