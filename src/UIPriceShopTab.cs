/*
 * Runs the special-price shop logic as a tab inside a larger shop window. The re-request hour
 * comes from a constant template and is checked against server time. Closing cancels the scheduled
 * calls and clears the static buyShopItem, and a buy response pops a localized success notice.
 * Each show response refreshes the slots, then either loops show requests during that hour or
 * waits out the refresh countdown.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIPriceShopTab : UIShopTab
{
	private const float ShowInterval = 60;
	private const float MaxTime=50;
	public static UIPriceShopItem buyShopItem;
	public List<UIPriceShopItem> shopItemList;
	public UILabel shopPermpt;
	private int showTime;
	
	public UIPriceShopTab ()
	{
	}
	
	public override void OnOpen (params object[] obj)
	{
		base.OnOpen (obj);
		DynamicDataCenter.RequestData(EmDataType.PRICE_SHOP_SHOW, ShopShow);
		DynamicDataCenter.RequestData(EmDataType.PRICE_SHOP_BUY, ShopBuy);
		
		showTime = 0;
		SpecialPriceShopCGMessage.CG_Show_SpecialPriceShop(1);

	}
	
	public override void OnClose ()
	{
		base.OnClose ();
		DynamicDataCenter.RemoveCallBack(EmDataType.PRICE_SHOP_SHOW, ShopShow);
		DynamicDataCenter.RemoveCallBack(EmDataType.PRICE_SHOP_BUY, ShopBuy);

		// Cancels any pending ShowShop and RefreshShop calls so none fires after the tab closes.
		CancelInvoke("ShowShop");
		
		CancelInvoke("RefreshShop");

		// The static field is shared by every instance. Clearing it stops a later buy response
		// from refreshing an item of this closed tab.
		buyShopItem = null;
	}
	
	private void ShopShow(params object[] paras)
	{
        if (paras.Length == 0)
        {
            return;
        }
        GC_Show_SpecialPriceShop_Msg temp = paras[0] as GC_Show_SpecialPriceShop_Msg;
        RefreshItemList(temp.specialPriceShopInfoList);
        if (temp.reFreshcdTime <= 0)
        {
            DateTime tempNow = SystemDataCenter.GetServerDateTime();
            CancelInvoke("ShowShop");
            // onSaleShopTime is in milliseconds, and the division below truncates; for example,
            // 45000000 also yields hour 12.
            int temp1 =  constantTemplateVODataCenter.GetTemplateVO((int)EmTemplateVOType.CONSTANT_TEMPLATEVO,true).onSaleShopTime;
            // Converts the constant from milliseconds to a whole hour; for example, 43200000 becomes 12.
            int strTime = temp1 / (60 * 60 * 1000);
            // Compares that hour with the current hour.
            if (tempNow.Hour == strTime)
            {
                System.Random r = new System.Random();
                // Next excludes its upper bound, giving a delay of 50 to 59 seconds.
                int ra = r.Next(50, 60);
                Invoke("ShowShop", ra);
            }
        }
        else
        {
            CancelInvoke("RefreshShop");
            // Dividing by 1000f turns the millisecond countdown into seconds; for example, 2500
            // becomes 2.5.
            Invoke("RefreshShop", temp.reFreshcdTime / 1000f);
        }
    }

    public void ShowShop()
    {
        showTime++;
        // With showTime reset to 0 on open, requests go out on calls 1 to 49, and the 50th call
        // stops the loop.
        if (showTime >= MaxTime)
        {
            CancelInvoke("ShowShop");
            return;
        }
        SpecialPriceShopCGMessage.CG_Show_SpecialPriceShop(1);
    }

    public void RefreshShop()
    {
        SpecialPriceShopCGMessage.CG_Refresh_SpecialPriceShop(1);
    }

	private void ShopBuy(params object[] paras)
	{
        if (paras.Length == 0)
        {
            return;
        }
        GC_Buy_SpecialPriceShop_Msg temp = paras[0] as GC_Buy_SpecialPriceShop_Msg;

        // The notice appears on every buy response, even when buyShopItem is null.
        UIPopTipsManager.PopText(StormLocalization.Get("ShopBuySuccess"), true, "ffffff");

        if (buyShopItem != null)
		{
			buyShopItem.Refresh(temp.specialPriceShopInfo);
		}
	}



	private void RefreshItemList(List<SpecialPriceShopInfo> list)
	{
		// Each slot gets the entry at the same index, or null when the list is null or shorter
		// than the slot count.
		for(int i=0;i<shopItemList.Count;i++)
		{
			if(list == null || i >= list.Count)
			{
				shopItemList[i].Refresh(null);
			}
			else{
				shopItemList[i].Refresh(list[i]);
			}
		}
	}
}
