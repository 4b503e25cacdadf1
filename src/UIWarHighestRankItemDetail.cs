/*
 * Fills one row of the ranking list from a WarhighestRankBean in the grid item's data; if the data
 * is of another type, the row keeps its earlier content. SetRank switches between medal images for
 * the top ranks and a plain number for the rest.
 */
using UnityEngine;

public class UIWarHighestRankItemDetail : UISuperGridItemCtrl
{
    public WarhighestRankBean rankInfo;
    public UILabel rankLabel;
    public UIImageCtrl rankImage;
    public UIImageCtrl rankIcon;
    public UILabel levellabel;
    public UILabel nameLabel;
    public UILabel JiFenLabel;
    public UIImageCtrl headImage;
    public UIVIPCtrl vipCtrl;

    public override void SetInfo(UISuperGridItemInfo data)
    {
        this.rankInfo = data.mDataBase as WarhighestRankBean;
        if (this.rankInfo != null && this.rankInfo != null)
        {
            this.SetRank(this.rankInfo.rank);
            this.levellabel.text = "LV." + this.rankInfo.roleLevel;
            this.nameLabel.text = SystemDataCenter.combineClubAndName(this.rankInfo.roleName, this.rankInfo.clubFlag);
            this.JiFenLabel.text = this.rankInfo.score.ToString();
            this.headImage.SetImage(this.rankInfo.image);
            this.vipCtrl.SetVIP(this.rankInfo.roleVip);
        }
    }

    public void SetRank(int rank)
    {
        // Ranks up to 3 index RankingNum and RankingNumIcon directly by rank, e.g. rank 2 reads
        // RankingNum[2]. Higher ranks show text and hide the rank image, leaving rankIcon
        // unchanged.
        if (rank <= 3)
        {
            this.rankLabel.gameObject.SetActive(false);
            this.rankImage.gameObject.SetActive(true);
            this.rankImage.SetImage(CommonDefine.RankingNum[rank]);
            this.rankIcon.SetImage(CommonDefine.RankingNumIcon[rank]);
        }
        else
        {
            this.rankLabel.gameObject.SetActive(true);
            this.rankImage.gameObject.SetActive(false);
            this.rankLabel.text = rank.ToString();
        }
    }
}
