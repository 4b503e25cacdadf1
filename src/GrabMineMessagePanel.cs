/*
 * Shows two tabs of mine log entries, one page for the player's own logs and one for others' logs,
 * each filled into its own grid. Selecting a tab shows its page, subscribes that page's data type
 * on DynamicDataCenter, unsubscribes the other page's data type, and sends CG_Mine_LogData with 1
 * or 2. The update callbacks sort the received list newest first and toggle a tip that is shared
 * by both pages. Closing the panel removes both subscriptions.
 */
using System;
using static StaticDataCenter;
using UnityEngine;

public class GrabMineMessagePanel : UIPanelCtrlBase
{

    #region BasicInfo

    public const int TAB_INDEX_MYMAIL_PAGE = 0;
    public const int TAB_INDEX_OTHERMAIL_PAGE = 1;
    public UITabCtrl uitabCtrl;
    public GameObject myMsgPage;
    public UISuperGrid myMsgGrid;
    public GameObject prefabmyMsgItem;
    public GameObject otherMsgPage;
    public UISuperGrid otherMsgGrid;
    public GameObject prefabOtherMsgItem;
    private int curSelTab;
    public GameObject tipsObj;

    #endregion

    #region SystemMethod

    public UIEventListener closeBtn;
    private void Awake()
    {
        closeBtn.onClick = (go) => { CloseClick(); };
    }

    protected override void _OnOpen(params object[] obj)
    {
        // Reset to -1 so that selecting tab 0 on each open is not treated as a repeat by
        // OnTabSelected, and the page loads again.
        curSelTab = -1;
        tipsObj.SetActive(false);
        uitabCtrl.SelectTab(TAB_INDEX_MYMAIL_PAGE);
    }

    public void OnTabSelected(int select)
    {
        // Selecting the current tab again does nothing, so no duplicate subscription or request is
        // sent.
        if (curSelTab == select)
        {
            return;
        }

        curSelTab = select;

        if (curSelTab == TAB_INDEX_MYMAIL_PAGE)
        {
            OnOpenMyMsgPanel();
        }

        if (curSelTab == TAB_INDEX_OTHERMAIL_PAGE)
        {
            OnOpenOtherMsgPanel();
        }
    }

    private void OnOpenMyMsgPanel()
    {
        myMsgPage.SetActive(true);
        otherMsgPage.SetActive(false);
        RequestDataFromDataCenter(0, true);
        RequestDataFromDataCenter(1, false);
        MineCGMessage.CG_Mine_LogData(1, true);
    }

    private void OnOpenOtherMsgPanel()
    {
        myMsgPage.SetActive(false);
        otherMsgPage.SetActive(true);
        RequestDataFromDataCenter(0, false);
        RequestDataFromDataCenter(1, true);
        MineCGMessage.CG_Mine_LogData(2, true);
    }

    /// <summary>
    /// Type 0 is the own-log data and type 1 is the others' log. When isrequest is true the
    /// matching update method is subscribed, and when it is false that method is removed. Any other
    /// type is ignored.
    /// </summary>
    private void RequestDataFromDataCenter(int type, bool isrequest)
    {
        if (type == 0)
        {
            if (isrequest)
            {
                DynamicDataCenter.RequestData(EmDataType.GrabMyMail, UpdateMyMsgPanel, true);
            }
            else
            {
                DynamicDataCenter.RemoveCallBack(EmDataType.GrabMyMail, UpdateMyMsgPanel);
            }
        }
        else if (type == 1)
        {
            if (isrequest)
            {
                DynamicDataCenter.RequestData(EmDataType.GrabOtherMail, UpdateOtherMsgPanel, true);
            }
            else
            {
                DynamicDataCenter.RemoveCallBack(EmDataType.GrabOtherMail, UpdateOtherMsgPanel);
            }
        }
    }

    private void UpdateMyMsgPanel(params object[] objs)
    {
        // With no payload an empty message is used, so the panel still reaches the empty-tip
        // branch instead of reading objs[0].
        GC_Mine_MyLog_Msg myMsgMsg = (null == objs || 0 == objs.Length) ? new GC_Mine_MyLog_Msg() : (GC_Mine_MyLog_Msg)objs[0];

        if (myMsgMsg.logList == null || 0 == myMsgMsg.logList.Count)
        {
            // tipsObj is shared by both pages, so whichever update ran last decides whether it is
            // shown.
            tipsObj.SetActive(true);
        }
        else
        {
            tipsObj.SetActive(false);
            myMsgMsg.logList.Sort(LogListSortByTime);
        }

        myMsgGrid.SetInfoList(myMsgMsg.logList, prefabmyMsgItem);
    }

    private void UpdateOtherMsgPanel(params object[] objs)
    {
        GC_Mine_MyLog_Msg otherMsgMsg = (null == objs || 0 == objs.Length) ? new GC_Mine_MyLog_Msg() : (GC_Mine_MyLog_Msg)objs[0];

        if (otherMsgMsg == null || otherMsgMsg.logList == null || 0 == otherMsgMsg.logList.Count)
        {
            tipsObj.SetActive(true);
        }
        else
        {
            tipsObj.SetActive(false);
            otherMsgMsg.logList.Sort(LogListSortByTime);
        }

        otherMsgGrid.SetInfoList(otherMsgMsg.logList, prefabOtherMsgItem);
    }

    private int LogListSortByTime(MineLogData x, MineLogData y)
    {
        // Sorts descending by createTime. For x at 100 and y at 200 the result is 100, which is
        // positive, so y sorts first.
        return y.createTime - x.createTime;
    }

    protected override void _OnClose()
    {
        base._OnClose();
        RequestDataFromDataCenter(0, false);
        RequestDataFromDataCenter(1, false);
    }

    #endregion

    #region ButtonEvent
    public override void CloseClick()
    {
        base.CloseClick();
    }

    #endregion
}
