/*
 * A grid cell for one infinite-tower ranking row, filled from a ClimbRole. Ranks up to 3 use medal
 * images, while lower ranks show the numeric label group instead. Every row shows the level, the
 * name combined with the club flag, the star count, the head picture and the VIP level. A data
 * object of any other type leaves the cell unchanged.
 */
using UnityEngine;


namespace Stage.InfiniteTower
{
    public class UIClimbRankingItemDetail : UISuperGridItemCtrl
    {
        public ClimbRole climbRankData;
        public UILabel rankLabel;
        public UILabel levellabel;
        public UILabel nameLabel;
        public UILabel starLabel;
        public UIImageCtrl headImage;
        public UIImageCtrl rankImage;
        public UIImageCtrl rankIcon;
        public GameObject rankNumGo;
        public UIVIPCtrl vipCtrl;

        public override void SetInfo(UISuperGridItemInfo data)
        {
            climbRankData = data.mDataBase as ClimbRole;
            if (climbRankData != null)
            {
                if (climbRankData != null)
                {
                    ClimbRole curClimbRank = climbRankData;

                    // For these ranks the image tables are indexed directly by ranking, so rank 2
                    // reads element 2 of RankingNum and of RankingNumIcon.
                    if (curClimbRank.ranking <= 3)
                    {
                        rankNumGo.SetActive(false);
                        rankImage.gameObject.SetActive(true);
                        rankImage.SetImage(CommonDefine.RankingNum[curClimbRank.ranking]);
                        rankIcon.SetImage(CommonDefine.RankingNumIcon[curClimbRank.ranking]);
                    }
                    else
                    {
                        rankNumGo.SetActive(true);
                        rankImage.gameObject.SetActive(false);
                    }
                    // The rank text is set on every row, even where its group is hidden for the
                    // top ranks.
                    rankLabel.text = curClimbRank.ranking.ToString();
                    levellabel.text = "LV." + curClimbRank.lv.ToString();
                    nameLabel.text = SystemDataCenter.combineClubAndName(curClimbRank.nickname, curClimbRank.clubFlag);
                    starLabel.text = curClimbRank.star.ToString();
                    headImage.SetImage(curClimbRank.headpic);
                    vipCtrl.SetVIP(curClimbRank.vip);
                }
            }
        }
    }

}
