/*
 * Mail list panel. On open it hides both content views and creates a GridAdapter once, matching
 * rows by mail key. It registers four data callbacks and then asks MailDataCenter to check the
 * list. List arrivals rebuild the grid and select the first row. Clicking a row opens the content
 * view with or without rewards. Read and claim replies refresh the visible rows and the unread
 * counter. All four callbacks are removed on close.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIMailPanel : UIPanelCtrlBase
{
    public UISuperGrid mailItemGrid;
    public GameObject mailItemPerfab;
    private GridAdapter mailGridAdapter;

    public UIMailContent contentview;
    public UIMailContent contentViewNoReword;

    public UILabel mailNum;

    protected override void _OnOpen(params object[] obj)
    {
        base._OnOpen(obj);
        contentview.OnClose();
        contentViewNoReword.OnClose();

        if (mailGridAdapter == null)
        {
            // The adapter is added only once and then reused across opens. Init is called again on
            // every open.
            mailGridAdapter = gameObject.AddComponent<GridAdapter>();
        }
        mailGridAdapter.Init(mailItemGrid, IsMailItemEquel);

        // The callbacks are registered before CheckMailList, so the reply to that check finds them
        // in place.
        DynamicDataCenter.RequestData(EmDataType.GET_MAIL_LIST, GetMailList, true);
        DynamicDataCenter.RequestData(EmDataType.UPDATE_MAIL_LIST, UpDateMailList, true);
        DynamicDataCenter.RequestData(EmDataType.CHECK_MAIL, CheckMail, true);
        DynamicDataCenter.RequestData(EmDataType.CHECK_ANNEX, CheckAnnex, true);
        MailDataCenter.CheckMailList(true);
    }

    protected override void _OnClose()
    {
        base._OnClose();
        DynamicDataCenter.RemoveCallBack(EmDataType.GET_MAIL_LIST, GetMailList);
        DynamicDataCenter.RemoveCallBack(EmDataType.UPDATE_MAIL_LIST, UpDateMailList);
        DynamicDataCenter.RemoveCallBack(EmDataType.CHECK_MAIL, CheckMail);
        DynamicDataCenter.RemoveCallBack(EmDataType.CHECK_ANNEX, CheckAnnex);
        contentview.OnClose();
        contentViewNoReword.OnClose();
    }

    /// <summary>
    /// Two rows are the same mail when their email keys match. A null on either side counts as
    /// different. The casts throw if a non-MailData object is passed.
    /// </summary>
    private bool IsMailItemEquel(object leftObj, object rightObj)
    {
        MailData leftData = (MailData)leftObj;
        MailData rightData = (MailData)rightObj;
        if (leftData == null || rightData == null)
            return false;

        if (leftData.email.key == rightData.email.key)
            return true;

        return false;
    }

    private void GetMailList(params object[] paras)
    {
        if (paras.Length <= 0)
        {
            return;
        }
        // The first callback parameter must be the full List of MailData.
        List<MailData> mailList = (List<MailData>)paras[0];
        RefreshGrid(mailList);

        UpdateMailNum();
    }

    private void UpDateMailList(params object[] paras)
    {
        if (paras.Length <= 0)
        {
            return;
        }
        List<MailData> mailList = (List<MailData>)paras[0];
        RefreshGrid(mailList);

        UpdateMailNum();
    }

    private void CheckMail(params object[] paras)
    {
        if (paras.Length <= 0)
        {
            return;
        }

        // Only the visible rows are redrawn, for example to update their read icons. The list
        // itself is not rebuilt.
        mailGridAdapter.RefreshShowingItem(true);
        UpdateMailNum();
    }

    private void CheckAnnex(params object[] paras)
    {
        if (paras.Length <= 0)
        {
            return;
        }

        // The reward popup is opened with the reward list from the attachment reply, then the
        // visible rows and the counter are updated.
        GC_Receive_Annex_Msg im = paras[0] as GC_Receive_Annex_Msg;
        UIPanelManagerGlobal.GetInstance().OpenPanel("CommonRewardPanel", 
            new object[] { im.rewardDataList });
        mailGridAdapter.RefreshShowingItem(true);
        UpdateMailNum();

    }

    //刷新物品信息
    private void RefreshGrid(List<MailData> mailList)
    {
        // The old rows are cleared first, so an empty list leaves an empty grid with both content
        // views closed.
        mailGridAdapter.ClearObjList();

        if (mailList == null || mailList.Count == 0)
        {
            contentview.OnClose();
            contentViewNoReword.OnClose();
            return;
        }
        // Clicks on the created rows are sent by name to OnMailItemClick on this object. Index 0
        // is selected at once.
        mailGridAdapter.SetInfoList(mailList, mailItemPerfab, gameObject, "OnMailItemClick", false);
        mailGridAdapter.SelectIndex(0);
    }

    /// <summary>
    /// Both views are closed first, so at most one is open. Mails with rewards use contentview, and
    /// the rest use contentViewNoReword.
    /// </summary>
    private void OnMailItemClick(UIMailItem mailItem)
    {
        contentview.OnClose();
        contentViewNoReword.OnClose();

        if (mailItem == null)
        {
            return;
        }
        if (mailItem.mailData.email.rewardDataList.Count > 0)
        {
            contentview.OnOpen(mailItem.mailData);
        }
        else
        {
            contentViewNoReword.OnOpen(mailItem.mailData);
        }
    }

    /// <summary>
    /// Counts unread mails against the total in MailDataCenter's list. For example, 3 unread out of
    /// 10 shows "3/10".
    /// </summary>
    void UpdateMailNum()
    {
        List<MailData> mailList = MailDataCenter.mailList;
        int num = 0;
        foreach(MailData data in mailList)
        {
            if(data.email.status == (int)EmMailStatus.UNREAD)
            {
                num++;
            }
        }
        mailNum.text = string.Format("{0}/{1}", num, mailList.Count);
    }

    //全部删除
    public void OnDeleteAllClick()
    {
        // The delete-all request is sent only if the player confirms the prompt.
        MUtils.ShowNotice(StormLocalization.Get("mail_delete_all_prompt"), () => { EmailCGMessage.CG_Delete_Email(true); }, null);
    }
}
