/*
 * Grid row for one mail in the mail list. SetInfo clears the highlight and takes the MailData from
 * the grid data. It formats the localized title with its parameters and shows the mail's age and
 * the read or unread icon. The attachment marker is shown only for mails with rewards not yet
 * claimed. The check handler sends a read request for the row's mail.
 */
using UnityEngine;

public class UIMailItem : UISuperGridItemCtrl
{
    public MailData mailData;
    public UISprite select;
    public UIImageCtrl icom;
    public UILabel time;
    public UILabel title;
    public GameObject fujian;
    
    public override void SetInfo(UISuperGridItemInfo data)
    {
        // The highlight is cleared first. Selection is applied separately by the grid.
        SetSelectedState(false);
        mailData = data.mDataBase as MailData;

        if (mailData != null && mailData.email != null)
        {
            title.text = string.Format(StormLocalization.Get(mailData.email.title), mailData.email.titleParamList.ToArray());
        }

        ShowTime();
        ShowIcon();

        // A claimed mail never shows the marker, even though its reward list is still filled.
        if (mailData.email.status == (int)EmMailStatus.ACQUIRED)
        {
            fujian.SetActive(false);
        }
        else if (mailData.email.rewardDataList.Count > 0)
        {
            fujian.SetActive(true);
        }
        else
        {
            fujian.SetActive(false);
        }
    }

    /// <summary>
    /// The age is the server time minus the creation time, with the units taken to be milliseconds.
    /// Integer division rounds down. For example, 90,000,000 ms is 25 hours and shows as 1 day, and
    /// 5,400,000 ms shows as 1 hour. Anything under a minute, negative values included, shows the
    /// seconds text with no number.
    /// </summary>
    void ShowTime()
    {
        long diffTime = SystemDataCenter.GetServerTime() - mailData.email.createtime;
        long minuteTime = 1 * 60 * 1000;
        long hourTime = 60 * minuteTime;
        long dayTime = 24 * hourTime;
        if (diffTime >= dayTime)
        {
            time.text = string.Format(StormLocalization.Get("MAIL_TIME_DAY"), diffTime/dayTime);
        }
        else if (diffTime < dayTime && diffTime >= hourTime)
        {
            time.text = string.Format(StormLocalization.Get("MAIL_TIME_HOUR"), diffTime / hourTime);
        }
        else if (diffTime < hourTime && diffTime >= minuteTime)
        {
            time.text = string.Format(StormLocalization.Get("MAIL_TIME_MINUTE"), diffTime / minuteTime);
        }
        else
        {
            time.text = StormLocalization.Get("MAIL_TIME_SECOND");
        }
    }

    void ShowIcon()
    {
        // Unread mails use one image ID, and read or claimed mails use another. Any other status
        // leaves the icon as it was.
        if (mailData.email.status == (int)EmMailStatus.UNREAD)
        {
            icom.SetImage(9003001);
        }
        else if (mailData.email.status == (int)EmMailStatus.READ 
            || mailData.email.status == (int)EmMailStatus.ACQUIRED)
        {
            icom.SetImage(9003002);
        }
    }

    /// <summary>
    /// The row's own highlight sprite follows the selection state before the base class records it.
    /// </summary>
    public override void SetSelectedState(bool tf)
    {
        select.gameObject.SetActive(tf);
        base.SetSelectedState(tf);
    }

    public void OnAnnexClick()
    {
    }

    public void OnCheckClick()
    {
        EmailCGMessage.CG_Read_Email(mailData.email.key, true);
    }
}
