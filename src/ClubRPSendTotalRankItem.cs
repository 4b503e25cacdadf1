/// <summary>
/// Grid row showing what one role received from a club gift. SetInfo casts the row data to
/// ClubGiftRewardBean and shows the head icon, name, VIP and level text, and the icon and count of
/// the item received.
/// </summary>
public class ClubRPSendTotalRankItem : UISuperGridItemCtrl {

    public UIImageCtrl imgRankIcon;
    public UIImageCtrl imgroleHeadIcon;
    public UILabel lblRoleName;
    public UILabel lblRoleVIPLevel;
    public UILabel lblRoleLevel;
    public UIImageCtrl imgPickItemIcon;
    public UILabel lblPickItemNum;

    private ClubGiftRewardBean clubGiftRewardBean;
	public override void SetInfo (UISuperGridItemInfo data){
        clubGiftRewardBean = (ClubGiftRewardBean)data.mDataBase;
        imgroleHeadIcon.SetImage(clubGiftRewardBean.headIcon);
        lblRoleName.text = clubGiftRewardBean.roleName;
        // VIP and level are prefixed text, so vipLv 5 gives V5 and lv 30 gives Lv.30.
        lblRoleVIPLevel.text = string.Format("V{0}", clubGiftRewardBean.vipLv);
        lblRoleLevel.text = string.Format("Lv.{0}", clubGiftRewardBean.lv);
        // The item's type and id are resolved through MaterialOriginPanel only to get the icon id
        // shown beside the count.
        CommonItemInfoBundle itemBundle = MaterialOriginPanel.GetCommonItemInfo(clubGiftRewardBean.itemType, clubGiftRewardBean.itemId);
        imgPickItemIcon.SetImage(itemBundle.iconID);
        lblPickItemNum.text = clubGiftRewardBean.itemNum.ToString();
        
	}

}
