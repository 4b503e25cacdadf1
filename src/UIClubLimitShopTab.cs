/*
 * Runs the limited-time club shop tab. Opening subscribes to the show and buy replies and requests
 * shop type 2. Each show reply refills the grid and then schedules one of two things. If the
 * countdown is still running, a refresh is scheduled for when it ends. If the countdown is over
 * and the server hour matches the configured refresh hour, a repeat show request is scheduled
 * 50-59 seconds later. Buy replies show a success tip and update the item stored in buyShopItem.
 */
using System.Collections.Generic;

using UnityEngine;

public class UIClubLimitShopTab : UIShopTab {

	private const float ShowInterval = 60f;
	/// <summary>
	/// ShowShop stops polling once showTime reaches 50, and showTime is not reset on open or close,
	/// so the cap counts across the object's whole lifetime.
	/// </summary>
	private const float MaxTime = 50f;
	int showTime;

	public static UIPriceShopItem buyShopItem=null;


	public UISuperGrid shopItemGrid;
	public GameObject shopItemPerfab;

	public override void OnOpen(params object[] obj)
	{
		base.OnOpen(obj);
		DynamicDataCenter.RequestData(EmDataType.PRICE_SHOP_SHOW,new DynamicDataCenter.DataReceiveDelegate(ShopShow),true);
		DynamicDataCenter.RequestData(EmDataType.PRICE_SHOP_BUY,new DynamicDataCenter.DataReceiveDelegate(ShopBuy),true);
		SpecialPriceShopCGMessage.CG_Show_SpecialPriceShop (2);
	}

	public override void OnClose()
	{
		base.OnClose ();
		DynamicDataCenter.RemoveCallBack (EmDataType.PRICE_SHOP_SHOW, new DynamicDataCenter.DataReceiveDelegate(ShopShow));
		DynamicDataCenter.RemoveCallBack (EmDataType.PRICE_SHOP_BUY, new DynamicDataCenter.DataReceiveDelegate(ShopBuy));
		CancelInvoke ("ShowShop");
		CancelInvoke ("RefreshShop");
		buyShopItem = null;
	}

	void ShopShow(params object[] paras)
	{
		if (paras.Length == 0) {
			return;
		}
		GC_Show_SpecialPriceShop_Msg msg= paras[0] as GC_Show_SpecialPriceShop_Msg; 

		RefreshItemList (msg.specialPriceShopInfoList);
		if (msg.reFreshcdTime <= 0) {
			System.DateTime serverDateTime = SystemDataCenter.GetServerDateTime();
			CancelInvoke("ShowShop");
			// Integer math: the refresh time in milliseconds is converted to an hour value from 0 to
			// 23 before it is compared with the server hour.
			int ShowTime = ClubConstantTemplateVODataCenter.GetTemplateVO(1,true).clubGrabShopRefreshTime/(60*60*1000);
			// Only within that hour is a single delayed ShowShop scheduled; each later show reply
			// with a finished countdown schedules it again.
			if (serverDateTime.Hour == ShowTime)
			{
				System.Random random= new System.Random();
				int nextTime = random.Next(50,60);
				Invoke("ShowShop",nextTime);
			}
			return;
		} 
		CancelInvoke ("RefreshShop");
		// The countdown is in milliseconds; for example, 90000 becomes a RefreshShop call 90
		// seconds later.
		Invoke("RefreshShop",msg.reFreshcdTime/1000f);
	}

	public void  ShowShop(){
		showTime++;
		if (showTime >= MaxTime) {
			CancelInvoke("ShowShop");
			return;
		}
		SpecialPriceShopCGMessage.CG_Show_SpecialPriceShop (2);
	}

	public void RefreshShop(){
		SpecialPriceShopCGMessage.CG_Refresh_SpecialPriceShop (2);
	}

	void ShopBuy(params object[] paras)
	{
		if (paras.Length == 0) {
			return;
		}
		GC_Buy_SpecialPriceShop_Msg msg = paras [0] as GC_Buy_SpecialPriceShop_Msg;
		UIPopTipsManager.PopText (StormLocalization.Get ("ShopBuySuccess"), true);
		if (buyShopItem != null) {
			buyShopItem.Refresh (msg.specialPriceShopInfo);
		}
	}

	void RefreshItemList(List<SpecialPriceShopInfo> list)
	{
		shopItemGrid.SetInfoList(list, shopItemPerfab);
	}
}
