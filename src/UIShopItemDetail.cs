/*
 * Renders one ShopData as a grid cell. SetInfo fills the icon, cost and prompt. It then picks
 * which of four buy buttons is visible from VIP level, stock, club level and shop type, and shows
 * hot or discount badges from the mall info. Clicking buy opens the multi-buy panel for unlimited
 * or multi-count items, and otherwise buys one at once.
 */
using UnityEngine;

public class UIShopItemDetail : UISuperGridItemCtrl
{
	/// <summary>
	/// This shop model value means there is no purchase limit; UIShopMulBuy also reads it when
	/// capping its quantity.
	/// </summary>
	public const int ShopModelNoLimit = 1;
    public ShopData shopData;
    public UILabel nameLabel;
    public UILabel promptLabel;
    public UIIconCtrl iconCtrl;
    public UIImageCtrl costImage;
    public UILabel costNum;
    public UISprite select;
    public UIButton buyBtn;
    public UIButton buyUnableBtn;
    public UIButton unreachBuyBtn;
    public UIButton vipBuyBtn;
    public UILabel vipBuyLabel;
    public GameObject hotGo;
    public GameObject discountGo;
    public UILabel discountLabel;

    public UILabel originalPrice;
    public UIImageCtrl originalPriceImage;

    /// <summary>
    /// Holds the price shown on the cell: the template price, replaced by GetPrice(1) when mall
    /// info exists.
    /// </summary>
    int price; 

    public override void SetInfo (UISuperGridItemInfo data)
	{
        shopData = data.mDataBase as ShopData;
        if (shopData != null)
        {
            vipBuyLabel.text = string.Format(StormLocalization.Get("VIP_get_buy"), shopData.tmpl.vip);
            CommonItemInfoBundle bimdle = MaterialOriginPanel.GetCommonItemInfo(shopData.tmpl.itmeType, shopData.tmpl.itmeID);
            bimdle.ownCount = shopData.tmpl.theNumber;
            iconCtrl.SetInfoWithJudge(bimdle);
            iconCtrl.itemId = shopData.tmpl.itmeID;
            iconCtrl.itemType = shopData.tmpl.itmeType;
            iconCtrl.showTipsOnClick = true;
            price = shopData.tmpl.price;
            ShopUtil.SetShopPromptText(shopData, promptLabel);
            costImage.SetImage(ShopUtil.GetCostImageId(shopData.tmpl.coinType));
            // Both are hidden first, so each later branch only turns on the button it needs.
            unreachBuyBtn.gameObject.SetActive(false);
            vipBuyBtn.gameObject.SetActive(false);
            int roleVip = RoleDataCenter.roleInfoData.roleInfoBean.vipLv;
            // With enough VIP, the buy button shows if stock remains, the model is 1, or isGrowth
            // is positive; otherwise the disabled button shows. Without enough VIP, only the VIP
            // button shows.
            if (roleVip >= shopData.tmpl.vip)
            {
                if (shopData.num > 0 || shopData.tmpl.shopModel == 1)
                {
                    buyBtn.gameObject.SetActive(true);
                    buyUnableBtn.gameObject.SetActive(false);
                }
                else if (shopData.tmpl.isGrowth > 0)
                {
                    buyBtn.gameObject.SetActive(true);
                    buyUnableBtn.gameObject.SetActive(false);
                }
                else
                {
                    buyBtn.gameObject.SetActive(false);
                    buyUnableBtn.gameObject.SetActive(true);
                }
            }
            else
            {
                buyBtn.gameObject.SetActive(false);
                buyUnableBtn.gameObject.SetActive(false);
                vipBuyBtn.gameObject.SetActive(true);
            }
            // For the two club shops this check runs after the VIP choice and overrides it. A club
            // level below tmpl.ranking hides every other button and shows only the unreached one;
            // for example, ranking 3 with club level 2 shows unreached.
            if (shopData.tmpl.shopType == (int)ShopType.Club_Gold || shopData.tmpl.shopType == (int)ShopType.Club_Netheriron)
            {
                int clubLv = ClubDataCenter.clubInfo.lv;
                if (clubLv < shopData.tmpl.ranking)
                {
                    buyBtn.gameObject.SetActive(false);
                    buyUnableBtn.gameObject.SetActive(false);
                    unreachBuyBtn.gameObject.SetActive(true);
                    vipBuyBtn.gameObject.SetActive(false);
                }
            }
            if (shopData.tmpl.shopType == (int)ShopType.PVP)
            {
                int pvpRank = RankingDataCenter.selfPvpRank;
                // A lower rank number passes: against a ranking of 10, rank 5 shows the prompt in
                // white and rank 15 in red.
                if(pvpRank <= shopData.tmpl.ranking)
                {
                    promptLabel.color = Color.white;
                }
                else
                {
                    promptLabel.color = Color.red;
                }
            }
            else if(shopData.tmpl.shopType == (int)ShopType.Black_Mail)
            {
                // For hero items in this shop with a nonzero ranking, ranking is passed as a hero
                // ID. The buy button is enabled only if that base hero is owned, and the prompt
                // color is not set in this branch.
                if (shopData.tmpl.itmeType == (int)EItemType.Hero && shopData.tmpl.ranking != 0)
                {
                    buyBtn.isEnabled = HeroDataCenter.IsBaseHeroOwned_HeroID(shopData.tmpl.ranking);
                }
                else
                {
                    promptLabel.color = Color.white;
                    buyBtn.isEnabled = true;
                }
            }
            else
            {
                promptLabel.color = Color.white; 
                buyBtn.isEnabled = true;
            }

            hotGo.SetActive(false);
            discountGo.SetActive(false);

            if (shopData.mallInfo != null)
            {
                // Hot shows only when the item is hot and not discounted, so the discount badge
                // takes precedence.
                if (shopData.mallInfo.isHotSale == 1 && shopData.mallInfo.isDiscount != 1)
                {
                    hotGo.SetActive(true);
                }
                else
                {
                    hotGo.SetActive(false);
                }

                //isDiscount 折扣，1是有折扣，0没折扣
                if (shopData.mallInfo.isDiscount == 1)
                {
                    discountGo.SetActive(true);
                    // The discount value is divided by 1000 for display; for example, 8000 shows
                    // as 8 and 7500 as 7.5.
                    discountLabel.text = ((float)(shopData.mallInfo.discount * 10f/10000)).ToString();
                }
                else
                {
                    discountGo.SetActive(false);
                }
                // When mall info is present, the price shown comes from GetPrice for one item
                // instead of the template price.
                price = shopData.GetPrice(1);
            }
            
            costNum.text = price.ToString();
        }
        RefreshOriginPrice();
	}
    private void RefreshOriginPrice()
    {
        // Cells without these widgets skip the original-price display.
        if (originalPriceImage == null || originalPrice == null)
        {
            return;
        }
        // The original price is the template price in the template's coin type.
        originalPrice.text = string.Format(StormLocalization.Get("shop_original_price"), shopData.tmpl.price);
        originalPriceImage.SetImage(ShopUtil.GetCostImageId(shopData.tmpl.coinType));

    }

	public override void SetSelectedState (bool tf)
	{
		select.gameObject.SetActive (tf);
        base.SetSelectedState(tf);
	}

    public void OnButtonClick()
    {
        TDDebug.LogUI("OnButtonClick");
		// Unlimited items, and items whose limit allows more than one, go to the quantity panel;
		// other items are bought directly with count 1.
		if(shopData.tmpl.shopModel == ShopModelNoLimit ||
			shopData.GetLimitBuyNum() > 1)
        {
            UIPanelManagerMainCity.GetInstance().OpenPanel("ShopMulBuy", shopData);
        }
		else
        {
			shopData.Buy(1);
        }
    }
    public void OnChargeBtnClick()
    {
        UIPanelManagerMainCity.GetInstance().OpenPanel(UIPanelDefine.UIRechargePanel);
    }

	
}
