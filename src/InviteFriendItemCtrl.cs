/*
 * Fills one row of the invite reward grid from an InviteTemplateVO: the invite threshold, up to
 * three reward icons and one of three button states. A row counts as reached once the player's
 * invitationcount is at least the row's inviteNum. A reached row then shows claim or
 * already-claimed, depending on whether its id is in inviteRewardidlist. Clicking claim sends the
 * row id to the server.
 */
using System;
using UnityEngine;

public class InviteFriendItemCtrl : UISuperGridItemCtrl
{
  public UILabel lblInviteFriendNum;
  public UIIconCtrl imgAwardIcon1;
  public UIIconCtrl imgAwardIcon2;
  public UIIconCtrl imgAwardIcon3;
  public GameObject objGetAwardBtn;
  public GameObject objNotReachBtn;
  public GameObject objAlreadyGetAwardBtn;
  private InviteTemplateVO inviteFriendItemData;
  private bool reachGetRewardFunc;

  public override void SetInfo(UISuperGridItemInfo data)
  {
    this.inviteFriendItemData = (InviteTemplateVO) data.mDataBase;
    // Example: inviteNum 5 is reached with an invitationcount of 5, but not with 4.
    this.reachGetRewardFunc = this.inviteFriendItemData.inviteNum <= InviteDataCenter.inviteActiveData.invitationcount;
    this.lblInviteFriendNum.text = this.inviteFriendItemData.inviteNum.ToString();
    // All icons are hidden first and re-shown only for slots with a positive amount, so an icon
    // shown by an earlier SetInfo on this item does not linger.
    this.imgAwardIcon1.gameObject.SetActive(false);
    this.imgAwardIcon2.gameObject.SetActive(false);
    this.imgAwardIcon3.gameObject.SetActive(false);
    if (this.inviteFriendItemData.itemRewardAmount1 > 0)
    {
      this.imgAwardIcon1.gameObject.SetActive(true);
      this.imgAwardIcon1.SetInfo(this.inviteFriendItemData.itemRewardID1, this.inviteFriendItemData.itemRewardType1, this.inviteFriendItemData.itemRewardAmount1, (object[]) null);
    }
    if (this.inviteFriendItemData.itemRewardAmount2 > 0)
    {
      this.imgAwardIcon2.gameObject.SetActive(true);
      this.imgAwardIcon2.SetInfo(this.inviteFriendItemData.itemRewardID2, this.inviteFriendItemData.itemRewardType2, this.inviteFriendItemData.itemRewardAmount2, (object[]) null);
    }
    if (this.inviteFriendItemData.itemRewardAmount3 > 0)
    {
      this.imgAwardIcon3.gameObject.SetActive(true);
      this.imgAwardIcon3.SetInfo(this.inviteFriendItemData.itemRewardID3, this.inviteFriendItemData.itemRewardType3, this.inviteFriendItemData.itemRewardAmount3, (object[]) null);
    }
    // Exactly one button ends up active: not-reached below the threshold, otherwise claim or
    // claimed depending on the id list.
    this.objGetAwardBtn.SetActive(this.reachGetRewardFunc && !InviteDataCenter.inviteRewardidlist.Contains(this.inviteFriendItemData.id));
    this.objAlreadyGetAwardBtn.SetActive(this.reachGetRewardFunc && InviteDataCenter.inviteRewardidlist.Contains(this.inviteFriendItemData.id));
    this.objNotReachBtn.SetActive(!this.reachGetRewardFunc);
  }

  public void OnBtnGetAwardClick()
  {
    ShareCGMessage.CG_Get_InvitationReward(this.inviteFriendItemData.id, true);
  }
}
