/*
 * Base grid row for ranking boards: SetInfo reads a RankData wrapper from the grid item and fills
 * rank, level, name, power, head and VIP, while SetRank switches between medal images and a plain
 * number. Subclasses either extend SetInfo or replace it with their own data type while reusing
 * SetRank and these labels.
 */
using UnityEngine;

public class UIRankItemDetail : UISuperGridItemCtrl
{
    public RankData rankData;
    public UILabel rankLabel;   //如果排名>3，则显示这个
    public UIImageCtrl rankImage;   //如果排名<=3，则显示这个
    public UIImageCtrl rankIcon;
    public UILabel levellabel;
    public UILabel nameLabel;
    public UILabel fightLabel;
    public UIImageCtrl headImage;
    public UIVIPCtrl vipCtrl;
    public UILabel lblScore;
    public UILabel lblTimes;

    public override void SetInfo(UISuperGridItemInfo data)
    {
        rankData = data.mDataBase as RankData;
        if (rankData != null && rankData.rankInfo != null)
        {
            RankInfo info = rankData.rankInfo;
            SetRank(info.rank);

            levellabel.text = "LV." + info.lv;
            nameLabel.text = SystemDataCenter.combineClubAndName(info.name, info.clubFlag);
            // Rows whose prefab has both score and times labels show power in the times label and
            // stars in the score label; other rows put power in fightLabel.
            if (lblScore != null && lblTimes != null)
            {
                lblTimes.text = info.fightPower.ToString();
                lblScore.text = info.star.ToString();
            }
            else
            {
                fightLabel.text = info.fightPower.ToString();
            }
            headImage.SetImage(rankData.rankInfo.image);
            vipCtrl.SetVIP(info.vip);
        }
    }

    public void SetRank(int rank)
    {
        if (rank <= 3)  //前三显示奖章
        {
            this.rankLabel.gameObject.SetActive(false);
            this.rankImage.gameObject.SetActive(true);
            // The rank indexes both tables directly, so rank 2 shows RankingNum[2] and
            // RankingNumIcon[2].
            rankImage.SetImage(CommonDefine.RankingNum[rank]);
            rankIcon.SetImage(CommonDefine.RankingNumIcon[rank]);
        }
        else //其他名次
        {
            this.rankLabel.gameObject.SetActive(true);
            this.rankImage.gameObject.SetActive(false);
            rankLabel.text = rank.ToString();
        }
    }
}

/// <summary>
/// Wraps a RankInfo so it can travel as a grid item's data object.
/// </summary>
public class RankData
{
    public RankInfo rankInfo;
}
