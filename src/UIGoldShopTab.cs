/*
 * Shop tab that shows every entry of ShopDataCenter.goldShopList in a grid, sorted. It registers
 * for SHOP_BUY on open and removes the callback on close. In between, each purchase reply whose
 * mall type is GoldShop rebuilds the grid, and other replies are ignored.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIGoldShopTab : UIShopTab
{
    public UISuperGrid shopItemGrid;

    public GameObject shopItemPerfab;

    public override void OnOpen(params object[] obj)
    {
        base.OnOpen(obj);
        DynamicDataCenter.RequestData(EmDataType.SHOP_BUY, ShopBuyUpdata, true);
        RefreshGoldShop();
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
        if (msg.mallInfo.mallType == (int)EMPallamShopType.GoldShop)
        {

            RefreshGoldShop();
        }
    }

    /// <summary>
    /// Nothing is filtered out. The entries are copied and the copy is sorted, so the shared list
    /// keeps its order.
    /// </summary>
    private void RefreshGoldShop()
    {
        List<ShopData> shopItemList = new List<ShopData>();

        int vipLv = RoleDataCenter.roleInfoData.roleInfoBean.vipLv;
        foreach (ShopData item in ShopDataCenter.goldShopList)
        {
            shopItemList.Add(item);
        }
        shopItemList.Sort();

        RefreshGrid(shopItemList);
    }

    public void RefreshGrid(List<ShopData> list)
    {
        shopItemGrid.ClearObjList();
        if (list == null || list.Count == 0)
        {
            return;
        }
        shopItemGrid.SetInfoList(list, shopItemPerfab);
        shopItemGrid.SetCallBackFunction(gameObject, "OnShopItemClick");
    }
}
