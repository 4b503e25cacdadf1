/*
 * Drives the invite-friends tab. Opening requests the player's invite data and registers callbacks
 * that fill the invited count, the player's own invite code and the reward grid from
 * InviteDataCenter. The grid is rebuilt both when main invite info arrives and when the
 * claimed-reward id list changes, so the claim buttons follow server updates. CloseThisPanel
 * removes the three registrations made by OpenThisPanel. The code can also be copied through
 * AndroidIntraction or shared through WeiXinUtil.
 */
using UnityEngine;

public class InviteFriendUIPage : MonoBehaviour
{
  public UISuperGrid inviteFriendGrid;
  public GameObject prefabInviteFriendItem;
  public GameObject inviteBtn;
  public UILabel lblinvitedNum;
  public UILabel lblinviteCode;

  public void OpenThisPanel()
  {
    this.inviteBtn.SetActive(false);
    this.gameObject.SetActive(true);
    ShareCGMessage.CG_Get_Invitation(true);
    DynamicDataCenter.RequestData(EmDataType.InviteActiveMainInfo, new DynamicDataCenter.DataReceiveDelegate(this.SetInviteInfo), true);
    // Registering the grid handler for two data types means it runs once for each, and each run
    // rebuilds the whole list.
    DynamicDataCenter.RequestData(EmDataType.InviteActiveMainInfo, new DynamicDataCenter.DataReceiveDelegate(this.UpdateInviteFriendGridUI), true);
    DynamicDataCenter.RequestData(EmDataType.InviteRewardidInfo, new DynamicDataCenter.DataReceiveDelegate(this.UpdateInviteFriendGridUI), true);
  }

  public void CloseThisPanel()
  {
    this.gameObject.SetActive(false);
    DynamicDataCenter.RemoveCallBack(EmDataType.InviteActiveMainInfo, new DynamicDataCenter.DataReceiveDelegate(this.SetInviteInfo));
    DynamicDataCenter.RemoveCallBack(EmDataType.InviteActiveMainInfo, new DynamicDataCenter.DataReceiveDelegate(this.UpdateInviteFriendGridUI));
    DynamicDataCenter.RemoveCallBack(EmDataType.InviteRewardidInfo, new DynamicDataCenter.DataReceiveDelegate(this.UpdateInviteFriendGridUI));
  }

  private void SetInviteInfo(params object[] obj)
  {
    this.lblinvitedNum.text = InviteDataCenter.inviteActiveData.invitationcount.ToString();
    this.lblinviteCode.text = InviteDataCenter.inviteActiveData.invitationnum;
  }

  private void UpdateInviteFriendGridUI(params object[] obj)
  {
    this.inviteFriendGrid.SetInfoList<InviteTemplateVO>(InviteDataCenter.inviteTemplateVOLst, this.prefabInviteFriendItem, false, false);
  }

  public void OnCopyCodeBtnClicked()
  {
    // The code is passed as the only element of an object array.
    AndroidIntraction.CopyText(new object[1]{ (object) InviteDataCenter.inviteActiveData.invitationnum.ToString() });
    UIPopTipsManager.PopText(StormLocalization.Get("InviteCode_Copy_OK"), true, "ffffff");
  }

  public void OnInviteFriendBtnClicked()
  {
    // The localized InviteCode_ToWeiXin text gets the invite code as its {0} argument and is
    // posted to the timeline scene.
    WeiXinUtil.GetInstance().SendTextMessage(string.Format(StormLocalization.Get("InviteCode_ToWeiXin"), (object) InviteDataCenter.inviteActiveData.invitationnum), WeiXinUtil.SceneType.WXSceneTimeline, new CommonDefine.voidfunc(this.ShareCallBack));
  }

  public void ShareCallBack()
  {
  }
}
