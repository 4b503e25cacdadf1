/*
 * Page that shows the club's red packets in a fixed list of slot controls. Opening activates the
 * page and subscribes to the club red-packet data and the club's public info. Both callbacks
 * refill the slots, so an update to club info also reruns each slot's checks. Closing hides the
 * page and removes both callbacks.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using StaticData;

/// <summary>
/// 公会红包界面
/// </summary>
public class ClubRedPacketClubPage : MonoBehaviour {

	public List<ClubRedPacketClubCtrl> clubRedPacketItems;
	
	public void OpenThisPanel () {
		
		gameObject.SetActive(true);
        DynamicDataCenter.RequestData(EmDataType.CLUB_CLUB_REDPACKET_INFO, UpdateServerData, true);
        DynamicDataCenter.RequestData(EmDataType.CLUB_PUBLIC_INFO, UpdateTemData, true);
	}
	public void CloseThisPanel () {
		
		gameObject.SetActive(false);
		DynamicDataCenter.RemoveCallBack(EmDataType.CLUB_CLUB_REDPACKET_INFO, UpdateServerData);
		DynamicDataCenter.RemoveCallBack(EmDataType.CLUB_PUBLIC_INFO, UpdateTemData);

	}

    /// <summary>
    /// 策划未提供批量读取策划数据表接口，先用此方法读取临时数据。
    /// </summary>
    /// <param name="objs"></param>
    private void UpdateTemData(params object[] objs) {

        UpdateServerData();
    }
	private void UpdateServerData(params object[] objs) {

		int index = 0;
		// Entries are matched to slots by position. Entries beyond the slot count are logged as
		// errors and skipped, and slots beyond the entry count keep their previous data.
		foreach (ClubGiftInfoBean clubGiftInfoBean in ClubRedPacketDataCenter.clubGiftInfoList) {
			if (index >= clubRedPacketItems.Count) {
				Debug.LogError("（BUG！！）服务器发过来的公会红包个数不是三个，而是" + ClubRedPacketDataCenter.clubGiftInfoList.Count + "个");
			} else {
				clubRedPacketItems[index].SetServerData(clubGiftInfoBean);
			}
			index++;
		}
    }
}
