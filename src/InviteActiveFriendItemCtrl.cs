/*
 * Fills one grid row for an active-friend reward tier: the tier's friend-count range, up to three
 * reward icons, and one of three button states. The button state comes from the
 * yestodayactivecount and getactionstatus values in InviteDataCenter.actionCountInfo. The claim
 * button sends the reward request with no arguments.
 */
using UnityEngine;

using GameData;

using PMessage.Share;

/// <summary>
/// 活跃好友
/// </summary>
public class InviteActiveFriendItemCtrl : UISuperGridItemCtrl
{
    public UILabel lblActiveFriendNum;

    public UIIconCtrl imgAwardIcon1;           //奖励图标
    public UILabel lblAwardNum1;

    public UIIconCtrl imgAwardIcon2;           //奖励图标
    public UILabel lblAwardNum2;

    public UIIconCtrl imgAwardIcon3;           //奖励图标
    public UILabel lblAwardNum3;


    public GameObject objGetAwardBtn;

    public GameObject objNotReachBtn;

    public GameObject objAlreadyGetAwardBtn;


    ActiveTemplateVO ActiveFriendItemData;           //当前item的数据

    /// <summary>
    /// 设置活跃好友item数据
    /// </summary>
    /// <param name="data">集成UISuperGridItemInfo的数据</param>
    public override void SetInfo(UISuperGridItemInfo data)
    {
        ActiveFriendItemData = (ActiveTemplateVO)data.mDataBase;

        lblActiveFriendNum.text = string.Format("{0}~{1}", ActiveFriendItemData.activeNum1, ActiveFriendItemData.activeNum2);

        // All icons are hidden first, so only rewards with a positive amount end up visible,
        // whatever state the item had before.
        imgAwardIcon1.gameObject.SetActive(false);
        imgAwardIcon2.gameObject.SetActive(false);
        imgAwardIcon3.gameObject.SetActive(false);

        if (ActiveFriendItemData.itemRewardAmount1 > 0)
        {
            imgAwardIcon1.gameObject.SetActive(true);
            imgAwardIcon1.SetInfo(ActiveFriendItemData.itemRewardID1, ActiveFriendItemData.itemRewardType1, ActiveFriendItemData.itemRewardAmount1, null);
        }
        if(ActiveFriendItemData.itemRewardAmount2 >0)
        {
            imgAwardIcon2.gameObject.SetActive(true);
            imgAwardIcon2.SetInfo(ActiveFriendItemData.itemRewardID2, ActiveFriendItemData.itemRewardType2, ActiveFriendItemData.itemRewardAmount2, null);
        }
        if(ActiveFriendItemData.itemRewardAmount3 > 0)
        {
            imgAwardIcon3.gameObject.SetActive(true);
            imgAwardIcon3.SetInfo(ActiveFriendItemData.itemRewardID3, ActiveFriendItemData.itemRewardType3, ActiveFriendItemData.itemRewardAmount3, null);
        }
        // The claim button needs the count inside activeNum1 to activeNum2 inclusive and
        // getactionstatus 0; with status 1 the claimed state shows instead. For example, range
        // 5~9, count 7 and status 0 show the claim button.
        objGetAwardBtn.SetActive(InviteDataCenter.actionCountInfo.yestodayactivecount >= ActiveFriendItemData.activeNum1
                                    && InviteDataCenter.actionCountInfo.yestodayactivecount <= ActiveFriendItemData.activeNum2
                                    && InviteDataCenter.actionCountInfo.getactionstatus == 0);
        objAlreadyGetAwardBtn.SetActive(InviteDataCenter.actionCountInfo.yestodayactivecount >= ActiveFriendItemData.activeNum1
                                    && InviteDataCenter.actionCountInfo.yestodayactivecount <= ActiveFriendItemData.activeNum2
                                    && InviteDataCenter.actionCountInfo.getactionstatus == 1);
        // Only a count below activeNum1 shows the not-reached state. A count above activeNum2
        // shows none of the three buttons, and so does an in-range count with a status other than
        // 0 or 1.
        objNotReachBtn.SetActive(InviteDataCenter.actionCountInfo.yestodayactivecount < ActiveFriendItemData.activeNum1);
    }

    public void OnBtnGetAwardClick()
    {
        ShareCGMessage.CG_Get_ActionReward();
    }
}
