/*
 * Grid item for one server area in the server-picker list. SetInfo takes the GameServerArea from
 * the grid data and labels it either as the recently-logged-in group or as a range of display
 * server IDs. It then applies the stored selection state. A click is passed by SendMessage to the
 * handler set on the grid.
 */
using UnityEngine;

public class UIItemChooseServerArea : UISuperGridItemCtrl
{
    public UILabel lblArea;
    public GameServerArea areaData;
    public GameObject selectedBg;

    private UISuperGridItemInfo gridData;
    public override void SetInfo(UISuperGridItemInfo data)
    {
        gridData = data;
        areaData = (GameServerArea)data.mDataBase;

        // Area ID -1 marks the group of servers logged into before, which gets a localized caption
        // instead of a range.
        if(areaData.areaID == -1)
        {
            lblArea.text = StormLocalization.Get("Login_My_Logind_Servers");
        }
        else if (areaData.gameServers.Count == 1)
        {
            // Otherwise the area must hold at least one server. A single server shows as, for
            // example, "S5".
            lblArea.text = "S" + areaData.gameServers[areaData.gameServers.Count - 1].showServerID;
        }
        else
        {
            // The last list entry comes first in the label. For display IDs [10, 9, 8] this gives
            // "S8~S10".
            lblArea.text = "S" + areaData.gameServers[areaData.gameServers.Count - 1].showServerID 
                + "~S" + areaData.gameServers[0].showServerID;
        }
        SetSelectedState(gridData.bSelectedState);
    }

	public override void SetSelectedState (bool selected)
	{
        selectedBg.SetActive(selected);

        base.SetSelectedState (selected);
	}

    public override void OnClick()
    {
        // The handler gets this item as its argument. DontRequireReceiver keeps a missing method
        // from logging an error.
        if (handleObject != null && clickFunctionName != null)
            handleObject.SendMessage(clickFunctionName, this, SendMessageOptions.DontRequireReceiver);
    }
}
