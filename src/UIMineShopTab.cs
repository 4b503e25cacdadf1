/*
 * A shop tab that lists the items of ShopDataCenter.grabMineShopList. Opening subscribes to
 * purchase results and draws the list, each purchase with mall type 13 redraws it, and closing
 * unsubscribes. Drawing drops items above the role's VIP level and items with shopModel 2 whose
 * num is 0, then sorts the rest and refills the grid.
 */
using System.Collections.Generic;
using System;

using Mogo.Util;

using UnityEngine;

using Object = UnityEngine.Object;


using GameData;

using PMessage.Gold_Shop;
using PMessage.Mall;



public class UIMineShopTab : UIShopTab
{
    public UISuperGrid shopItemGrid;
    public GameObject shopItemPerfab;

    public override void OnOpen(params object[] obj)
    {
        base.OnOpen(obj);
        DynamicDataCenter.RequestData(EmDataType.SHOP_BUY, ShopBuyUpdata);
        RefreshGoldShop(ShopDataCenter.grabMineShopList);
    }

    public override void OnClose()
    {
        base.OnClose();
        DynamicDataCenter.RemoveCallBack(EmDataType.SHOP_BUY, ShopBuyUpdata);
    }

    public void ShopBuyUpdata(params object[] paras)
    {
        if (paras.Length <= 0)
        {
            return;
        }
        GC_Buy_Mall_Msg msg = (GC_Buy_Mall_Msg)paras[0];

        // Purchases with any other mall type leave this tab unchanged.
        if (msg.mallInfo.mallType == 13)
        {
            RefreshGoldShop(ShopDataCenter.grabMineShopList);
        }
    }


    private void RefreshGoldShop(List<ShopData> datas)
    {
        List<ShopData> listNew = new List<ShopData>();
        int vip = RoleDataCenter.roleInfoData.roleInfoBean.vipLv;
        foreach (ShopData tempData in datas)
        {
            //去除vip等级不符合的item
            if (tempData.tmpl.vip > vip)
            {
                continue;
            }
            if (tempData.tmpl.shopModel == 2 && tempData.num == 0)
            {
                continue;
            }
            listNew.Add(tempData);
        }

        //排序
        listNew.Sort();

        //刷新grid
        RefreshGrid(listNew);
    }

    public void RefreshGrid(List<ShopData> list)
    {
        // The grid is cleared before the empty check, so an empty filtered list leaves an empty
        // grid rather than stale items.
        shopItemGrid.ClearObjList();
        if (list == null || list.Count == 0)
        {
            return;
        }

        shopItemGrid.SetInfoList<ShopData>(list, shopItemPerfab, false, false);
        shopItemGrid.SetCallBackFunction(this.gameObject, "OnShopItemClick", true);
    }

}
