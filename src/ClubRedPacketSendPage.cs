/*
 * Page for sending red packets. Opening fills the three send slots from the fee templates, shows
 * the page and subscribes to the send count and to club public info; the club info callback reruns
 * the slot setup. Closing hides the page and removes both subscriptions. The help button opens a
 * localized help text, and the rank button requests the ranking with the value 1.
 */
using UnityEngine;
using System.Collections.Generic;
using StaticData;

/// <summary>
/// 工会发红包界面
/// </summary>
public class ClubRedPacketSendPage : MonoBehaviour {

    public UILabel lblSendTimes;
    public List<ClubRedPacketSendCtrl> clubRedPacketItems;

    public void OpenThisPanel() {

        InitItemBaseData();
        gameObject.SetActive(true);
        DynamicDataCenter.RequestData(EmDataType.CLUB_REDPACKET_SEND_TIMES, UpdateSendRedPacketTimes, true);
        DynamicDataCenter.RequestData(EmDataType.CLUB_PUBLIC_INFO, UpdateClubData, true);
    }

    public void CloseThisPanel() {

        gameObject.SetActive(false);
        DynamicDataCenter.RemoveCallBack(EmDataType.CLUB_REDPACKET_SEND_TIMES, UpdateSendRedPacketTimes);
        DynamicDataCenter.RemoveCallBack(EmDataType.CLUB_PUBLIC_INFO, UpdateClubData);

    }
    /// <summary>
    /// 初始化三个红包Item的基础数据
    /// </summary>
    private void InitItemBaseData() {

        bool isHave1 = false;
        bool isHave2 = false;
        bool isHave3 = false;

        // Slot 0 takes gold, slot 1 diamond and slot 2 energy, and the loop stops once all three
        // types are found. If gold A and gold B come before any diamond or energy template, slot 0
        // ends with B. A type with no template leaves its slot untouched. clubRedPacketItems must
        // hold at least three entries.
        foreach (ClubFeeTemplateVO clubFeeTemplateVo in ClubFeeTemplateVODataCenter.instance.array) {


            switch (clubFeeTemplateVo.feeType) {
                case (int)EClubRedPacketType.CLUB_GIFT_TYPE_GOLD:
                    // No item id is passed, so each slot uses the default of -1.
                    clubRedPacketItems[0].SetBaseData((int)EItemType.Gold, clubFeeTemplateVo.openLevel);
                    isHave1 = true;
                    break;
                    
                case (int)EClubRedPacketType.CLUB_GIFT_TYPE_DIAMOND:
                    clubRedPacketItems[1].SetBaseData((int)EItemType.Diamond, clubFeeTemplateVo.openLevel);
                    isHave2 = true;
                    break;
                case (int)EClubRedPacketType.CLUB_GIFT_TYPE_ENERGY:
                    clubRedPacketItems[2].SetBaseData((int)EItemType.Energy, clubFeeTemplateVo.openLevel);
                    isHave3 = true;
                    break;
            }
            if (isHave1 && isHave2 && isHave3) {
                break;
            }
        }
    }

    /// <summary>
    /// 由于红包制作1.0版本先用临时数据，故与服务器数据无直接联系，此处监听红包表所用数据。
    /// </summary>
    /// <param name="objs"></param>
    private void UpdateClubData(params object[] objs) {
        InitItemBaseData();
    }

    private void UpdateSendRedPacketTimes(params object[] objs) {

        // Shows sends left over the limit: sendFeeLimit 3 and sendTimes 1 give 2/3.
        lblSendTimes.text = string.Format("{0}/{1}", StaticDataCenter.GetClubConstVO().sendFeeLimit - ClubRedPacketDataCenter.sendTimes, StaticDataCenter.GetClubConstVO().sendFeeLimit);
        
    }
    public void OnHelpBtnClicked() {
        UIPanelManagerGlobal.GetInstance().OpenPanel("UIHelpPanel", StormLocalization.Get("ClubReadPacketSend_Help"));
    }
    public void OnRankBtnClicked() {
        ClubGiftCGMessage.CG_Show_RoleSendGiftRank(ClubDataCenter.clubInfo.id, 1);
    }
}
