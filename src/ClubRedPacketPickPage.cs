/*
 * Page for picking red packets. Opening shows the page and subscribes to three data sets, each
 * with its own UI callback: the remaining pick count, this role's own pick records and the club
 * members' packets. Closing hides the page and unsubscribes the same three. The rank button
 * requests the ranking with the club id and the value 2.
 */
using UnityEngine;

/// <summary>
/// 工会领取红包界面
/// </summary>
public class ClubRedPacketPickPage : MonoBehaviour {
	
	public UILabel lblPickTimes;
	public UISuperGrid myGiftInfoGrid;						// 个人领取列表展示
	public GameObject prefabMyGiftItem;

	public UISuperGrid clubGiftInfoGrid;					// 其他玩家领取列表展示
	public GameObject prefabClubGiftItem;
	
	public void OpenThisPanel () {

		gameObject.SetActive(true);
		DynamicDataCenter.RequestData(EmDataType.CLUB_REDPACKET_PICK_TIMES, UpdatePickRedPacketTimes, true);
		DynamicDataCenter.RequestData(EmDataType.CLUB_MY_REDPACKET_INFO, SetMyGiftInfoGridUI, true);
		DynamicDataCenter.RequestData(EmDataType.CLUB_ROLE_REDPACKET_INFO, SetClubGiftInfoGridUI, true);
	}
	public void CloseThisPanel () {

		gameObject.SetActive(false);
		DynamicDataCenter.RemoveCallBack(EmDataType.CLUB_REDPACKET_PICK_TIMES, UpdatePickRedPacketTimes);
		DynamicDataCenter.RemoveCallBack(EmDataType.CLUB_MY_REDPACKET_INFO, SetMyGiftInfoGridUI);				
		DynamicDataCenter.RemoveCallBack(EmDataType.CLUB_ROLE_REDPACKET_INFO, SetClubGiftInfoGridUI);

	}

	private void UpdatePickRedPacketTimes(params object[] objs) {

		// Shows the club constant limit minus picks used, over the limit: getFeeLimit 5 and
		// getTimes 2 give 3/5.
		lblPickTimes.text = string.Format("{0}/{1}", StaticDataCenter.GetClubConstVO().getFeeLimit - ClubRedPacketDataCenter.getTimes, StaticDataCenter.GetClubConstVO().getFeeLimit);
		
	}

	/// <summary>
	/// 设置本个人领取红包记录展示
	/// </summary>
	/// <param name="objs"></param>
	private void SetMyGiftInfoGridUI(params object[] objs) {

		myGiftInfoGrid.SetInfoList<MyGiftInfoBean>(ClubRedPacketDataCenter.myGiftInfoList, prefabMyGiftItem);
	}
	/// <summary>
	/// 设置公会其他玩家的红包领取情况
	/// </summary>
	/// <param name="objs"></param>
	private void SetClubGiftInfoGridUI(params object[] objs) {
		
		// Rebuilds the whole grid from the data center's current list every time this data
		// arrives.
		clubGiftInfoGrid.SetInfoList<RoleGiftInfoBean>(ClubRedPacketDataCenter.roleGiftInfoList, prefabClubGiftItem);
	}

    public void OnRankBtnClicked() {
        ClubGiftCGMessage.CG_Show_RoleSendGiftRank(ClubDataCenter.clubInfo.id, 2);
    }
}
