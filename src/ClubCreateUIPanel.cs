/*
 * Form for creating a club. It is opened with a club name and mark as its first two arguments,
 * which are written into the inputs. While the static flag is set, an open first resets the form:
 * cost label, empty inputs and default join settings. The OK button validates name and mark, then
 * either sends the create request with the join settings or opens the diamond source panel if
 * diamonds are short.
 */
using UnityEngine;
using com.belsara.fengbao.message;

public class ClubCreateUIPanel : UIPanelCtrlBase
{
	public UIInput inputClubNameTxt;
	public UIInput inputClubMarkTxt;
	public UILabel lblCreatConsume;                     // 创建公会需要消耗钻石数
	public ClubJoinSettingCtrl joinSettingCtrl;

	/// <summary>
	/// While true, the next open resets the form. It is cleared after the reset, so later opens
	/// only replace the name and mark and keep the edited join settings.
	/// </summary>
	public static bool isOpenPanel = true;

	protected override void _OnOpen(params object[] obj){
		if (isOpenPanel) {
			InitUI ();
			isOpenPanel = false;
		}

		// The open arguments must contain at least two strings, name first.
		string name = (string)obj [0];
		string mark = (string)obj [1];
		RefreshName (name, mark);
	}

	private void InitUI()
	{
		lblCreatConsume.text	= StaticDataCenter.GetClubConstVO().createMoney.ToString();

		inputClubNameTxt.label.text		= string.Empty;
		inputClubMarkTxt.label.text		= string.Empty;
		// Type 1, level -1 (which ClubJoinSettingCtrl.SetData maps to the minimum level), VIP 0.
		joinSettingCtrl.SetData(1, -1, 0);
	}

	private void RefreshName(string clumName, string clubMark){
		inputClubNameTxt.label.text = clumName;
		inputClubMarkTxt.label.text = clubMark;
	}

	#region UI响应事件

	public void OnBtnCreatClubOKClicked()
	{
		if (string.IsNullOrEmpty (inputClubNameTxt.label.text))
			return;
		if (string.IsNullOrEmpty (inputClubMarkTxt.label.text))
			return;

		// A newline or a character count above club_name_max rejects the name with a tip. The mark
		// uses the same check against club_name_symbol_max.
		if (inputClubNameTxt.label.text.Contains ("\n") || MUtils.GetCharactorCount (inputClubNameTxt.label.text) > StaticDataCenter.GetConstVO ().club_name_max) {
			UIPopTipsManager.PopText (StormLocalization.Get ("ClubRename_WordCountLimit"));
			return;
		}

		if (inputClubMarkTxt.label.text.Contains ("\n") || MUtils.GetCharactorCount (inputClubMarkTxt.label.text) > StaticDataCenter.GetConstVO ().club_name_symbol_max) {
			UIPopTipsManager.PopText (StormLocalization.Get ("ClubMark_WordCountLimit"));
			return;
		}

		// With too few diamonds the request is not sent, and the material source panel opens for
		// diamonds instead.
		if (RoleDataCenter.roleInfoData.roleResBean.diamond < StaticDataCenter.GetClubConstVO ().createMoney) {
			UIPanelManagerGlobal.GetInstance().OpenPanel ("MaterialOriginPanel", 0, EItemType.Diamond);
		} else {
			ClubCGMessage.CG_Create_Club (inputClubNameTxt.label.text, 
			                             inputClubMarkTxt.label.text,
                                         joinSettingCtrl.limitType, 
                                         joinSettingCtrl.limitLevel, 
                                         joinSettingCtrl.limitVip);
		}
	}

	public void OnBtnRandomNameClicked()
	{
        ClubCGMessage.CG_ReFresh_Club_Name();
	}

	#endregion
}
