/*
 * Runs the tab where a player enters a friend's invite code. Opening shows the configured invite
 * gift icon, clears the input and waits for main invite info, which shows the input and OK button
 * only while invitationstatus is 0. Submitting an empty code shows a localized tip and sends
 * nothing.
 */
using UnityEngine;

public class InviteEnterCodeUIPage : MonoBehaviour
{
  public UIIconCtrl iconReward;
  public UIInput inputInviteCode;
  public UIButton btnOk;

  public void OpenThisPanel()
  {
    this.gameObject.SetActive(true);
    this.iconReward.SetInfo(StaticDataCenter.GetConstVO().invitegift, 12, 1, null);
    // Cleared on each open, because OnSubmitCodeBtnClicked sends whatever text the label holds.
    this.inputInviteCode.label.text = string.Empty;
    DynamicDataCenter.RequestData(EmDataType.InviteActiveMainInfo, new DynamicDataCenter.DataReceiveDelegate(this.SetInviteCodeInfo), true);
  }

  public void CloseThisPanel()
  {
    this.gameObject.SetActive(false);
    DynamicDataCenter.RemoveCallBack(EmDataType.InviteActiveMainInfo, new DynamicDataCenter.DataReceiveDelegate(this.SetInviteCodeInfo));
  }

  private void SetInviteCodeInfo(params object[] obj)
  {
    this.inputInviteCode.gameObject.SetActive(InviteDataCenter.inviteActiveData.invitationstatus == 0);
    this.btnOk.gameObject.SetActive(InviteDataCenter.inviteActiveData.invitationstatus == 0);
  }

  public void OnSubmitCodeBtnClicked()
  {
    if (string.IsNullOrEmpty(this.inputInviteCode.label.text))
      UIPopTipsManager.PopText(StormLocalization.Get("InviteCode_Cannot_NULL"), true, "ffffff");
    else
      ShareCGMessage.CG_Invitation(this.inputInviteCode.label.text, true);
  }
}
