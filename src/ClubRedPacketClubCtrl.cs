/*
 * One club red-packet slot. SetServerData stores the server's ClubGiftInfoBean and loads its fee
 * template by giftId. It then sets the icon, names, remaining count, top-receiver name and idle
 * animation from three checks: opened, picked and all picked. The opened check compares the
 * template's openLevel with the club's level, so clubFeeTempData must be loaded before that check
 * runs. Once the packet is opened, a click either requests the gift or, when it is already taken
 * or used up, asks for that gift's reward details.
 */
using UnityEngine;

public class ClubRedPacketClubCtrl : MonoBehaviour {

    public Animator aniAwan;
    public UIImageCtrl imgRPTypeIcon;
    public UILabel lblRPName;
    public UILabel lblRPOpenLevel;
    public UILabel lblRPAwardNum;
    public UILabel lblRPNum;
    public UILabel lblRPGetMostName;

    public GameObject objAlreadyPick;
    public GameObject objRPOpenTips;

	public ClubFeeTemplateVO clubFeeTempData ;    
	public ClubGiftInfoBean ClubGiftInfo;


    /// <summary>
    /// 读服务器数据
    /// </summary>
    /// <param name="data"></param>
    public void SetServerData(ClubGiftInfoBean data) {

        ClubGiftInfo = data;

		// Cached here for the three checks and the click handler that follow.
		clubFeeTempData = ClubFeeTemplateVODataCenter.GetTemplateVO(data.giftId, true);

        CommonItemInfoBundle itemBundle = MaterialOriginPanel.GetCommonItemInfo(clubFeeTempData.feeRewardType, clubFeeTempData.feeRewardID);
        imgRPTypeIcon.SetImage(itemBundle.iconID);
        lblRPName.text = string.Format("{0}{1}", itemBundle.myName, StormLocalization.Get("Club_RedPackage"));
        lblRPAwardNum.text = string.Format("{0}{1}", clubFeeTempData.feeRewardNum, itemBundle.myName);

        lblRPOpenLevel.text = string.Format(StormLocalization.Get("Club_OpenLevel{0}"), clubFeeTempData.openLevel);
        objRPOpenTips.SetActive(!IsRedPacketOpened());

        if (!IsRedPacketOpened()) {

            objAlreadyPick.SetActive(false);
            // Before the club level reaches openLevel, the count shows as full, for example 5/5,
            // and no top receiver is named.
            lblRPNum.text = string.Format("{0}/{1}", clubFeeTempData.feeNum, clubFeeTempData.feeNum);
            lblRPGetMostName.text = StormLocalization.Get("Club_No_Top_LuckyRole");

        } else {
    
            objAlreadyPick.SetActive(IsRedPacketPicked());
            // Shows remaining over total: feeNum 5 and useNum 2 give 3/5. A useNum of 0 means
            // nobody has picked yet, so there is no top receiver to name.
            lblRPNum.text = string.Format("{0}/{1}", clubFeeTempData.feeNum - ClubGiftInfo.useNum, clubFeeTempData.feeNum);
            if (ClubGiftInfo.useNum == 0) {
                lblRPGetMostName.text = StormLocalization.Get("Club_No_Top_LuckyRole");
            } else {
                lblRPGetMostName.text = ClubGiftInfo.MaxRoleName;
            }

        }
        // The animation plays only when the packet is open, not yet taken by this role and not
        // used up; in every other case it is stopped.
        if (IsRedPacketOpened() && !IsRedPacketPicked() && !IsRedPacketAllPicked()) {
            aniAwan.Play(0);
        } else {
            aniAwan.Stop();
        }

    }

    /// <summary>
    /// 是否已领取了红包
    /// </summary>
    /// <returns></returns>
    public bool IsRedPacketPicked() {
        return ClubGiftInfo != null && ClubGiftInfo.isGet == 1;
    }
    /// <summary>
    /// 红包是否已被领完
    /// </summary>
    /// <returns></returns>
    public bool IsRedPacketAllPicked() {
        // Reloads the template from ClubGiftInfo's giftId and overwrites the cached
        // clubFeeTempData. A useNum equal to or above feeNum counts as used up.
        clubFeeTempData = ClubFeeTemplateVODataCenter.GetTemplateVO(ClubGiftInfo.giftId, true);
        return ClubGiftInfo.useNum >= clubFeeTempData.feeNum;
    }
    /// <summary>
    /// 红包是否已开放
    /// </summary>
    /// <returns></returns>
    public bool IsRedPacketOpened() {

        // Also false while no server data has been set. A club level equal to openLevel counts as
        // open.
        return ClubGiftInfo != null && clubFeeTempData.openLevel <= ClubDataCenter.clubInfo.lv;
    }



    /// <summary>
    /// 领取红包
    /// </summary>
    public void OnRedPacketClicked() {
        // Clicks on a packet that the club level has not yet unlocked do nothing.
        if (IsRedPacketOpened()) {
            // Packets that are already picked or used up open the reward details instead of
            // sending a pick request.
            if (IsRedPacketPicked() || IsRedPacketAllPicked()) {
				ClubGiftCGMessage.CG_Show_GiftRewardInfo(RoleDataCenter.roleInfoData.roleInfoBean.clubId, ClubGiftInfo.giftKey, clubFeeTempData.feeType);
            } else {
				ClubGiftCGMessage.CG_GetClubGift(RoleDataCenter.roleInfoData.roleInfoBean.clubId, ClubGiftInfo == null ? clubFeeTempData.feeID : ClubGiftInfo.giftKey, clubFeeTempData.feeType);
            }
        }
    }


}
