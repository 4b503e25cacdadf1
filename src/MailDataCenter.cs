/*
 * Keeps the player's mail in memory, ordered by MailData.CompareTo: unread first, then read, then
 * claimed, with unread and read mail newest first. A full list comes from GetMailList, update
 * messages add or delete single entries, and the read and claim messages change the status of a
 * mail. After a change the list is re-sorted or restatused, the main city red dot is recomputed
 * where shown, and DynamicDataCenter is notified with the list or the message. CheckMailList
 * serves the cache when present and otherwise asks the server.
 */
using System;
using System.Collections.Generic;
using FengBaoCommonData;
public class MailData : IComparable
{
    public Email email;

    public int CompareTo(object other)//要求列表按状态升序排列，同状态按创建时间降序
    {
        // Example: two unread mails created at 100 and 200 give -(100.CompareTo(200)) = 1, so the
        // newer one sorts first. A read mail against an unread one returns positive, so the unread
        // one comes first.
        MailData tem = (MailData)other;
        // A null other makes this mail sort before it.
        if (tem == null) return -1;
        if (email.status == tem.email.status)
        {
            if (email.status == MailDataCenter.NON_READ)    //未读列表
            {
                if (email.createtime == tem.email.createtime)
                    return 0;

                return -email.createtime.CompareTo(tem.email.createtime);
            }
            else if (email.status == MailDataCenter.READED) //已读列表
            {
                if (email.createtime == tem.email.createtime)
                    return 0;

                return -email.createtime.CompareTo(tem.email.createtime);
            }
            else if (email.status == MailDataCenter.USED_REWARD)//已领取列表
            {
                // Claimed mails compare equal to each other, and List.Sort is not stable, so their
                // relative order is not kept.
                return 0;
            }
            else
                return 0;
        }
        return email.status.CompareTo(tem.email.status);
    }
}

public class MailDataCenter
{
    /// <summary>
    /// Values of statusType in update messages; any other value leaves the list unchanged.
    /// </summary>
    const int DELETE = 0;
    const int ADD = 1;

    public const int NON_READ = 0;   //未读列表
    public const int READED = 1;     //已读列表
    public const int USED_REWARD = 2;//已领取列表

    public static List<MailData> mailList = null;
    public static void CheckMailList(bool showLoadingFlower = true)
    {
        // Cached data is re-sorted and sent at once, without a server round trip.
        if (mailList != null)
        {
            mailList.Sort();
            DynamicDataCenter.ReceiveData(EmDataType.GET_MAIL_LIST, new object[]{ mailList });
        }
        else
        {
            EmailCGMessage.CG_Get_EmailList(showLoadingFlower);
        }
    }

    public static void GetMailList(GC_Get_Email_List_Msg msg)
    {
        // Each full list rebuilds the cache from scratch.
        mailList = new List<MailData>();
        foreach (Email item in msg.getEmailList)
        {
            MailData emailItem = new MailData();
            emailItem.email = item;
            mailList.Add(emailItem);
        }
        mailList.Sort();
        SetMailRedPoint();
        DynamicDataCenter.ReceiveData(EmDataType.GET_MAIL_LIST, new object[] { mailList });
    }

    public static void UpdateMailList(GC_UpDate_Email_List_Msg msg)
    {
        // With no full list yet, the update's entries are not applied and a full fetch is
        // requested instead.
        if (mailList == null)
        {
            EmailCGMessage.CG_Get_EmailList(false);
            return;
        }
        foreach (Email item in msg.updateEmailList)
        {
            if (item.statusType == ADD)
            {
                MailData newItem = new MailData();
                newItem.email = item;
                if (newItem != null)
                {
                    mailList.Add(newItem);
                }
            }
            else if (item.statusType == DELETE)
            {
                // Only the first mail with a matching key is removed; the break is needed because
                // continuing to enumerate after Remove would throw.
                foreach (MailData e in mailList)
                {
                    if (e.email.key == item.key)
                    {
                        if (mailList != null)
                        {
                            mailList.Remove(e);
                        }
                        break;
                    }
                }

            }
        }
        mailList.Sort();
        SetMailRedPoint();
        DynamicDataCenter.ReceiveData(EmDataType.UPDATE_MAIL_LIST, new object[] { mailList });
    }

    public static void ReadEmail(GC_Read_Email_Msg msg)
    {
        // Every entry with the key is marked read; the list is not re-sorted here.
        foreach (MailData item in mailList)
        {
            if (item.email.key == msg.key)
            {
                item.email.status = READED;
            }
        }
        SetMailRedPoint();
        DynamicDataCenter.ReceiveData(EmDataType.CHECK_MAIL, new object[] { msg });
    }

    public static void ReceiveAnnex(GC_Receive_Annex_Msg msg)
    {
        foreach (MailData item in mailList)
        {
            if (item.email.key == msg.key)
            {
                item.email.status = USED_REWARD;
            }
        }
        DynamicDataCenter.ReceiveData(EmDataType.CHECK_ANNEX, new object[] { msg });
    }

    /// <summary>
    /// 统计未读邮件数量
    /// </summary>
    public static void SetMailRedPoint()
    {
        // The main city's mail red dot shows while any mail is unread.
        int num = 0;
        // Counts unread mail over the whole list, so the dot stays on while at least one unread
        // mail remains.
        foreach (MailData item in mailList)
        {
            if (item.email.status == NON_READ)
            {
                num++;
            }
        }
        if (MainCityUIPanel.instance != null)
            MainCityUIPanel.instance.mailRedicon.SetActive(num > 0);
    }

    public static void RemoveAllDatas()
    {
        if (mailList != null)
        {
            // The list is cleared and set to null, so CheckMailList will fetch again
            // instead of serving an empty cache.
            mailList.Clear();
            mailList = null;
        }
        // Callbacks for all four mail keys are dropped along with the data.
        DynamicDataCenter.RemoveDataAndRelatedCallBack(EmDataType.GET_MAIL_LIST);
        DynamicDataCenter.RemoveDataAndRelatedCallBack(EmDataType.UPDATE_MAIL_LIST);
        DynamicDataCenter.RemoveDataAndRelatedCallBack(EmDataType.CHECK_MAIL);
        DynamicDataCenter.RemoveDataAndRelatedCallBack(EmDataType.CHECK_ANNEX);
    }
}
