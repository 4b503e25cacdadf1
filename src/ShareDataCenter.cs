/*
 * Static store for the share entries received from the server. GetShareList replaces the whole
 * list and UpdateShare changes one entry's status. Both re-sort the list and forward the message
 * to DynamicDataCenter under their own data type. Shares that arrive with status 1 are queued for
 * a prompt, which ShowShareJumpPanel drains and shows in a jump panel.
 */
using System;
using System.Collections.Generic;
public class ShareDataCenter
{
    public static List<Share> shareList = new List<Share>();
    static List<Share> promptShareList = new List<Share>();

    /// <summary>
    /// Orders by status, highest first, with status 3 ranked as -1 so it sorts after every
    /// non-negative status. Within one status, shareid runs ascending. For example, statuses 1, 3,
    /// 2 sort as 2, 1, 3.
    /// </summary>
    static int CompareShare(Share leftObj, Share rightObj)
    {
        if (leftObj.status == rightObj.status)
        {
            return leftObj.shareid.CompareTo(rightObj.shareid);
        }
        else
        {
            int leftStatus = leftObj.status;
            if (leftStatus == 3)
            {
                leftStatus = -1;
            }
            int rightStatus = rightObj.status;
            if (rightStatus == 3)
            {
                rightStatus = -1;
            }
            return -(leftStatus.CompareTo(rightStatus));
        }
    }

    public static void GetShareList(GC_Get_ShareList_Msg msg)
    {
        // The message's own list becomes the store and is sorted in place.
        shareList = msg.shareList;
        shareList.Sort(CompareShare);
        DynamicDataCenter.ReceiveData(EmDataType.ShareList, new object[] { msg });
    }

    public static void UpdateShare(GC_Update_Share_Msg msg)
    {
        // Only the first entry with a matching shareid is updated. An unknown shareid leaves
        // shareList unchanged but can still be queued below.
        foreach (Share share in shareList)
        {
            if (share.shareid == msg.share.shareid)
            {
                share.status = msg.share.status;
                break;
            }
        }

        // The message's share object is queued, not the stored entry.
        if (msg.share.status == 1)
        {
            promptShareList.Add(msg.share);
        }

        shareList.Sort(CompareShare);
        DynamicDataCenter.ReceiveData(EmDataType.UpdateShare, new object[] { msg });
    }

    public static void ShareReturn(GC_Share_Msg msg)
    {
        DynamicDataCenter.ReceiveData(EmDataType.ShareReturn, new object[] { msg });
    }

    public static void GiveShareReward(GC_Give_ShareReward_Msg msg)
    {
        DynamicDataCenter.ReceiveData(EmDataType.GiveShareReward, new object[] { msg });
    }

    public static List<Share> GetSharePromptList()
    {
        // Returns a copy and empties the queue, so each prompt is handed out only once.
        List<Share> shareList = new List<Share>();
        shareList.AddRange(promptShareList);
        promptShareList.Clear();
        return shareList;
    }

    public static void ShowShareJumpPanel()
    {
        List<Share> shares = GetSharePromptList();
        if (shares.Count > 0)
        {
            UIShareJumpPanel panel = UIPanelManagerMainCity.GetInstance().OpenPanel(UIPanelDefine.UIShareJumpPanel).GetComponent<UIShareJumpPanel>();
            panel.init(shares);
        }
    }

    public static void RemoveAllDatas()
    {
        shareList.Clear();
        promptShareList.Clear();
    }
}
