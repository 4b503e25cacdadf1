/*
 * Edits the club announcement. On open the input holds the current announcement, or localized
 * default text if it is empty. OK converts newlines to spaces, then rejects empty text, closes
 * without sending when the text is unchanged, and rejects text over the length limit; otherwise it
 * sends the change and closes.
 */
using System;
using UnityEngine;
using com.belsara.fengbao.message;

public class ClubInputNoticePanel : UIPanelCtrlBase
{
    public UIInput inputNotice;

    /// <summary>
    /// Called once when the panel closes, then cleared, so it does not fire again on a later close.
    /// </summary>
    public static VoidDelegate panelCloseCallback = null;

    protected override void _OnOpen(params object[] objs)
    {
        inputNotice.value = string.IsNullOrEmpty(ClubDataCenter.noticeInfo.affiche) ? StormLocalization.Get("ClubAffiche_Default") : ClubDataCenter.noticeInfo.affiche;
        inputNotice.defaultText = inputNotice.value;
    }
	
	protected override void _OnClose(){
		if (panelCloseCallback != null) {
			panelCloseCallback();
			panelCloseCallback = null;
		}
	}

    #region UI响应事件

    public void OnModifyOkBtnClicked()
    {
        string str = inputNotice.value;
        // Newlines become spaces before any check, so a line break counts as one character toward
        // the limit.
        str = str.Replace('\n', ' ');

        if (string.IsNullOrEmpty(str))
        {
            UIPopTipsManager.PopText(StormLocalization.Get("Id_General_InputCannotBeEmpty"));
            return;
        }

		// Unchanged text shows the success tip and closes without sending a request.
		if (ClubDataCenter.noticeInfo.affiche == str) {
			UIPopTipsManager.PopText (StormLocalization.Get ("ClubRename_Success"));
			CloseClick ();
			return;
		}

        if (MUtils.GetCharactorCount(str) > StaticDataCenter.GetClubConstVO().noticeCount)
        {
            UIPopTipsManager.PopText(StormLocalization.Get("ClubAffiche_MaxWords"));
            return;
        }

        ClubCGMessage.CG_Modify_Club_Affiche(str, ClubDataCenter.clubInfo.id);
        CloseClick();
    }

	public void OnModifyCancelBtnClicked()
	{
		CloseClick ();
	}

    #endregion
}
