/*
 * Grid item for one remembered account: SetInfo expects a string, shows it shortened and keeps the
 * full name in accountName. Delete sends OnDeleteOneItem, with this item, to handleObject.
 */
using UnityEngine;

public class UIItemChooseAccount : UISuperGridItemCtrl {


    public UILabel lblAccountName;

    public UIButton btnDelete;

    [HideInInspector]
    public string accountName;

    public override void SetInfo(UISuperGridItemInfo data)
    {
        accountName = (string)data.mDataBase;
        lblAccountName.text = MUtils.TruncateString(accountName, 12, "...");
    }

    public void OnBtnDeleteClick()
    {
        if (handleObject != null)
        {
            handleObject.SendMessage("OnDeleteOneItem", this,SendMessageOptions.DontRequireReceiver);
        }
    }


}
