/*
 * Lists the shake-dice shop in a grid. The grid is rebuilt on open, after a buy response of mall
 * type 10, and whenever the hero data list changes. No VIP filter applies here; only shop model 2
 * items with zero count are dropped before sorting.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIShakeDiceShopTab : UIShopTab
{
    public UISuperGrid shopItemGrid;
    public GameObject shopItemPerfab;
    public UIShakeDiceShopTab()
	{
	}
	
	public override void OnOpen (params object[] obj)
	{
		base.OnOpen (obj);
        DynamicDataCenter.RequestData(EmDataType.SHOP_BUY, ShopBuyUpdata);
        // RefreshShop takes params, so it serves both as this callback and as a plain call with no
        // arguments.
        DynamicDataCenter.RequestData(EmDataType.HERO_DATA_LIST, RefreshShop);

        RefreshShop();
    }
	
	public override void OnClose ()
	{
		base.OnClose ();
        DynamicDataCenter.RemoveCallBack(EmDataType.SHOP_BUY, ShopBuyUpdata);
        DynamicDataCenter.RemoveCallBack(EmDataType.HERO_DATA_LIST, RefreshShop);
    }

    public void ShopBuyUpdata(params object[] paras)
    {
        if (paras.Length <= 0)
        {
            return;
        }
        GC_Buy_Mall_Msg msg = (GC_Buy_Mall_Msg)paras[0];
        // A direct cast precedes this check, so a first parameter of another type throws.
        if (msg.mallInfo.mallType == 10)
        {
            RefreshShop();
        }
    }

    private void RefreshShop(params object[] paras)
    {
        // With a null list the method returns before RefreshGrid, so the grid keeps its previous
        // items.
        if (ShopDataCenter.shakeDiceShopList == null)
        {
            return;
        }
        List<ShopData> retDatas = new List<ShopData>();
        int roleVip = RoleDataCenter.roleInfoData.roleInfoBean.vipLv;
        foreach (ShopData d in ShopDataCenter.shakeDiceShopList)
        {
            //判断限购
            if (d.tmpl.shopModel == 2 && d.num == 0)
            {
                continue;
            }
            retDatas.Add(d);
        }
        retDatas.Sort();
        RefreshGrid(retDatas);
    }

    public void RefreshGrid(List<ShopData> list)
    {
        // Clearing first means an empty result shows an empty grid rather than the previous items.
        shopItemGrid.ClearObjList();
        if (list == null || list.Count == 0)
        {
            return;
        }
        shopItemGrid.SetInfoList<ShopData>(list, shopItemPerfab, false, false);
        shopItemGrid.SetCallBackFunction(gameObject, "OnShopItemClick", true);
    }
}
