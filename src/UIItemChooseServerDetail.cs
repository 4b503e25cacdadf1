/*
 * Grid item for one game server in the server-picker detail list. SetInfo takes the GameServerVO
 * from the grid data. It sets the tag sprite from the server state, the status sprite from the
 * working flag, and the name, then applies the selection state. Both sprite names come from lookup
 * tables in LoginManager, indexed by the raw value. A click is passed by SendMessage to the grid's
 * handler.
 */
using UnityEngine;

public class UIItemChooseServerDetail : UISuperGridItemCtrl
{
    public GameServerVO serverIfo;
    public UILabel lblServerName;
    public UISprite serverStatus;
    public UISprite serverTag;

    private UISuperGridItemInfo gridData;

    /// <summary>
    /// Adds nothing to the base behavior. There is no selection highlight of its own.
    /// </summary>
    public override void SetSelectedState(bool selected)
    {
        base.SetSelectedState(selected);
    }

    public override void SetInfo(UISuperGridItemInfo data)
    {
        gridData = data;

        serverIfo = (GameServerVO)data.mDataBase;
        SetGameServerTag(serverIfo.serverState);
        SetGameServerStatus(serverIfo.serverWorking);
        lblServerName.text = serverIfo.serverName;
        SetSelectedState(gridData.bSelectedState);
    }

    public void SetGameServerStatus(int status)
    {
        if (serverStatus != null)
        {
            // The status value is used directly as an index into LoginManager.imageStatus, so it
            // must fall within that table.
            serverStatus.spriteName = LoginManager.imageStatus[status];
        }
    }

    public void SetGameServerTag(int tag)
    {
        if (serverTag != null)
        {
            // A tag of 0 or less hides the tag sprite. Only positive tags index
            // LoginManager.imageTag.
            serverTag.gameObject.SetActive(tag > 0);
            if (tag > 0)
                serverTag.spriteName = LoginManager.imageTag[tag];
        }
    }

    public override void OnClick()
    {
        // The handler gets this item, and DontRequireReceiver keeps a missing method silent.
        if (handleObject != null && clickFunctionName != null)
            handleObject.SendMessage(clickFunctionName, this, SendMessageOptions.DontRequireReceiver);
    }
}
