/*
 * Edits the current club's join conditions and its declaration. On open it loads the declaration
 * (localized default text if empty), allows editing it only when myJobTempData.declaration is 1,
 * and loads the setting widget from the club's stored limits. OK sends a modify request only when
 * a limit changed, and otherwise just closes. The declaration is validated and sent separately in
 * OnDeclarationModified.
 */
using System;
using UnityEngine;
using com.belsara.fengbao.message;

public class ClubJoinSettingPanel : UIPanelCtrlBase
{
    public ClubJoinSettingCtrl settingCtrl;
    public UIInput inputDeclaration;
	public GameObject inputTip;

    protected override void _OnOpen(params object[] obj)
    {
		inputDeclaration.value = string.IsNullOrEmpty (ClubDataCenter.noticeInfo.notice) ? StormLocalization.Get ("ClubNotice_Default") : ClubDataCenter.noticeInfo.notice;
        inputDeclaration.defaultText = inputDeclaration.value;
        // Disabling the collider blocks input to the field for any other job value. The hint
        // object follows the same condition.
        inputDeclaration.GetComponent<BoxCollider>().enabled = ClubDataCenter.myJobTempData.declaration == 1;
		inputTip.SetActive (ClubDataCenter.myJobTempData.declaration == 1);

        settingCtrl.SetData((int)ClubDataCenter.clubInfo.clubLimitJoinBean.limitCond, 
                            (int)ClubDataCenter.clubInfo.clubLimitJoinBean.limitLv, 
                            (int)ClubDataCenter.clubInfo.clubLimitJoinBean.limitVip);
    }

	protected override void _OnClose()
	{
		
	}
	
	protected override void _OnPause()
	{
		
	}
	
	protected override void _OnResume()
	{
		
	}

    #region UI响应事件

    public void OnOkBtnClicked() 
    {
        // Any difference from the stored type, level or VIP sends the change and leaves the panel
        // open.
        if (settingCtrl.limitType != ClubDataCenter.clubInfo.clubLimitJoinBean.limitCond ||
            settingCtrl.limitLevel != ClubDataCenter.clubInfo.clubLimitJoinBean.limitLv ||
            settingCtrl.limitVip != ClubDataCenter.clubInfo.clubLimitJoinBean.limitVip) 
        {
            ClubCGMessage.CG_Modify_Club_Apply(settingCtrl.limitType, settingCtrl.limitLevel, RoleDataCenter.roleInfoData.roleInfoBean.clubId, settingCtrl.limitVip);
		} else {
			CloseClick ();
		}
    }

	/// <summary>
	/// Newlines become spaces first. Then empty text shows a tip, unchanged text shows the success
	/// tip without sending, and text longer than declarationCount shows a tip. None of these paths
	/// closes the panel.
	/// </summary>
	public void OnDeclarationModified()
	{
        string str = inputDeclaration.value;
        str = str.Replace('\n', ' ');

        if (string.IsNullOrEmpty(str))
        {
            UIPopTipsManager.PopText(StormLocalization.Get("Id_General_InputCannotBeEmpty"));
			return;
        }

        if (ClubDataCenter.noticeInfo.notice == str)
        {
			UIPopTipsManager.PopText(StormLocalization.Get("ClubRename_Success"));
            return;
        }

        if (MUtils.GetCharactorCount(str) > StaticDataCenter.GetClubConstVO().declarationCount)
        {
			UIPopTipsManager.PopText(StormLocalization.Get("ClubNotice_MaxWords"));
            return;
        }

        ClubCGMessage.CG_Modify_Club_Notice(str, ClubDataCenter.clubInfo.id);
	}

    #endregion
}
