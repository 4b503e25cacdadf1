/*
 * Shows the red packet a player clicked in chat. Sender details come from
 * SystemDataCenter.curPickingRedInfo, and the open state comes from the GC_Show_ChargeFee_Msg
 * passed as the first open argument. Both buttons send CG_Rob_ChargeFee for that packet's giftKey
 * and then close the panel.
 */
using UnityEngine;
using StormMessage;

// 打开红包面板
public class OpenRedPacketPanel : UIPanelCtrlBase {

    public UILabel lblRoleName;
    public UIVIPCtrl vipCtrl;
    public UIImageCtrl imgRoleHead;

    public GameObject objAlreadyPickedOut;
    public GameObject objCanPick;

    [HideInInspector]
    public GC_Show_ChargeFee_Msg redPacketInfo;

    protected override void _OnOpen(params object[] obj) {
		redPacketInfo = obj[0] as GC_Show_ChargeFee_Msg;
        SetData();
    }

    private void SetData() {

        lblRoleName.text = SystemDataCenter.curPickingRedInfo.name;
        imgRoleHead.SetImage(SystemDataCenter.curPickingRedInfo.image);
        vipCtrl.SetVIP(SystemDataCenter.curPickingRedInfo.vip);

        Vector3 pos = lblRoleName.transform.localPosition;
        // Places the VIP badge half the name label's width plus 3 units to the right of the name's
        // position.
        pos.x += lblRoleName.width / 2 + 3f;
        vipCtrl.transform.localPosition = pos;

        // State 0 shows the picked-out view and state 1 the pickable view; any other value hides
        // both.
        objAlreadyPickedOut.SetActive(redPacketInfo.chargeFeeRobState == 0);
        objCanPick.SetActive(redPacketInfo.chargeFeeRobState == 1);
    }

    // 点击开红包
    public void OnOpenRedPacketClicked() {
		ChargefeeCGMessage.CG_Rob_ChargeFee(SystemDataCenter.curPickingRedInfo.giftKey, 1, true);
		this.CloseClick ();
    }
    // 点击查看详情
    public void OnViewRedPacketDetailClicked() {
		// Same request as opening the packet, but with 2 instead of 1.
		ChargefeeCGMessage.CG_Rob_ChargeFee (SystemDataCenter.curPickingRedInfo.giftKey, 2, true);
		CloseClick ();
    }
}
