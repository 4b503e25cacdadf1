/*
 * Shop window with three tabs. Every tab switch closes all three tabs and then opens only the
 * chosen one with no arguments. The price-shop prompt is visible only while tab 1 is selected.
 * Closing the window calls OnClose on every tab, whether or not it was open.
 */
using UnityEngine;

public class UITotalShop : UIPanelCtrlBase
{
    public UIShopTab tab1;
    public UIShopTab tab2;
    public UIShopTab tab3;
    public UITabCtrl tabctrl;

    //值购功能提示
    public GameObject priceShopPrompt;



    public UITotalShop()
	{
	}
	
	protected override void _OnOpen (params object[] obj)
	{
		base._OnOpen (obj);
        // With no argument, the first tab is selected; otherwise the first argument must be an int
        // tab index.
        if (obj.Length == 0)
        {
            tabctrl.SelectTab(0);
        }
        else
        {
            tabctrl.SelectTab((int)obj[0]);
        }
    }
	
	protected override void _OnClose ()
	{
		base._OnClose ();

        HideAllTab();
    }

    private void HideAllTab()
    {
        tab1.OnClose();
        tab2.OnClose();
        tab3.OnClose();
    }

    public void OnTabSelected(int selectedId)
    {
        // The prompt is hidden up front, so switching away from tab 1 turns it off.
        priceShopPrompt.SetActive(false);
        switch (selectedId)
        {
            case 0:
                ShowGoldShop();
                break;
            case 1:
                priceShopPrompt.SetActive(true);
                ShowPriceShop();                
                break;
            case 2:
                ShowGiftShop();
                break;
            default:
                break;
        }
    }

    private void ShowGoldShop()
    {
        HideAllTab();
        tab1.OnOpen();
    }

    private void ShowPriceShop()
    {
        HideAllTab();
        tab2.OnOpen();
    }

    private void ShowGiftShop()
    {
        HideAllTab();
        tab3.OnOpen();
    }
}
