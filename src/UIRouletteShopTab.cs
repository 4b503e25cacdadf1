/*
 * Lists the roulette shop items in a grid. On open it subscribes to buy responses and builds the
 * grid from ShopDataCenter.rouletteShopList, and after a buy of mall type 12 it rebuilds from the
 * same list. Items above the role's VIP level, and shop model 2 items with none left, are dropped.
 * The rest are sorted by ShopData's default ordering.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIRouletteShopTab : UIShopTab
{
    public UISuperGrid shopItemGrid;
    public GameObject shopItemPerfab;
    public UIRouletteShopTab()
	{
	}
	
	public override void OnOpen (params object[] obj)
	{
		base.OnOpen (obj);
        DynamicDataCenter.RequestData(EmDataType.SHOP_BUY, ShopBuyUpdata);
        RefreshGoldShop(ShopDataCenter.rouletteShopList);
    }
	
	public override void OnClose ()
	{
		base.OnClose ();
        DynamicDataCenter.RemoveCallBack(EmDataType.SHOP_BUY, ShopBuyUpdata);
    }

    public void ShopBuyUpdata(params object[] paras)
    {
        if (paras.Length <= 0)
        {
            return;
        }
        // This is a direct cast, so a first parameter of another type throws instead of being
        // skipped.
        GC_Buy_Mall_Msg msg = (GC_Buy_Mall_Msg)paras[0];
        if (msg.mallInfo.mallType == 12)
        {
            RefreshGoldShop(ShopDataCenter.rouletteShopList);
        }
    }

    private void RefreshGoldShop(List<ShopData> datas)
    {
        List<ShopData> retDatas = new List<ShopData>();
        int roleVip = RoleDataCenter.roleInfoData.roleInfoBean.vipLv;
        foreach (ShopData d in datas)
        {
            //限制购买
            if (d.tmpl.vip > roleVip)
            {
                // Such items are hidden entirely rather than shown as locked.
                continue;
            }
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
        // The grid is cleared first, so an empty filtered list leaves it blank.
        shopItemGrid.ClearObjList();
        if (list == null || list.Count == 0)
        {
            return;
        }
        shopItemGrid.SetInfoList<ShopData>(list, shopItemPerfab, false, false);
        // The click handler is bound by method name, so renaming OnShopItemClick breaks it.
        shopItemGrid.SetCallBackFunction(gameObject, "OnShopItemClick", true);
    }
}
