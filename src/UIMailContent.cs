/*
 * Body view for one open mail. OnOpen marks an unread mail as read on the server and replaces
 * "$key" content parameters with their localized text. It then formats the body and sets up the
 * reward grid, the claim buttons and the battle-report button from the mail's data. The claim
 * button sends the attachment request, and the report button requests the linked PvP battle
 * report.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIMailContent : MonoBehaviour
{
    MailData mailData;
    public UILabel content;

    public GameObject itemPerfab;
    public AwardGridCtrl itemGrid;

    public GameObject useBtn;
    public GameObject unUseBtn;

    public GameObject viewPvp;

    public void OnOpen(MailData mailData)
    {
        gameObject.SetActive(true);
        this.mailData = mailData;

        // The read request is sent only once, when the mail is first opened in the unread state.
        if (mailData.email.status == (int)EmMailStatus.UNREAD)
        {
            EmailCGMessage.CG_Read_Email(mailData.email.key, true);
        }
        // Parameters are replaced in place in the mail's own list. A "$item_name" entry becomes
        // the localized text of "item_name", so later opens find text that no longer starts with
        // "$".
        for (int i = 0; i < mailData.email.contentParamList.Count; i++ )
        {
            if(!string.IsNullOrEmpty(mailData.email.contentParamList[i])
                && mailData.email.contentParamList[i].StartsWith("$"))
            {
                string key = mailData.email.contentParamList[i].Substring(1);
                mailData.email.contentParamList[i] = StormLocalization.Get(key);
            }
        }

        content.text = string.Format(StormLocalization.Get(mailData.email.content), mailData.email.contentParamList.ToArray());

        // For a mail with rewards, an already-claimed mail shows the disabled button and any other
        // status shows the claim button. Mails without rewards only hide the claim button, and
        // only when one is assigned.
        if (mailData.email.rewardDataList.Count > 0)
        {
            if (mailData.email.status == (int)EmMailStatus.ACQUIRED)
            {
                unUseBtn.SetActive(true);
                useBtn.SetActive(false);
            }
            else
            {
                unUseBtn.SetActive(false);
                useBtn.SetActive(true);
            }
            RefreshItemList(mailData.email.rewardDataList);
        }
        else if (useBtn != null)
        {
            useBtn.SetActive(false);
        }

        // Only a positive battle record ID shows the view-battle button.
        if (mailData.email.battleinfoid > 0)
        {
            viewPvp.SetActive(true);
        }
        else
        {
            viewPvp.SetActive(false);
        }
    }

    public void OnClose()
    {
        gameObject.SetActive(false);
    }
    
    private void RefreshItemList(List<RewardData> list)
    {
        itemGrid.ShowAwards(list);
    }

    public void OnAnnexClick()
    {
        if (mailData == null)
        {
            return;
        }

        // The claim button is hidden as soon as the request is sent, without waiting for the
        // server's reply.
        EmailCGMessage.CG_Receive_Annex(mailData.email.key, true);
        useBtn.SetActive(false);
    }

    public void OnViewPvpClick()
    {
        if (mailData.email.battleinfoid > 0)
        {
            PvpCGMessage.CG_PVP_Battle_Report(mailData.email.battleinfoid, true);
        }
    }
}
