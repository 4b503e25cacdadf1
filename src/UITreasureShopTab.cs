/*
 * Lists the treasure shop items in a grid. The grid is built from ShopDataCenter.treasureShopList
 * on open and again after a buy response of mall type 6. Shop model 2 items with none left are
 * dropped, and the rest are sorted by ShopData's default ordering; no VIP filter is applied.
 */
using System.Collections.Generic;
using UnityEngine;

public class UITreasureShopTab : UIShopTab
{
    public UISuperGrid shopItemGrid;
    public GameObject shopItemPerfab;
    public UITreasureShopTab()
	{
	}
	
	public override void OnOpen (params object[] obj)
	{
		base.OnOpen (obj);
        DynamicDataCenter.RequestData(EmDataType.SHOP_BUY, ShopBuyUpdata);
        RefreshGoldShop(ShopDataCenter.treasureShopList);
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
        // This is a direct cast, so another message type in the first slot throws.
        GC_Buy_Mall_Msg msg = (GC_Buy_Mall_Msg)paras[0];
        if (msg.mallInfo.mallType == 6)
        {
            RefreshGoldShop(ShopDataCenter.treasureShopList);
        }
    }

    private void RefreshGoldShop(List<ShopData> datas)
    {
        List<ShopData> retDatas = new List<ShopData>();
        int roleVip = RoleDataCenter.roleInfoData.roleInfoBean.vipLv;
        foreach (ShopData d in datas)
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
        // Clearing before the empty check means no eligible items leaves an empty grid.
        shopItemGrid.ClearObjList();
        if (list == null || list.Count == 0)
        {
            return;
        }
        shopItemGrid.SetInfoList<ShopData>(list, shopItemPerfab, false, false);
        // The click callback is bound by method name on this GameObject, so renaming
        // OnShopItemClick breaks it.
        shopItemGrid.SetCallBackFunction(gameObject, "OnShopItemClick", true);
    }
}
