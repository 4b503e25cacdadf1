/*
 * Popup for claiming one mail's attachments. On open it takes the MailData from the first
 * argument, rebuilds the reward icon grid from its reward list, and registers for the attachment
 * reply. The receive button sends the claim request for that mail. When the reply arrives the
 * panel closes itself, and closing removes the callback.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIMailReceivePanel : UIPanelCtrlBase
{
    private MailData mailData;
    public GameObject itemPerfab;
    public UIGrid itemGrid;

    private List<UIMailReceiveItem> receiveItemList;

    protected override void _OnOpen(params object[] obj)
    {
        base._OnOpen(obj);
        // Opened with no arguments, the panel keeps its previous content and does not register for
        // the reply.
        if(obj.Length == 0)
        {
            return;
        }

        mailData = (MailData)obj[0];
        RefreshItemList(mailData.email.rewardDataList);
        DynamicDataCenter.RequestData(EmDataType.CHECK_ANNEX, CheckAnnex, true);
    }

    protected override void _OnClose()
    {
        base._OnClose();
        DynamicDataCenter.RemoveCallBack(EmDataType.CHECK_ANNEX, CheckAnnex);
    }

    private void CheckAnnex(params object[] paras)
    {
        if (paras.Length <= 0)
        {
            return;
        }
        // Any reply with parameters closes the panel. The payload is not read here.
        CloseClick();
    }

    public void OnReceiveClick()
    {
        if (mailData == null)
        {
            return;
        }
        EmailCGMessage.CG_Receive_Annex(mailData.email.key, true);
    }

    private void RefreshItemList(List<RewardData> list)
    {
        // Old cells are detached before Destroy. Destroy takes effect only at the end of the
        // frame, so detaching keeps them out of the grid during the Reposition that follows.
        UIMailReceiveItem[] children = itemGrid.GetComponentsInChildren<UIMailReceiveItem>();
        if (children != null)
        {
            for (int i = 0; i < children.Length; i++)
            {
                GameObject tmpGameObject = children[i].gameObject;
                if (null != tmpGameObject)
                {
                    tmpGameObject.transform.parent = null;
                    GameObject.Destroy(tmpGameObject);
                }
            }
        }
        // Unused assets are unloaded after the old cells are removed, even when the new list is
        // empty.
        Resources.UnloadUnusedAssets();

        if (list == null || list.Count == 0)
        {
            return;
        }

        for (int i = 0; i < list.Count; i++)
        {
            CreateItemIcon(list[i]);
        }
        // Repositioning runs once, after all new cells have been parented.
        itemGrid.Reposition();
    }

    private void CreateItemIcon(RewardData data)
    {
        GameObject tmp = GameObject.Instantiate(itemPerfab) as GameObject;
        tmp.layer = itemGrid.gameObject.layer;
        // Setting transform.parent keeps the world transform, so the local position and scale are
        // reset right after to sit the cell at the grid's origin at unit size.
        tmp.transform.parent = itemGrid.transform;
        tmp.transform.localPosition = Vector3.zero;
        tmp.transform.localScale = Vector3.one;

        UIMailReceiveItem item = tmp.GetComponent<UIMailReceiveItem>();
        if (item != null)
        {
            item.Refresh(data);
        }
    }
}
