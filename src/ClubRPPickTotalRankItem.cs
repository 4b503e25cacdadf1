/// <summary>
/// Grid row for one entry of the club red-packet ranking. SetInfo casts the row data to
/// ClubGiftRankBean and, when the cast succeeds, fills rank, level, name, head icon, diamond count
/// and VIP level. Rows whose data is another type are left unchanged.
/// </summary>
public class ClubRPPickTotalRankItem : UISuperGridItemCtrl {

    public UILabel rankLabel;
    public UIImageCtrl rankImage;
    public UIImageCtrl rankIcon;
    public UILabel levellabel;

    public UILabel nameLabel;
    public UIImageCtrl headImage;
    public UIVIPCtrl vipCtrl;
    public UILabel diamondLabel;

    private ClubGiftRankBean clubGiftRankBean;
    public override void SetInfo(UISuperGridItemInfo data) {
        clubGiftRankBean = data.mDataBase as ClubGiftRankBean;
        if (clubGiftRankBean != null) {
            
            // Ranks 3 and below swap the number label for images indexed directly by rank, so rank
            // 2 reads RankingNum[2] and RankingNumIcon[2]. The rank icon is set only in this
            // branch.
            if (clubGiftRankBean.rank <= 3) {
                rankLabel.gameObject.SetActive(false);
                rankImage.gameObject.SetActive(true);
                rankImage.SetImage(CommonDefine.RankingNum[clubGiftRankBean.rank]);
                rankIcon.SetImage(CommonDefine.RankingNumIcon[clubGiftRankBean.rank]);
            } else {
                rankLabel.gameObject.SetActive(true);
                rankImage.gameObject.SetActive(false);
                rankLabel.text = clubGiftRankBean.rank.ToString();
            }


            levellabel.text = "LV." + clubGiftRankBean.roleLv;
            nameLabel.text = clubGiftRankBean.roleName;
            headImage.SetImage(clubGiftRankBean.headIcon);
            diamondLabel.text = clubGiftRankBean.diamondNum.ToString();
            vipCtrl.SetVIP(clubGiftRankBean.roleVipLv);

        }
    }
}
