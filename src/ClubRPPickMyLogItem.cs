/*
 * One line of the player's own pick log: it looks up item display info from the item type and ID,
 * then formats the localized line with giftRoleName, the item count and the item's name.
 */
using UnityEngine;

public class ClubRPPickMyLogItem : UISuperGridItemCtrl
{
    public UILabel lblPickLog;

    public override void SetInfo(UISuperGridItemInfo data)
    {
        MyGiftInfoBean myGiftInfoBean = (MyGiftInfoBean)data.mDataBase;

        CommonItemInfoBundle itemInfoBundle = MaterialOriginPanel.GetCommonItemInfo(myGiftInfoBean.itemType, myGiftInfoBean.itemId, false);
         
        lblPickLog.text = string.Format(StormLocalization.Get("Club_Pick_ReapacketNumber{0}Own{1}{2}"),
                                       myGiftInfoBean.giftRoleName, myGiftInfoBean.itemCount, itemInfoBundle.myName);
    }
}
