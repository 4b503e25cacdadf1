/*
 * Lets the player buy several of one ShopData. The item comes from the first open argument, and
 * the display is built on resume with the count starting at 1. The add, reduce and typed-input
 * handlers all go through addSellNum, which clamps the count and recomputes the price. Confirm
 * buys that count and closes.
 */
using System;
using UnityEngine;

public class UIShopMulBuy : UIPanelCtrlBase
{
    public UILabel numberLabel;
    public UILabel nameLabel;
    public UILabel ownNum;
    public UIIconCtrl iconCtrl;
    public UIImageCtrl costImage;
    public UILabel costNum;
    public UILabel promptLabel;
    public UIVIPCtrl vipCtrl;
    public UILabel vipLabel;
    public VipPrivilegeTipCtrl vipPrivilegeCtrl;

    public GameObject vipGO;

    public UIInput inputNum;
    private int sellNum;
    private ShopData shopData;
    int price;

    public UIShopMulBuy()
	{
	}
	
	protected override void _OnOpen (params object[] obj)
	{
		base._OnOpen (obj);
		// A first argument that is not ShopData throws here; a null one leaves shopData null and
		// returns.
		shopData = (ShopData)obj[0];
		if (shopData == null)
		{
			return;
		}
    }

    protected override void _OnPause()
    {
    }

	protected override void _OnResume()
	{
		ShopUtil.SetItemInfo(shopData.tmpl, iconCtrl, nameLabel);
        costImage.SetImage(ShopUtil.GetCostImageId(shopData.tmpl.coinType));

		ownNum.text = ShopUtil.GetItemNum((EItemType)shopData.tmpl.itmeType, shopData.tmpl.itmeID).ToString();

        // The count is reset to 0 and then 1 is added, so the starting count of 1 goes through the
        // same clamp and price path.
        sellNum = 0;
        addSellNum(1);
		inputNum.enabled = Main.myIcon == 1;

        // Items with a positive isGrowth show remaining buys instead of the prompt; with a limit
        // of 5 and 2 already bought, the text gets 3 and 5.
        if (shopData.tmpl.isGrowth >0)
        {
            vipGO.gameObject.SetActive(true);
            promptLabel.gameObject.SetActive(false);

            int roleVIP = RoleDataCenter.roleInfoData.roleInfoBean.vipLv;
            int curBuyCount = shopData.mallInfo == null ? 0 : shopData.mallInfo.buyCount;
            vipCtrl.SetVIP(roleVIP);
            vipLabel.text = string.Format(StormLocalization.Get("shop_mulbuy_canbuy_times"), shopData.GetLimitBuyNum() - curBuyCount, shopData.GetLimitBuyNum());
            vipPrivilegeCtrl.SetCtrl();
        }
        else
        {
            ShopUtil.SetShopPromptText(shopData, promptLabel);
            vipGO.gameObject.SetActive(false);
            promptLabel.gameObject.SetActive(true);
        }
	}

	private void addSellNum(int add)
	{
		sellNum += add;
		// The count is at least 1, and for limited models at most shopData.num; with num 3, a
		// count of 1 plus 10 becomes 3. If num is 0, the second branch lowers 1 to 0.
		if(sellNum < 1)
		{
			sellNum = 1;
		}
		else if(sellNum > shopData.num && shopData.tmpl.shopModel != UIShopItemDetail.ShopModelNoLimit)
		{
			sellNum = shopData.num;
		}
		// The clamped count is written back to both the input and the label, so a typed value
		// outside the range is corrected on screen.
		inputNum.value = numberLabel.text = sellNum.ToString();
        price = GetPrice(sellNum);
        costNum.text = price.ToString();
    }
  

    private int GetPrice(int num)
    {
        return shopData.GetPrice(num);
        
    }

    public void OnChange()
    {
        if (inputNum != null)
        {
            try
            {
                // If parsing fails, the previous count stays, and addSellNum(0) re-clamps and
                // redraws it.
                sellNum = int.Parse(inputNum.label.text);
            }
            catch (Exception e)
            {
                Debug.Log(e.ToString());
            }
            addSellNum(0);
        }
    }

    public void OnAddClick()
    {
        addSellNum(1);
    }

    public void OnReduceClick()
    {
        addSellNum(-1);
    }

    public void OnAddTenClick()
    {
        addSellNum(10);
    }

    public void OnReduceTenClick()
    {
        addSellNum(-10);
    }

    public void OnCancelClick()
    {
        CloseClick();
    }

    public void OnConfirmClick()
    {
        shopData.Buy(sellNum);
        CloseClick();
    }
}
