/*
 * Renders one horn chat message in a grid: the sender's head, name and VIP badge, a background
 * colour for own versus others' messages, and either the text or a red packet button. It sets
 * cellHeight to fit and moves the collider to match. Clicking the red packet stores the message as
 * SystemDataCenter.curPickingRedInfo, which the red packet panels read.
 */
using UnityEngine;

public class UIUseHornListItem : UISuperGridItemCtrl {

    public UIImageCtrl headImage;
    public UILabel nameLabel;
    public UIVIPCtrl vipCtrl;
    public UILabel contentLabel;
    public UISprite bgSprite;

    public Color othersBgColor;
    public Color selfBgColor;

    public GameObject objRedPacket;

    private WorldOut worldOut;

    public override void SetInfo(UISuperGridItemInfo data) {
        worldOut = data.mDataBase as WorldOut;
        if(worldOut == null) {
            return;
        }
        headImage.SetImage(worldOut.image);
        nameLabel.text = worldOut.name;
        vipCtrl.SetVIP(worldOut.vip);

        bgSprite.color = worldOut.uid != RoleDataCenter.roleInfoData.roleInfoBean.roleKey ? othersBgColor : selfBgColor;
        
        Vector3 pos = nameLabel.transform.localPosition;
        // The VIP badge sits the full name width plus 3 units to the right of the name.
        pos.x += nameLabel.width + 3;
        vipCtrl.transform.localPosition = pos;

		if (worldOut.giftKey == 0)//红包ID = 0 说明是普通聊天
        {
            contentLabel.gameObject.SetActive(true);
            objRedPacket.gameObject.SetActive(false);
            contentLabel.text = worldOut.content;
			// E.g. a label 20 high gives 80, which the clamp below raises to 95.
			cellHeight = contentLabel.height + 60;
        } else {
            contentLabel.gameObject.SetActive(false);
            objRedPacket.gameObject.SetActive(true);
            cellHeight = 140;
        }
        cellHeight = cellHeight < 95 ? 95 : cellHeight;

		BoxCollider boxCollider = GetComponent<BoxCollider> ();
		// Moves only the collider's centre, to half the cell height below the origin; the
		// collider's size is left unchanged.
		boxCollider.center = new Vector3 (0, -cellHeight * 0.5f, 0);
    }

    public void OnRedPacketClicked() {

        SystemDataCenter.curPickingRedInfo = worldOut;
		ChargefeeCGMessage.CG_Show_ChargeFee(SystemDataCenter.curPickingRedInfo.giftKey, true);
    }

}
