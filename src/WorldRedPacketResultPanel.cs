/*
 * Shows the outcome of a red packet grab: sender details from SystemDataCenter.curPickingRedInfo,
 * a summary line, a grid with one row per ChargeFeeRewardBean, and what the current player
 * received. A single open argument supplies a fresh GC_Rob_ChargeFee_Msg. Opening without it
 * reuses the stored message and marks the player's own entry as thanked before redrawing.
 */
using UnityEngine;
using StormMessage;

public class WorldRedPacketResultPanel : UIPanelCtrlBase {

    public UILabel lblRoleName;
    public UIVIPCtrl vipCtrl;
    public UIImageCtrl imgRoleHead;
    public UILabel lblResourceNum;
    public UIImageCtrl imgResource;
    public UILabel lblResourceDes;
    public UISuperGrid gridRedPacket;
    public GameObject prefabRedPacket;

    [HideInInspector]
    public GC_Rob_ChargeFee_Msg redPacketData;

    protected override void _OnOpen(params object[] obj) {

        // Any other argument count reuses the redPacketData kept from an earlier open.
        if (obj != null && obj.Length == 1) {
            redPacketData = obj[0] as GC_Rob_ChargeFee_Msg;
        } else {
            foreach (ChargeFeeRewardBean redBean in redPacketData.chargeFeeRewardList) {
                // Only the first entry with the player's roleKey is changed, so that row's thanks
                // button shows grey.
                if (redBean.uid == RoleDataCenter.roleInfoData.roleInfoBean.roleKey) {   //找到自己的state，切换为已打开
                    redBean.clickBest = 1;
                    break;
                }
            }
        }
        SetSendRoleData();
    }

    // 发送红包玩家信息
    private void SetSendRoleData() {
        lblRoleName.text = SystemDataCenter.curPickingRedInfo.name;
        imgRoleHead.SetImage(SystemDataCenter.curPickingRedInfo.image);
        vipCtrl.SetVIP(SystemDataCenter.curPickingRedInfo.vip);

        Vector3 pos = lblRoleName.transform.localPosition;
        pos.x += lblRoleName.width / 2 + 5f;
        vipCtrl.transform.localPosition = pos;

        // A zero robCostTime uses the text with the grab count. Otherwise the cost time divided by
        // 1000 is formatted, e.g. 65000 gives 65.
        if (redPacketData.robCostTime == 0) {
            lblResourceDes.text = string.Format(StormLocalization.Get("WorldRedPacket_x_redBeenRape_Y"), redPacketData.chargeFeeCount, redPacketData.robCount);
        } else {
            lblResourceDes.text = string.Format(StormLocalization.Get("WorldRedPacket_x_redBeenRape_by_Y_time"), redPacketData.chargeFeeCount
                                                                                                        , MUtils.GetTimeString(redPacketData.robCostTime / 1000));
        }

        gridRedPacket.SetInfoList<ChargeFeeRewardBean>(redPacketData.chargeFeeRewardList, prefabRedPacket, false, false);

        lblResourceNum.text = string.Empty;
        // Cleared first, so a player with no entry in the list sees no amount or icon.
        imgResource.SetImage(-1);

        // The loop has no break, so if the player appears more than once, the last matching entry
        // is shown.
        foreach (ChargeFeeRewardBean cfr in redPacketData.chargeFeeRewardList) {
            if (cfr.uid == RoleDataCenter.roleInfoData.roleInfoBean.roleKey) {
                CommonItemInfoBundle resInfo = MaterialOriginPanel.GetCommonItemInfo(cfr.itemType, cfr.itemId, false);
                lblResourceNum.text = cfr.itemNum.ToString();
                imgResource.SetImage(resInfo.iconID);
            }
        }
    }

}
