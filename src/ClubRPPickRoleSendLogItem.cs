/*
 * Grid row for one red packet sent by another club member. SetInfo reads the row's
 * RoleGiftInfoBean and looks up its fee template by giftId. It then shows the icon, the sender
 * name and the remaining count, and chooses which of the pick, already-picked and expired markers
 * to show. The pick button and a click on the row both send a request built from the club id, the
 * gift key and the template's fee type, so SetInfo must run before either handler.
 */
using UnityEngine;
using StaticData;

public class ClubRPPickRoleSendLogItem : UISuperGridItemCtrl {
 
    public UIImageCtrl imgRPIcon;
    public UIImageCtrl imgRPGrade;
    public UILabel lblSendRoleName;
    public UILabel lblSendNumber;
    public GameObject btnPick;
    public GameObject btnAlreadyPick;
    public GameObject objOutOfDate;

    public RoleGiftInfoBean giftBeanData;
    public ClubFeeTemplateVO clubFeeTempData;
   
    public override void SetInfo(UISuperGridItemInfo data) {
        
        giftBeanData = (RoleGiftInfoBean)data.mDataBase;
        clubFeeTempData = ClubFeeTemplateVODataCenter.GetTemplateVO(giftBeanData.giftId, true);       
        CommonItemInfoBundle itemBundle = MaterialOriginPanel.GetCommonItemInfo(clubFeeTempData.feeRewardType, clubFeeTempData.feeRewardID);
        imgRPIcon.SetImage(itemBundle.iconID);
        imgRPGrade.SetImage(clubFeeTempData.packetPic);
        lblSendRoleName.text = giftBeanData.giftRoleName;
        // Shows remaining over total: feeNum 10 and useNum 3 give 7/10, coloured as sufficient
        // while useNum is below feeNum.
        lblSendNumber.text = string.Format("{0}/{1}", clubFeeTempData.feeNum - giftBeanData.useNum, clubFeeTempData.feeNum);
        lblSendNumber.color = giftBeanData.useNum < clubFeeTempData.feeNum ? CommonDefine.sufficientColor : CommonDefine.insufficientColor;     
        // Pick is offered only when isGet is 0, some packets are left and giftState is 0. With
        // isGet 0 and giftState 1 the expired marker shows instead.
        btnPick.SetActive(giftBeanData.isGet == 0 && giftBeanData.useNum != clubFeeTempData.feeNum && giftBeanData.giftState == 0);
        btnAlreadyPick.SetActive(giftBeanData.isGet == 1);
        objOutOfDate.SetActive(giftBeanData.isGet == 0 && giftBeanData.giftState == 1);

    }

    public void OnBtnPickClicked() {
        ClubGiftCGMessage.CG_GetClubGift(RoleDataCenter.roleInfoData.roleInfoBean.clubId, giftBeanData.giftKey, clubFeeTempData.feeType);
    }

	public override void OnClick ()
	{
		 
		ClubGiftCGMessage.CG_Show_GiftRewardInfo(RoleDataCenter.roleInfoData.roleInfoBean.clubId, giftBeanData.giftKey, clubFeeTempData.feeType);
	}



}
