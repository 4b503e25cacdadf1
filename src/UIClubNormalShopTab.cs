/*
 * Shows the club normal shop tab. The grid is built from the club normal shop list, dropping
 * limited items (shopModel 2) that have none left, and is sorted by compareClubShopData, which the
 * reward shop tab also uses. A buy reply for mall type 7 rebuilds the list.
 */
using System.Collections.Generic;

using UnityEngine;

public class UIClubNormalShopTab : UIShopTab {
	public UISuperGrid shopItemGrid;
	public GameObject shopItemPerfab;

	public override void OnOpen(params object[] obj)
	{
		base.OnOpen(obj);
		DynamicDataCenter.RequestData(EmDataType.SHOP_BUY,new DynamicDataCenter.DataReceiveDelegate(ShopBuyUpdata),true);
		RefreshNormalShop();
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
		if (msg.mallInfo.mallType == 7)
		{
			RefreshNormalShop();
		}
	}
	void RefreshNormalShop()
	{
		List<ShopData> list = new List<ShopData> ();
		int roleVip = RoleDataCenter.roleInfoData.roleInfoBean.vipLv;
		//先条件筛选
		foreach (ShopData data in ShopDataCenter.clubNormalShopList) {
			if(data.tmpl.shopModel == 2 && data.num == 0)
			{//限购0个的物品
				continue;
			}
			list.Add(data);
		}
		//排序
		list.Sort (compareClubShopData);
		RefreshGrid (list);
	}

	void RefreshGrid(List<ShopData> list)
	{
		shopItemGrid.ClearObjList ();
		if (list == null || list.Count == 0) {
			return;
		}
		shopItemGrid.SetInfoList<ShopData> (list, shopItemPerfab);
		shopItemGrid.SetCallBackFunction (this.gameObject,"OnShopItemClick");
	}

	/// <summary>
	/// Buyable items come first, ordered by sort. Among unbuyable items, one whose club-level
	/// requirement is above the club's level comes first, then one whose VIP requirement is above
	/// the player's, then the lower VIP requirement, then sort. Example: with both items unbuyable
	/// and a club level of 3, left needs level 5 and right needs level 2; true.CompareTo(false) is
	/// 1, negated to -1, so left is placed first.
	/// </summary>
	public static int compareClubShopData(ShopData leftData, ShopData rightData)
	{
		int roleVip = RoleDataCenter.roleInfoData.roleInfoBean.vipLv;
		int clubLv = ClubDataCenter.clubInfo.lv;
		if (rightData == null) {
			return 1; 
		}
		bool leftBuy = isCanBuy (leftData);
		bool rightBuy = isCanBuy (rightData);

		if (leftBuy == rightBuy) {
			//都可以买，按shop表里的字段排序
			if(leftBuy)
			{
				return leftData.tmpl.sort.CompareTo (rightData.tmpl.sort);
			}
			//如果都不能买，按军团等级最高优
			bool leftIslv4RankLow = leftData.tmpl.ranking > clubLv;
			bool rightIslv4RankLow = rightData.tmpl.ranking > clubLv;
			//军团等级高的优先
			if(leftIslv4RankLow == rightIslv4RankLow)
			{
				//军团等级相同，如果都不能买，按VIP最高优先
				bool leftIsVip4RankLow = leftData.tmpl.vip > roleVip;
				bool rightIsVip4RankLow = rightData.tmpl.vip > roleVip;
				//都限制vip
				//两个都不能买，需要等级低的排在前面
				if(leftIsVip4RankLow == rightIsVip4RankLow){
					//如果两个VIP等级是一样的，就按sort排序（QA要求）
					if(leftData.tmpl.vip == rightData.tmpl.vip){
						return leftData.tmpl.sort.CompareTo (rightData.tmpl.sort);
					}
					return leftData.tmpl.vip.CompareTo(rightData.tmpl.vip);
				}
				//需要vip高的排在前面
				return -leftIsVip4RankLow.CompareTo(rightIsVip4RankLow);
			}
			//军团等级高的排在前面
			//只有一个条件需求不满足
			return -leftIslv4RankLow.CompareTo(rightIslv4RankLow);
		}
		//可以买的优先
		else if (leftBuy) {
			return -1;
		} else {
			return 1;
		}
	}

	static bool isCanBuy(ShopData data)
	{
		int roleVip = RoleDataCenter.roleInfoData.roleInfoBean.vipLv;
		int clubLv = ClubDataCenter.clubInfo.lv;
		// An item is buyable when it is unlimited, has stock left or is a growth item, and both
		// the VIP and club-level requirements are met; for example, a VIP 3 player can never buy
		// an item that needs VIP 4.
		return (data.tmpl.shopModel == 1 || //没有限购
		        data.num > 0 ||	//还有限购个数
		        data.tmpl.isGrowth > 0) && //成长商品
		       roleVip >= data.tmpl.vip && //vip可买
		        !(clubLv < data.tmpl.ranking); //达到军团等级
	}
}
