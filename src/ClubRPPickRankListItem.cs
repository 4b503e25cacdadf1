/*
 * One row of the pick ranking, where rank is the row's zero-based nDataIndex plus one. The top
 * three show rank images and the rest show the number as text, followed by the role's head, name,
 * VIP, level and the picked item's icon and count.
 */
using UnityEngine;

public class ClubRPPickRankListItem : UISuperGridItemCtrl
{
    public UILabel rankLabel;
    public UIImageCtrl rankImage;

    public UIImageCtrl rankIcon;
    public UIImageCtrl imgroleHeadIcon;
    public UILabel lblRoleName;
    public UILabel lblRoleVIPLevel;
    public UILabel lblRoleLevel;
    public UIImageCtrl imgPickItemIcon;
    public UILabel lblPickItemNum;


    private ClubGiftRewardBean clubGiftRewardBean;
    public override void SetInfo(UISuperGridItemInfo data)
    {
        clubGiftRewardBean = (ClubGiftRewardBean)data.mDataBase;

        // nDataIndex 0 to 2 gives ranks 1 to 3, which index RankingNum and RankingNumIcon
        // directly; index 3 shows "4" as text and leaves rankIcon unchanged.
        if (nDataIndex + 1 <= 3)
        {
            rankLabel.gameObject.SetActive(false);
            rankImage.gameObject.SetActive(true);
            rankImage.SetImage(CommonDefine.RankingNum[nDataIndex + 1]);
            rankIcon.SetImage(CommonDefine.RankingNumIcon[nDataIndex + 1]);
        }
        else
        {
            rankLabel.gameObject.SetActive(true);
            rankImage.gameObject.SetActive(false);
            rankLabel.text = (nDataIndex + 1).ToString();
        }

        imgroleHeadIcon.SetImage(clubGiftRewardBean.headIcon);

        lblRoleName.text = clubGiftRewardBean.roleName;

        lblRoleVIPLevel.text = string.Format("V{0}", clubGiftRewardBean.vipLv);
        lblRoleLevel.text = string.Format("Lv.{0}", clubGiftRewardBean.lv);

        CommonItemInfoBundle itemInfoBundle = MaterialOriginPanel.GetCommonItemInfo(clubGiftRewardBean.itemType, clubGiftRewardBean.itemId, false);
        imgPickItemIcon.SetImage(itemInfoBundle.iconID);
        lblPickItemNum.text = clubGiftRewardBean.itemNum.ToString();

    }
}
