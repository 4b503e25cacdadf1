/*
 * Fills one row of the club member image ranking from a ClubDiceRoleBean, laid out like the club
 * rank row: a sprite for ranks 1 to 3, the number above that, and the highlight color for the
 * current player's role key. It also sets the VIP badge and places it to the right of the name.
 */
using UnityEngine;

public class UIDicePlayerOwnHeadItemCtrl : UISuperGridItemCtrl
{
    [HideInInspector]
    public ClubDiceRoleBean rankData;

    public UISprite spriteRankIcon;
    public UILabel lblRank;
    public UILabel lblName;
    public UIVIPCtrl vipCtrl;
    public UILabel lblImgCount;

    public static string[] imageRankIcon = new string[] { string.Empty, "paihang_NO1_head", "paihang_NO2_head", "paihang_NO3_head", string.Empty };

    public static string[] RankLabelColor = new string[] { "[ffffff]", "[ffb32f]" };

    public override void SetInfo(UISuperGridItemInfo data)
    {
        rankData = data.mDataBase as ClubDiceRoleBean;
        if (rankData == null || rankData == null)
        {
            return;
        }
        string labelColor = RankLabelColor[0];
        if (rankData.roleKey == RoleDataCenter.roleInfoData.roleInfoBean.roleKey)
            labelColor = RankLabelColor[1];
        if (rankData.rank > 3)
        {
            lblRank.gameObject.SetActive(true);
            spriteRankIcon.gameObject.SetActive(false);

        }
        else
        {
            lblRank.gameObject.SetActive(false);
            spriteRankIcon.gameObject.SetActive(true);
            spriteRankIcon.spriteName = imageRankIcon[rankData.rank];
        }
        lblRank.text = rankData.rank.ToString();
        lblName.text = string.Format("{0}{1}[-]", labelColor, MUtils.TruncateString(rankData.roleName, 11, "..."));
        lblImgCount.text = rankData.roleImageCount.ToString();

        vipCtrl.SetVIP(rankData.roleVip);
        var pos = lblName.transform.localPosition;
        // Puts the VIP badge after the name's width plus a 34-unit gap (7 + 27) and 3 units lower,
        // e.g. a name 100 wide at x 0 puts the badge at x 134.
        pos.x += lblName.localSize.x + 7 + 27;
        pos.y -= 3f;
        vipCtrl.transform.localPosition = pos;
    }
}
