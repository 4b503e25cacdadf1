/*
 * Fills one club ranking row from the item data, cast to ClubRankInfoBean. Ranks of 3 or less are
 * shown as images from the CommonDefine tables, and higher ranks as a number. The row also shows
 * the club name, level, leader, experience, leader VIP and member count against the capacity of
 * the club's level.
 */
using UnityEngine;

public class UIRankClubItemDetail : UISuperGridItemCtrl 
{
    public ClubRankInfoBean clubRankInfo;
    public UILabel rankLabel;
    public UIImageCtrl rankImage;
    public UIImageCtrl rankIcon;
    public UILabel nameLabel;
    public UILabel clubMenberNum;
    public UILabel levelLabel;
    public UILabel leaderLabel;
    public UILabel expLabel;
    public UIVIPCtrl leaderVip;

    public override void SetInfo( UISuperGridItemInfo data )
    {
        clubRankInfo = data.mDataBase as ClubRankInfoBean;
        // The rank value is used directly as the index into both CommonDefine arrays. The rank
        // icon is set only in this branch.
        if ( clubRankInfo.rank <= 3 )
        {
            rankLabel.gameObject.SetActive( false );
            rankImage.gameObject.SetActive( true ); 
            rankImage.SetImage( CommonDefine.RankingNum[( int )clubRankInfo.rank ] );
            rankIcon.SetImage( CommonDefine.RankingNumIcon[( int )clubRankInfo.rank ] );
        }
        else
        {
            rankLabel.gameObject.SetActive( true );
            rankImage.gameObject.SetActive( false ); 
            rankLabel.text = clubRankInfo.rank.ToString();
        }
        nameLabel.text = clubRankInfo.clubName;
        levelLabel.text = "LV." + clubRankInfo.lv.ToString();
        leaderLabel.text = clubRankInfo.leadName;
        expLabel.text = clubRankInfo.exp.ToString();

        // Capacity comes from the club template for the club's level. The format gets the member
        // count first, then the capacity.
        int clubNum = ClubTemplateVODataCenter.GetTemplateVO( clubRankInfo.lv ).clubNum;
        clubMenberNum.text = string.Format( StormLocalization.Get("rank_club_menber_num"), clubRankInfo.memberNum, clubNum );
        leaderVip.SetVIP( clubRankInfo.leadVip );
    }

}
