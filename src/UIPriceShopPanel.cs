/*
 * Runs a special-price shop inside a panel. On open it subscribes to show and buy responses and
 * sends one show request. Each show response fills the fixed item slots and then schedules the
 * next step. If the response has no refresh countdown and the local hour is 12, the show request
 * is sent again after a random delay; otherwise a refresh request is scheduled for when the
 * countdown ends. The delayed requests loop through server responses until showTime reaches
 * MaxTime.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIPriceShopPanel : UIPanelCtrlBase
{
    private const float ShowInterval = 60;
    private const float MaxTime=50;
	public static UIPriceShopItem buyShopItem;
	public List<UIPriceShopItem> shopItemList;
    public UILabel shopPermpt;
    private int showTime;

	public UIPriceShopPanel ()
    {
	}
	
	protected override void _OnOpen (params object[] obj)
	{
		base._OnOpen (obj);
        DynamicDataCenter.RequestData(EmDataType.PRICE_SHOP_SHOW, ShopShow);
        DynamicDataCenter.RequestData(EmDataType.PRICE_SHOP_BUY, ShopBuy);

        showTime = 0;
        SpecialPriceShopCGMessage.CG_Show_SpecialPriceShop(1);

	}
	
	protected override void _OnClose ()
	{
		base._OnClose ();
		DynamicDataCenter.RemoveCallBack(EmDataType.PRICE_SHOP_SHOW, ShopShow);
        DynamicDataCenter.RemoveCallBack(EmDataType.PRICE_SHOP_BUY, ShopBuy);
	}

    public override void CloseClick()
    {
        // Invoke works by method name, so renaming ShowShop or RefreshShop silently breaks these
        // cancels and the scheduled calls.
        CancelInvoke("ShowShop");
        CancelInvoke("RefreshShop");
        base.CloseClick();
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
            DateTime tempNow = DateTime.Now;
            CancelInvoke("ShowShop");
            if (tempNow.Hour == 12)
            {
                System.Random r = new System.Random();
                // Next excludes its upper bound, so the delay is 50 to 59 seconds.
                int ra = r.Next(50, 60);
                Invoke("ShowShop", ra);
            }
        }
        else
        {
            CancelInvoke("RefreshShop");
            // The countdown is in milliseconds; for example, 5000 schedules the refresh 5 seconds
            // later.
            Invoke("RefreshShop", temp.reFreshcdTime / 1000f);
        }
    }

    public void ShowShop()
    {
        showTime++;
        // showTime restarts at 0 on each open. Requests go out on calls 1 to 49, and the 50th call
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
        if (buyShopItem != null)
		{
			buyShopItem.Refresh(temp.specialPriceShopInfo);
		}
	}

	private void RefreshItemList(List<SpecialPriceShopInfo> list)
	{
		// Slots past the end of the list get null, and so does every slot when the list is null;
		// with 4 slots and 2 entries, slots 2 and 3 get null.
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
