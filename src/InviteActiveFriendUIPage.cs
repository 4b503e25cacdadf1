/*
 * Shows the active-friend tab of the invite panel. Opening activates the page, asks the server for
 * action counts and registers three DynamicDataCenter callbacks. These callbacks refill the
 * yesterday and today counters and the friend grid from InviteDataCenter. CloseThisPanel removes
 * the same three type and delegate pairs.
 */
using UnityEngine;

public class InviteActiveFriendUIPage : MonoBehaviour
{
  public UISuperGrid activeFriendGrid;
  public GameObject prefabActiveFriendItem;
  public UILabel lblLastActiveNum;
  public UILabel lblTodayActiveNum;

  public void OpenThisPanel()
  {
    this.gameObject.SetActive(true);
    ShareCGMessage.CG_Get_ActionCount(true);
    DynamicDataCenter.RequestData(EmDataType.InviteActiveCountInfo, new DynamicDataCenter.DataReceiveDelegate(this.SetActiveFriendInfo), true);
    // The grid handler is registered for both InviteActiveCountInfo and InviteActiveMainInfo, so
    // an update to either data type rebuilds the list.
    DynamicDataCenter.RequestData(EmDataType.InviteActiveCountInfo, new DynamicDataCenter.DataReceiveDelegate(this.UpdateActiveFriendGridUI), true);
    DynamicDataCenter.RequestData(EmDataType.InviteActiveMainInfo, new DynamicDataCenter.DataReceiveDelegate(this.UpdateActiveFriendGridUI), true);
  }

  public void CloseThisPanel()
  {
    this.gameObject.SetActive(false);
    DynamicDataCenter.RemoveCallBack(EmDataType.InviteActiveCountInfo, new DynamicDataCenter.DataReceiveDelegate(this.SetActiveFriendInfo));
    DynamicDataCenter.RemoveCallBack(EmDataType.InviteActiveCountInfo, new DynamicDataCenter.DataReceiveDelegate(this.UpdateActiveFriendGridUI));
    DynamicDataCenter.RemoveCallBack(EmDataType.InviteActiveMainInfo, new DynamicDataCenter.DataReceiveDelegate(this.UpdateActiveFriendGridUI));
  }

  private void SetActiveFriendInfo(params object[] obj)
  {
    this.lblLastActiveNum.text = InviteDataCenter.actionCountInfo.yestodayactivecount.ToString();
    this.lblTodayActiveNum.text = InviteDataCenter.actionCountInfo.todayactivecount.ToString();
  }

  private void UpdateActiveFriendGridUI(params object[] obj)
  {
    // Ignores its arguments and rebuilds the whole grid from the shared activeTemplateVOLst on
    // every call.
    this.activeFriendGrid.SetInfoList<ActiveTemplateVO>(InviteDataCenter.activeTemplateVOLst, this.prefabActiveFriendItem, false, false);
  }
}
