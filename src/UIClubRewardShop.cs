/*
 * Shows the club reward shop tab: the whole club reward shop list, unfiltered, sorted by
 * UIClubNormalShopTab.compareClubShopData and placed in the grid. A buy reply for mall type 8
 * rebuilds it; the subscription is made on open and removed on close.
 */
using System.Collections.Generic;

using UnityEngine;

public class UIClubRewardShop : UIShopTab {
	public UISuperGrid shopItemGrid;
	public GameObject shopItemPerfab;
	public override void OnOpen(params object[] obj)
	{
		base.OnOpen(obj);
		DynamicDataCenter.RequestData(EmDataType.SHOP_BUY,new DynamicDataCenter.DataReceiveDelegate(ShopBuyUpdata),true);
		RefreshRewardShop();
	}
	
	public override void OnClose()
	{
		base.OnClose ();
		DynamicDataCenter.RemoveCallBack (EmDataType.SHOP_BUY, new DynamicDataCenter.DataReceiveDelegate(ShopBuyUpdata));
	}
	
	public void ShopBuyUpdata(params object[] paras)
	{
		if (paras.Length <= 0)
		{
			return;
		}
		GC_Buy_Mall_Msg msg = (GC_Buy_Mall_Msg)paras[0];
		if (msg.mallInfo.mallType == 8)
		{
			RefreshRewardShop();
		}
	}
	void RefreshRewardShop()
	{
		List<ShopData> list = new List<ShopData> ();
		int roleVip = RoleDataCenter.roleInfoData.roleInfoBean.vipLv;
		foreach (ShopData data in ShopDataCenter.clubRewardShopList) {
			list.Add(data);
		}
		//排序
		list.Sort (UIClubNormalShopTab.compareClubShopData);
		RefreshGrid (list);
	}
	
	void RefreshGrid(List<ShopData> list)
	{
		// The grid is cleared first so that an empty list leaves no old items behind.
		shopItemGrid.ClearObjList ();
		if (list == null || list.Count == 0) {
			return;
		}
		shopItemGrid.SetInfoList<ShopData> (list, shopItemPerfab);
		shopItemGrid.SetCallBackFunction (this.gameObject,"OnShopItemClick");
	}
}
