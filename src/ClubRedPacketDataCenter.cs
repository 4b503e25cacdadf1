/*
 * Caches the player's club red-packet data: send and pick counts, packets the player can claim,
 * packets the player sent, and club-wide packets. Each setter or updater stores the server data
 * and notifies listeners through DynamicDataCenter.ReceiveData under its EmDataType. The Is*
 * checks compare this cache with limits from club template data.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class ClubRedPacketDataCenter : MonoBehaviour {
	
	public const int REDPACKET_ALREADY_GET = 1;
	public const int REDPACKET_NOT_GET = 0;
	
	public const int REDPACKET_SYSTEM_COIN = 1;
	public const int REDPACKET_SYSTEM_DIAMOND = 2;
	public const int REDPACKET_SYSTEM_ITEM = 3;
	public const int REDPACKET_ROLE_COIN = 4;
	public const int REDPACKET_ROLE_DIAMOND = 5;
	public const int REDPACKET_ROLE_ITEM = 6;

	
	public const int	ALLOW_ANYONE_ENTER = 1;	
	public const int	NEED_APPLY	= 2;	
	public const int	FORBIDDEN_ANYONE_ENTER	= 3;	
	
	public static int sendTimes;
	public static int getTimes;
	
	public static ClubRedPacketSendChooseItem ChoosedSendPacketCtrl;
	
	/// <summary>
	/// Operation codes for the Update*GiftInfoList methods: 0 deletes, 1 adds, 2 replaces.
	/// </summary>
	public static int UpdateDelete = 0;
	public static int UpdateAdd = 1;
	public static int UpdateModify = 2;
	
	public static List<RoleGiftInfoBean> roleGiftInfoList = new List<RoleGiftInfoBean>();
	public static List<MyGiftInfoBean> myGiftInfoList = new List<MyGiftInfoBean>();
	public static List<ClubGiftInfoBean> clubGiftInfoList = new List<ClubGiftInfoBean>();
	
	public static void UpdateCPSendTimes(int msg)
	{
		sendTimes = msg;
		DynamicDataCenter.ReceiveData(EmDataType.CLUB_REDPACKET_SEND_TIMES, msg);
	}
	
	public static void UpdateCPGetTimes(int msg)
	{
		getTimes = msg;
		DynamicDataCenter.ReceiveData(EmDataType.CLUB_REDPACKET_PICK_TIMES, msg);
	}
	
	#region 接收个人红包
	public static void SetCPRoleGiftInfoList(List<RoleGiftInfoBean> msg)
	{
		roleGiftInfoList = msg;
		roleGiftInfoList.Sort(SortCPRoleGift);
		DynamicDataCenter.ReceiveData(EmDataType.CLUB_ROLE_REDPACKET_INFO, msg);
	}
	
	/// <summary>
	/// Unclaimed packets (isGet 0) come first, then lower giftState, then more remaining claims.
	/// feeNum 10 with useNum 3 leaves 7 and sorts before feeNum 10 with useNum 8, which leaves 2.
	/// </summary>
	static int SortCPRoleGift(RoleGiftInfoBean beanA, RoleGiftInfoBean beanB)
	{
		if ( beanA.isGet != beanB.isGet)
		{
			return beanA.isGet.CompareTo(beanB.isGet);
		}
		if (beanA.giftState != beanB.giftState)
			return beanA.giftState.CompareTo(beanB.giftState);
	
		var vo1 = ClubFeeTemplateVODataCenter.GetTemplateVO(beanA.giftId);
		var vo2 = ClubFeeTemplateVODataCenter.GetTemplateVO(beanB.giftId);
		var canGetTimeA = vo1.feeNum - beanA.useNum;
		var canGetTimeB = vo2.feeNum - beanB.useNum;
		return canGetTimeB.CompareTo(canGetTimeA);
	}

	/// <summary>
	/// Deletes or replaces the first entry with the same giftKey, or appends. Any other operType
	/// changes nothing, but the list is still re-sorted. Listeners get the single packet, not the
	/// list.
	/// </summary>
	public static void UpdateCPRoleGiftInfoList(int operType, RoleGiftInfoBean msg)
	{
		if (operType == UpdateDelete)
        {
			for (var i = 0; i < roleGiftInfoList.Count; i++)
            {
				if (roleGiftInfoList[i].giftKey == msg.giftKey)
				{
					roleGiftInfoList.Remove(roleGiftInfoList[i]);
					break;
				}
			}
        }
        else if (operType == UpdateAdd)
        {
			roleGiftInfoList.Add(msg);
        }
        else if (operType == UpdateModify)
        {
            for (var i = 0; i < roleGiftInfoList.Count; i++)
            {
				if (roleGiftInfoList[i].giftKey == msg.giftKey)
                {
					roleGiftInfoList[i] = msg;
					break;
                }
            }
        }

		roleGiftInfoList.Sort(SortCPRoleGift);
		DynamicDataCenter.ReceiveData(EmDataType.CLUB_ROLE_REDPACKET_INFO, msg);
	}

	/// <summary>
	/// True when some packet is open (giftState 0), not yet taken by this player, and has claims
	/// left under its template's feeNum; packets with no template are skipped.
	/// </summary>
	public static bool IsRoleHaveCanGetRoleRedPacket()
    {
		foreach (var tmp in roleGiftInfoList)
        {
			if (tmp.giftState == 0 && tmp.isGet == 0)
            {
				var vo = ClubFeeTemplateVODataCenter.GetTemplateVO(tmp.giftId);
				if (vo!=null && tmp.useNum < vo.feeNum)
					return true;
			}
		}

		return false;
	}

	#endregion
	
	#region 我发出的红包
	public static void SetCPMyGiftInfoList(List<MyGiftInfoBean> msg)
	{
		// Keeps only the newest feeMsgNum entries by trimming the front of the passed list itself:
		// with a limit of 20 and 25 received, the first 5 go.
		if (msg.Count > StaticDataCenter.GetClubConstVO().feeMsgNum)
			msg.RemoveRange(0, msg.Count - StaticDataCenter.GetClubConstVO().feeMsgNum);
		myGiftInfoList = msg;
		DynamicDataCenter.ReceiveData(EmDataType.CLUB_MY_REDPACKET_INFO, msg);
	}
	
	public static void UpdateCPMyGiftInfoList(MyGiftInfoBean msg)
	{
		// Drops the oldest entry once the list holds feeMsgNum, so the append keeps it at that
		// size.
		if (myGiftInfoList.Count == StaticDataCenter.GetClubConstVO().feeMsgNum)
			myGiftInfoList.RemoveAt(0);
		myGiftInfoList.Add(msg);
		DynamicDataCenter.ReceiveData(EmDataType.CLUB_MY_REDPACKET_INFO, msg);
	}
	
	#endregion
	
	#region 公告公会红包
	public static void SetCPClubGiftInfoList(List<ClubGiftInfoBean> msg)
	{
		clubGiftInfoList = msg;
		DynamicDataCenter.ReceiveData(EmDataType.CLUB_CLUB_REDPACKET_INFO, msg);
	}
	
	/// <summary>
	/// Same delete, add and replace rules as UpdateCPRoleGiftInfoList, but the club list stays in
	/// arrival order.
	/// </summary>
	public static void UpdateCPClubGiftInfoList(int operType, ClubGiftInfoBean msg)
	{
		if (operType == UpdateDelete)
		{
			for (var i = 0; i < clubGiftInfoList.Count; i++)
			{
				if (clubGiftInfoList[i].giftKey == msg.giftKey)
				{
					clubGiftInfoList.Remove(clubGiftInfoList[i]);
					break;
				}
			}
		}
		else if (operType == UpdateAdd)
		{
			clubGiftInfoList.Add(msg);
		}
		else if (operType == UpdateModify)
		{
			for (var i = 0; i < clubGiftInfoList.Count; i++)
			{
				if (clubGiftInfoList[i].giftKey == msg.giftKey)
				{
					clubGiftInfoList[i] = msg;
					break;
				}
			}
		}
		DynamicDataCenter.ReceiveData(EmDataType.CLUB_CLUB_REDPACKET_INFO, msg);
	}
	
	#endregion
	
	/// <summary>
	/// True while picks stay strictly below getFeeLimit: with a limit of 5, 4 picks give true and 5
	/// give false. IsSendTimesEnough applies the same rule to sends.
	/// </summary>
	public static bool IsGetTimesEnough()
	{
		return StaticDataCenter.GetClubConstVO().getFeeLimit > getTimes;
	}
	
	public static bool IsSendTimesEnough()
	{
		return StaticDataCenter.GetClubConstVO().sendFeeLimit > sendTimes;
	}
	
	/// <summary>
	/// Orders fee templates by feeLevel ascending.
	/// </summary>
	public static int RedPackageSortFunc (ClubFeeTemplateVO rpA,  ClubFeeTemplateVO rpB)
	{	
		return rpA.feeLevel.CompareTo(rpB.feeLevel);
	}

	public static void RemoveAllData() 
	{
		sendTimes = 0;
		getTimes = 0;
		
		roleGiftInfoList.Clear();
		myGiftInfoList.Clear();
		clubGiftInfoList.Clear();
		
		DynamicDataCenter.RemoveDataAndRelatedCallBack(EmDataType.CLUB_REDPACKET_SEND_TIMES);
		DynamicDataCenter.RemoveDataAndRelatedCallBack(EmDataType.CLUB_REDPACKET_PICK_TIMES);
		DynamicDataCenter.RemoveDataAndRelatedCallBack(EmDataType.CLUB_ROLE_REDPACKET_INFO);
		DynamicDataCenter.RemoveDataAndRelatedCallBack(EmDataType.CLUB_MY_REDPACKET_INFO);
		DynamicDataCenter.RemoveDataAndRelatedCallBack(EmDataType.CLUB_CLUB_REDPACKET_INFO);
	}
}
