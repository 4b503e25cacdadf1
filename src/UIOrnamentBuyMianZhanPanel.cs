/*
 * Shows one protection item with the number owned, its shop price and a description, and lets the
 * player use one or buy one. OpenAndSetData registers ShowItemInfo with the data center for bag
 * item updates, and ClosePanel must be called to remove that callback.
 */
using UnityEngine;

public class UIOrnamentBuyMianZhanPanel : MonoBehaviour 
{
	public UIIconCtrl iconCtrl;//道具UI
	public UILabel lblOwnNumber;//拥有的道具数量
	public UILabel lblPrice;//购买价格
	public UILabel lblDes;//购买描述

	public UIImageCtrl ownItemIcon;
	public UILabel buyCostNum;

	private ItemDataInfo itemInfo;
	private ItemTemplateVO itemVO;

	private ShopData shopData;

	public void OpenAndSetData(ItemTemplateVO info)
	{
		gameObject.SetActive(true);
		itemVO = info;
		
		// Shop data may be null; the price then shows -1 and the buy button does nothing.
		shopData = ShopDataCenter.QuickShopBuyInfo(EItemType.NormalItem, itemVO.itmeID);
		
		// The callback stays registered until ClosePanel, so later bag changes refresh the owned
		// count.
		DynamicDataCenter.RequestData(EmDataType.ITEM_IN_SLOT, new DynamicDataCenter.DataReceiveDelegate(ShowItemInfo));
		ShowBuyInfo();	
	}

	public void ClosePanel()
	{
		gameObject.SetActive(false);
		DynamicDataCenter.RemoveCallBack(EmDataType.ITEM_IN_SLOT, ShowItemInfo);	
	}
	
	//显示购买信息
	void ShowBuyInfo()
	{
		if(itemVO == null)
		{
			return;
		}
		
		int buyPrice = -1;
		if (shopData != null)
		{
			// GetPrice(1) is the price of one item, the same quantity that OnBtnBuyClicked buys.
			buyPrice = shopData.GetPrice(1);
		}

		lblPrice.text = buyPrice.ToString();
	}
	
	//显示道具信息
	public void ShowItemInfo(params object[] obj)
	{
		if(itemVO != null)
		{
			itemInfo = BagDataCenter.GetItemByID(itemVO.itmeID);
			int number = BagDataCenter.GetItemNumByID(itemVO.itmeID);
			if(itemInfo!= null)
			{
				iconCtrl.SetItemWithOutName(itemInfo);
				// NGUI colour tags show the count in white when some are owned and in red at 0;
				// "[-]" ends the colour.
				lblOwnNumber.text = (number > 0 ? "[ffffff]" : "[ff1f00]") + number.ToString() + "[-]";
				lblDes.text = StormLocalization.Get(shopData.tmpl.buyDescribe);
			}
			else
			{
				// With no copy in the bag, the icon is built from the template's picture and trait
				// and the count shows a red 0.
				iconCtrl.SetInfoWithJudge(null,0,itemVO.piture,itemVO.trait);
				lblOwnNumber.text = "[ff1f00]0[-]";
				lblDes.text = StormLocalization.Get(shopData.tmpl.buyDescribe);
			}
			// Copies the image id from the main icon to the smaller owned-item icon.
			ownItemIcon.SetImage(iconCtrl.iconImg.myImageId);
		}
	}

	public void OnBtnUseClicked()
	{
		if (itemInfo != null)
		{
			// One item is used only when the bag entry has a positive count; otherwise the
			// material source panel opens with argument 8.
			if (itemInfo.itemBagInfo != null && itemInfo.itemBagInfo.count > 0)
			{
				BagInfoCGMessage.CG_UseItem_BagInfo(itemInfo.itemBagInfo.key, 1);
			}
			else
			{
				UIPanelManagerGlobal.GetInstance().OpenPanel("MaterialOriginPanel", itemInfo.itemTemplateVO.itmeID, 8);
			}
		}
		else if (itemVO != null)
		{
			UIPanelManagerGlobal.GetInstance().OpenPanel("MaterialOriginPanel", itemVO.itmeID, 8);
		}
	}
	
	public void OnBtnBuyClicked()
	{
		if (itemVO != null && shopData != null)
		{
			shopData.Buy(1);
		}
	}
}
