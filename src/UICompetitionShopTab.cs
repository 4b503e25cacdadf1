/*
 * Shop tab that lists the competition shop's entries in a grid and points a guide marker at the
 * first entry's buy button. Opening registers for SHOP_BUY updates and renders
 * ShopDataCenter.competitionShopList. Each purchase reply for the peak arena shop re-renders the
 * list, and closing hides the marker and removes the callback. Entries are filtered by VIP level
 * and by exhausted permanent purchases before sorting.
 */
using UnityEngine;
using System.Collections.Generic;

public class UICompetitionShopTab : UIShopTab
{

    public UISuperGrid shopItemGrid;

    public GameObject shopItemPerfab;

    public GuideMountPointCtrl guideMountPoint;
    
    public override void OnOpen(params object[] obj)
    {
        base.OnOpen(obj);
        // The guide marker stays hidden until RefreshGrid has a first cell to attach it to.
        guideMountPoint.gameObject.SetActive(false);
        DynamicDataCenter.RequestData(EmDataType.SHOP_BUY, ShopBuyUpdata, true);
		RefreshGoldShop(ShopDataCenter.competitionShopList);
        
    }

    public override void OnClose()
    {
        base.OnClose();
        if(guideMountPoint != null && guideMountPoint.gameObject != null)
        {
            guideMountPoint.gameObject.SetActive(false);
        }
        DynamicDataCenter.RemoveCallBack(EmDataType.SHOP_BUY, ShopBuyUpdata);
    }

    public void ShopBuyUpdata(params object[] paras)
    {
        if (paras.Length <= 0)
        {
            return;
        }
        GC_Buy_Mall_Msg msg = (GC_Buy_Mall_Msg)paras[0];
        // Purchase replies for other shops are ignored.
        if (msg.mallInfo.mallType == (int)EMPallamShopType.PeakArenaShop)
        {

			RefreshGoldShop(ShopDataCenter.competitionShopList);
        }
    }

    private void RefreshGoldShop(List<ShopData> datas)
    {
        List<ShopData> shopItemList = new List<ShopData>();
        int vipLv = RoleDataCenter.roleInfoData.roleInfoBean.vipLv;
        // Entries that need a higher VIP level are skipped, as are permanent-purchase entries
        // (model 2) with nothing left. The rest are sorted with ShopData's default comparison.
        foreach (ShopData item in datas)
        {
            if (item.tmpl.vip > vipLv)
            {
                continue;
            }
            if (item.tmpl.shopModel == 2 && item.num == 0)//永久购买且为0
            {
                continue;
            }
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

        // The marker is bound to the first cell's buy button and moved onto it before being shown.
        // With an empty list the method has already returned, so the marker keeps its previous
        // state.
        if (shopItemGrid.itemObjList.Count > 0 && guideMountPoint != null)
        {
            UIShopItemDetail cdata = shopItemGrid.itemObjList[0].GetComponent<UIShopItemDetail>();
            guideMountPoint.bindOjbect = cdata.buyBtn.gameObject;
            guideMountPoint.transform.position = guideMountPoint.bindOjbect.transform.position;
            guideMountPoint.gameObject.SetActive(true);
        }
    }
}
