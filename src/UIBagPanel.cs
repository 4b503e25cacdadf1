/*
 * Bag panel listing items in a grid padded with empty slots up to the bag capacity. Opening
 * registers two DynamicDataCenter callbacks, which closing removes. Item updates hide the detail
 * view and rebuild the grid, and a compose message opens the equipment detail panel. A click shows
 * an item's detail or, after onSellClick, adds a sellable slot to sellList.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIBagPanel:UIPanelCtrlBase
{
	public UISuperGrid bagItemGrid;

	public GameObject bagItemPrefab;

	public GameObject itemDetail;

	public GameObject backBtn;

	public UILabel gridLimitLabel;

	public GameObject noSelectLabel;

	private bool isSellMode;

	private List<object> sellList;

	private GridAdapter itemGridAdapter;

	/// <summary>
	/// Equal means the same reference, or both items have bag info with the same key; null on
	/// either side is unequal. A non-ItemDataInfo argument fails the cast.
	/// </summary>
	private bool isItemEquel(object leftObj, object rightObj)
	{
		if (rightObj == null || leftObj == null)
			return false;
		if (leftObj == rightObj)
			return true;
		ItemDataInfo leftItem = (ItemDataInfo)leftObj;
		ItemDataInfo rightItme = (ItemDataInfo)rightObj;
		if (leftItem.itemBagInfo == null || rightItme.itemBagInfo == null)
			return false;
		if (leftItem.itemBagInfo.key == rightItme.itemBagInfo.key)
			return true;
		return false;
	}

	protected override void _OnOpen(params object[] obj)
	{
		base._OnOpen(obj);
		this.isSellMode = false;
		// The adapter component is added once and reused on later opens, but it is re-initialised
		// each time.
		if (this.itemGridAdapter == null)
		{
			this.itemGridAdapter = this.gameObject.AddComponent<GridAdapter>();
		}
		this.itemGridAdapter.Init(this.bagItemGrid, this.isItemEquel);

		DynamicDataCenter.RequestData(EmDataType.ITEM_IN_SLOT, this.itemDataUpdate, true);

		// 合成装备请求
		DynamicDataCenter.RequestData(EmDataType.BAG_COMPOSE_EQUIP, BagComposeEquip, true);

		// Each open starts a fresh sell list, with sell mode off.
		this.sellList = new List<object>();

	}
	protected override void _OnClose()
	{
		base._OnClose();
		DynamicDataCenter.RemoveCallBack(EmDataType.ITEM_IN_SLOT, this.itemDataUpdate);

		DynamicDataCenter.RemoveCallBack(EmDataType.BAG_COMPOSE_EQUIP, BagComposeEquip);
	}

	public void itemDataUpdate(params object[] paras)
	{
		TDDebug.LogUI(" bagui :  itemDataUpdate");
		this.hideAllDetail();
		this.refreshItemGrid();

	}
	public void BagComposeEquip(params object[] paras)
	{
		// Calls without a message are ignored; the first argument must be a
		// GC_Compose_BagInfo_Msg.
		if (paras.Length == 0)
			return;
		GC_Compose_BagInfo_Msg msg = (GC_Compose_BagInfo_Msg)paras[0];

		UIPanelManagerGlobal.GetInstance().OpenPanel("EquipDetailPanel", new object[]{msg.itemId,0L,true});
	}


	public void refreshItemGrid()
	{
		//itembag's model 
		List<ItemDataInfo> basicList = BagDataCenter.GetItemsInBag();
		List<ItemDataInfo> bagList = new List<ItemDataInfo>();
		int itemCapcity = 0;
		foreach(ItemDataInfo itemInfo in basicList)
		{
			bagList.Add(itemInfo);
			itemCapcity++;
		}
		// With 7 items and capacity 20, the label reads 7/20 and 13 empty ItemDataInfo entries
		// follow.
		int slotsMaxInItem = constantTemplateVODataCenter.GetTemplateVO(1, true).bagCap;

		this.gridLimitLabel.text = itemCapcity + "/" + slotsMaxInItem;
		// When the items exceed capacity, no padding is added.
		for (;itemCapcity < slotsMaxInItem; itemCapcity++)
		{
			ItemDataInfo emptyInfo = new ItemDataInfo();
			bagList.Add(emptyInfo);
		}
		this.refreshGrid(bagList);
	}

	//bagList is like:List<ItemDataInfo>,List<equipdataInfo>,List<FragmentDataInfo>,
	public void refreshGrid<T>(List<T> bagList)
	{
		if (bagList == null)
		{
			this.itemGridAdapter.ClearObjList();
			return;
		}
		// Sell mode changes only the last flag passed to the adapter.
		if (this.isSellMode)
		{
			this.itemGridAdapter.SetInfoList(bagList, this.bagItemPrefab, this.gameObject, "onBagItemClick", false);

		}
		else
		{
			this.itemGridAdapter.SetInfoList(bagList, this.bagItemPrefab, this.gameObject, "onBagItemClick", true);

		}
	}
	public void onBagItemClick(UIBagItemDetail bagItemDetail)
	{
		object slotInfo = bagItemDetail.bagSlotInfo;

		if (this.isSellMode)
		{
			// Unsellable clicks return early, and the message shows only for a filled slot.
			if (!bagItemDetail.isCansell)
			{
				if (slotInfo != null)
				{
					UIPopTipsManager.PopText(StormLocalization.Get("BagItemCanNotSale"),true,"ffffff");
				}
				return;
			}
			// Duplicates are skipped, so a slot clicked twice is listed once.
			if (slotInfo != null && !this.sellList.Contains(slotInfo))
			{
				this.sellList.Add(slotInfo);
			}
		}
		else
			this.showGridItemDetail(slotInfo);
	}
	private void showGridItemDetail(object info)
	{
		ItemDataInfo itemInfo = info as ItemDataInfo;
		// Padded empty slots have no template, so clicking one hides the detail and shows the
		// no-selection label.
		if (itemInfo == null || itemInfo.itemTemplateVO == null)
		{
			this.hideAllDetail();
			this.noSelectLabel.SetActive(true);
			return;
		}
		this.noSelectLabel.SetActive (false);
		this.showItemDetail(info);
	}

	public void showItemDetail(object bagSlotInfo)
	{
		this.hideAllDetail();
		this.itemDetail.SetActive(true);
		ItemDataInfo itemInfo = bagSlotInfo as ItemDataInfo;
		ItemDetailTab itemDetail = this.itemDetail.GetComponent<ItemDetailTab>();
		itemDetail.RefreshDetail(itemInfo);

	}
	private void hideAllDetail()
	{
		this.itemDetail.SetActive(false);
	}
	public void onSellClick()
	{
		TDDebug.LogUI("onSellClick");
		this.isSellMode = true;
		this.hideAllDetail();
	}

}
