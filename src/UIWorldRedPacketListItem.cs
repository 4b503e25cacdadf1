/*
 * Shows one grab record in a red packet result list: the grabber's name, head and VIP badge, the
 * grab time, and the item and amount received. It marks the best grab. On the current player's own
 * row it shows a thanks button, active or grey depending on clickBest. The thanks button sends a
 * random localized thanks line for the packet in SystemDataCenter.curPickingRedInfo.
 */
using StormMessage;
using UnityEngine;

public class UIWorldRedPacketListItem : UISuperGridItemCtrl {

    public UILabel lblRoleName;
    public UIVIPCtrl vipCtrl;
    public UIImageCtrl imgRoleHead;
    public UILabel lblGetTime;
    public UILabel lblGetResourceNum;
    public UIImageCtrl imgGetResource;
    public GameObject objBest;
    public GameObject objThanks;
    public GameObject objThanksGray;

    [HideInInspector]
    public ChargeFeeRewardBean redpacketData;

    public override void SetInfo(UISuperGridItemInfo data) {
        redpacketData = data.mDataBase as ChargeFeeRewardBean;
        SetData();
    }

    private void SetData() {
        lblRoleName.text = redpacketData.roleName;
        imgRoleHead.SetImage(redpacketData.headIcon);
        vipCtrl.SetVIP(redpacketData.vipLv);

        Vector3 pos = lblRoleName.transform.localPosition;
        pos.x += lblRoleName.width + 3f;
        vipCtrl.transform.localPosition = pos;

        lblGetTime.text = MUtils.GetTime(redpacketData.robTime);

        CommonItemInfoBundle resInfo = MaterialOriginPanel.GetCommonItemInfo(redpacketData.itemType, redpacketData.itemId, false);

        lblGetResourceNum.text = redpacketData.itemNum.ToString();
        imgGetResource.SetImage(resInfo.iconID);

        objBest.gameObject.SetActive(redpacketData.robBest == 1);
        // Both thanks objects need the row to be the current player's. clickBest 0 shows the
        // active one, 1 the grey one, and any other value neither.
        objThanks.gameObject.SetActive(redpacketData.clickBest == 0 && redpacketData.uid == RoleDataCenter.roleInfoData.roleInfoBean.roleKey);
        objThanksGray.gameObject.SetActive(redpacketData.clickBest == 1 && redpacketData.uid == RoleDataCenter.roleInfoData.roleInfoBean.roleKey);
    }
    public void OnThanksBtnClicked() {
        // Random.Range with ints excludes the upper bound, so with 5 templates the id is 1 to 5.
        int thanksId = Random.Range(1, ThanksTemplateVODataCenter.instance.array.Length + 1);
        string thanksText = StormLocalization.Get(ThanksTemplateVODataCenter.GetTemplateVO(thanksId, true).thanksDes);
        ChargefeeCGMessage.CG_Click_Best_ChargeFee(SystemDataCenter.curPickingRedInfo.giftKey, thanksText, true);
    }
}
