/*
 * Grid row for one red-packet template that can be sent. SetInfo takes a ClubFeeTemplateVO and
 * shows the packet's contents, the sender's rewards, the packet count, the diamond cost and the
 * required VIP level. The send button is enabled only when the role's VIP level meets that
 * requirement. Sending first checks the remaining send count and then runs a diamond check on
 * costNum. Only after both pass does it record this row in ClubRedPacketDataCenter and send the
 * request with the template's feeID.
 */
using UnityEngine;
using StaticData;

/// <summary>
/// 工会发红包页面
/// </summary>
public class ClubRedPacketSendChooseItem : UISuperGridItemCtrl {


    /// <summary>
    /// Item info for the packet's content, resolved in SetInfo from feeRewardType and feeRewardID
    /// and used for both the icon and the name.
    /// </summary>
    private CommonItemInfoBundle rpContentBundle;
    [HideInInspector]
	public ClubFeeTemplateVO clubFeeTempData;
	

    public UIImageCtrl imgRPIcon;
    public UIImageCtrl imgRPGrade;
    public UILabel lblRPName;
    public UIIconCtrl imgAwardIcon1;
    public UILabel lblAwardNum1;
    public UIIconCtrl imgAwardIcon2;
    public UILabel lblAwardNum2;
    public UIIconCtrl imgAwardIcon3;
    public UILabel lblAwardNum3;
    public UIIconCtrl imgSendIcon2;
    public UILabel lblSendNum2;
    public UILabel lblRPNumber;
    public UILabel lblSendRPConsume;
    public UILabel lblOpenLevel;
    public UIButton btnSend;



    public override void SetInfo(UISuperGridItemInfo data) {

        
        clubFeeTempData = (ClubFeeTemplateVO)data.mDataBase;
        rpContentBundle = MaterialOriginPanel.GetCommonItemInfo(clubFeeTempData.feeRewardType, clubFeeTempData.feeRewardID);

        imgRPIcon.SetImage(rpContentBundle.iconID);
        imgRPGrade.SetImage(clubFeeTempData.packetPic);        
        lblRPName.text = rpContentBundle.myName;

        imgSendIcon2.SetInfo(clubFeeTempData.feeRewardID, clubFeeTempData.feeRewardType);
        // The content amount goes through MUtils.FormatNumber, while the other counts use plain
        // ToString.
        lblSendNum2.text = MUtils.FormatNumber(clubFeeTempData.feeRewardNum);
        imgAwardIcon1.SetInfo(clubFeeTempData.rewardID1, clubFeeTempData.rewardType1);
        lblAwardNum1.text = clubFeeTempData.rewardNum1.ToString();
        imgAwardIcon2.SetInfo(clubFeeTempData.rewardID2, clubFeeTempData.rewardType2);
        lblAwardNum2.text = clubFeeTempData.rewardNum2.ToString();
        imgAwardIcon3.SetInfo(0, 22);
        // Club experience is shown as a plus sign followed by clubexp, for example +20.
        lblAwardNum3.text = "+" + clubFeeTempData.clubexp;
        lblRPNumber.text = clubFeeTempData.feeNum.ToString();
        lblSendRPConsume.text = clubFeeTempData.costNum.ToString();
        lblOpenLevel.text = "V" + clubFeeTempData.vipLevel;
        // The VIP requirement label is visible only while the role falls short of it, which is
        // exactly when the send button is disabled.
        lblOpenLevel.gameObject.SetActive(!IsRedPacketSendOpend());
        btnSend.isEnabled = IsRedPacketSendOpend();

    }

    /// <summary>
    /// 发送的红包是否在VIP等级开启发送要求
    /// </summary>
    /// <returns></returns>
    private bool IsRedPacketSendOpend() {
        // A VIP level equal to vipLevel is enough to send.
        return RoleDataCenter.roleInfoData.roleInfoBean.vipLv >= clubFeeTempData.vipLevel;
    }

    /// <summary>
    /// 发红包
    /// </summary>
    public void OnSendRedPackageBtnClicked() {

        if (ClubRedPacketDataCenter.IsSendTimesEnough()) {   
            if (MUtils.CheckUserDiamondAndShowNotice(clubFeeTempData.costNum)) {
				ClubRedPacketDataCenter.ChoosedSendPacketCtrl = this;
				ClubGiftCGMessage.CG_SendClubGift(RoleDataCenter.roleInfoData.roleInfoBean.clubId, clubFeeTempData.feeID);
            }
        } else {
            UIPopTipsManager.PopText(StormLocalization.Get("Club_Send_Redpacket_NoTimes"), true, "ffffff");
        }



    }
}
