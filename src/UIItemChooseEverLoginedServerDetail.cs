/*
 * Grid item for a server the player has logged into before. SetInfo casts the item data to
 * GameServerEverLogedVO, fills the server and role labels from it and its serverVOInfo, and
 * restores the grid's stored selection state. Clicks go to handleObject by SendMessage under
 * clickFunctionName.
 */
using UnityEngine;

public class UIItemChooseEverLoginedServerDetail : UISuperGridItemCtrl {

    public GameServerEverLogedVO serverIfo;

    public UILabel lblServerNumber;
    public UILabel lblServerName;

    public UILabel lblRoleName;
    public UILabel lblRoleLev;

    public UIImageCtrl headIcon;
    public UISprite serverStatus;
    public UISprite serverTag;

    private UISuperGridItemInfo gridData;

    public override void SetSelectedState(bool selected)
    {
        base.SetSelectedState(selected);
    }


    public override void SetInfo(UISuperGridItemInfo data)
    {
        gridData = data;
        serverIfo = (GameServerEverLogedVO)data.mDataBase;

        SetGameServerTag(serverIfo.serverVOInfo.serverState);
        SetGameServerStatus(serverIfo.serverVOInfo.serverWorking);
        lblServerNumber.text = "S"+ serverIfo.serverVOInfo.showServerID.ToString();
        lblServerName.text = serverIfo.serverVOInfo.serverName;
        lblRoleLev.text = serverIfo.level.ToString();
        lblRoleName.text = serverIfo.name;
        headIcon.SetImage(serverIfo.headIcon);

        SetSelectedState(gridData.bSelectedState);
    }
    

    public void SetGameServerStatus(int status)
    {
        if (serverStatus != null)
        {
            // status is used as an index into LoginManager.imageStatus, so it must lie within that
            // array.
            serverStatus.spriteName = LoginManager.imageStatus[status];
        }
    }

    public void SetGameServerTag(int tag)
    {
        if (serverTag != null)
        {
            // A tag of 0 or below hides the sprite; only positive tags index
            // LoginManager.imageTag.
            serverTag.gameObject.SetActive(tag > 0);
            if (tag > 0)
            {
                serverTag.spriteName = LoginManager.imageTag[tag];
            }
        }
    }

    public override void OnClick()
    {
        // No message is sent until both the receiver and the callback name are set.
        if (handleObject != null && clickFunctionName != null)
        {
            handleObject.SendMessage(clickFunctionName, this,SendMessageOptions.DontRequireReceiver);
        }
    }

}
