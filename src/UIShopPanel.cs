/*
 * Shows match and reward shop items in two tabs through a GridAdapter that matches items by id.
 * Opening selects the tab from the first argument, or tab 0 if there is none. OnTabSelected routes
 * tab 0 to the match list and tab 1 to the reward list. A buy response of mall type 1 or 2
 * rebuilds that list, and a player-info change redraws the exploit label. Closing by button then
 * opens ArenaPanel.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIShopPanel : UIPanelCtrlBase
{
    public UISuperGrid shopItemGrid;
    public GameObject shopItemPerfab;
    public UILabel exploitLabel;
    public UITabCtrl tabctrl;

    public GuideMountPointCtrl rewardGuideMountPoint;

    private GridAdapter shopGridAdapter;
    private List<ShopData> matchShopList;
    private List<ShopData> rewardShopList;

    public UIShopPanel()
	{
	}
	
	private void Awake()
	{
	}
	
	protected override void _OnOpen (params object[] obj)
	{
		base._OnOpen (obj);

        // Hidden on every open; only a non-empty reward refresh shows it again.
        rewardGuideMountPoint.gameObject.SetActive(false);
        
        // The adapter component is added once and kept, so reopening reuses it but initialises it
        // again.
        if (shopGridAdapter == null)
        {
            shopGridAdapter = gameObject.AddComponent<GridAdapter>();
        }
        // Items count as the same when their ids match; if either side is null they count as
        // different.
        shopGridAdapter.Init(shopItemGrid, IsShopItemEquel);
        DynamicDataCenter.RequestData(EmDataType.SHOP_BUY, ShopBuyUpdata);
        DynamicDataCenter.RequestData(EmDataType.PLAYERINFO, ShowExploit);

        RankCGMessage.CG_Self_Rank(1);

        if (obj.Length == 0)
        {
            tabctrl.SelectTab(0);
        }
        else
        {
            // A first argument that is not an int throws on this unboxing.
            tabctrl.SelectTab((int)obj[0]);
        }
    }
	
	protected override void _OnClose ()
	{
		base._OnClose ();
        DynamicDataCenter.RemoveCallBack(EmDataType.SHOP_BUY, ShopBuyUpdata);
        DynamicDataCenter.RemoveCallBack(EmDataType.PLAYERINFO, ShowExploit);

        matchShopList = null;
        rewardShopList = null;
	} 
    
    private void ShowExploit(params object[] paras)
    {
        exploitLabel.text = RoleDataCenter.roleInfoData.roleResBean.exploit.ToString();
    }
    
    private bool IsShopItemEquel(object leftObj, object rightObj)
    {
        ShopData itemLeft = (ShopData)leftObj;
        ShopData itemRight = (ShopData)rightObj;

        if (itemLeft == null || itemRight == null)
        {
            return false;
        }
        if (itemLeft.id == itemRight.id)
        {
            return true;
        }
        return false;
    }

    public void ShopBuyUpdata(params object[] paras)
    {
        if (paras.Length <= 0)
        {
            return;
        }

        GC_Buy_Mall_Msg msg = (GC_Buy_Mall_Msg)paras[0];
        if (msg.mallInfo.mallType == 1)
        {
            RefreshMatchShop();
        }
        else if (msg.mallInfo.mallType == 2)
        {
            RefreshRewardShop();
        }
    }

    public void RankSelfUpdata(params object[] paras)
    {
        if (paras.Length <= 0)
        {
            return;
        }
    }

    public void ShowMatchShop()
    {
        RefreshMatchShop();
    }

    private void RefreshMatchShop()
    {
        matchShopList = ShopDataCenter.matchShopList;

        RefreshGrid(matchShopList);
    }

    public void ShowRewardShop()
    {
        RefreshRewardShop();
    }

    private void RefreshRewardShop()
    {
        rewardShopList = ShopDataCenter.rewardShopList;
        RefreshGrid(rewardShopList);
        if (rewardShopList.Count > 0)
        {
            // This relies on RefreshGrid having created a grid object for the first entry. The
            // guide is moved to the buy button's current world position.
            UIShopItemDetail itemMod = shopItemGrid.itemObjList[0].GetComponent<UIShopItemDetail>();
            rewardGuideMountPoint.bindOjbect = itemMod.buyBtn.gameObject;
            rewardGuideMountPoint.transform.position = rewardGuideMountPoint.bindOjbect.transform.position;
            rewardGuideMountPoint.gameObject.SetActive(true);
        }
    }

    public void OnTabSelected(int selectedId)
    {
        TDDebug.LogUI("selectedId : " + selectedId);
        switch(selectedId)
        {
            case 0:
                ShowMatchShop();
                break;
            case 1:
                ShowRewardShop();
                break;
            default:
                break;
        }
    }

    public void RefreshGrid(List<ShopData> list)
    {
        // Null and empty lists both clear the grid.
        if (list == null || list.Count == 0)
        {
            shopGridAdapter.ClearObjList();
            return;
        }
        // The list passed in is sorted in place before it goes to the adapter.
        list.Sort();
        // OnShopItemClick is passed by name, so renaming it breaks the callback.
        shopGridAdapter.SetInfoList<ShopData>(list, shopItemPerfab, gameObject, "OnShopItemClick", true); 
    }

    private void OnShopItemClick(UIShopItemDetail itemDetail)
    {
        TDDebug.LogUI("OnShopItemClick");
    }

    public override void CloseClick()
    {
        // After the base close, closing this panel by button always opens ArenaPanel.
        base.CloseClick();
		UIPanelManagerMainCity.GetInstance().OpenPanel("ArenaPanel");
    }
}
