/*
 * Fills one mystery shop grid cell from a MysteryShopItem, which pairs the server's
 * MysteryShopInfo with its MysticalShopTemplateVO, and handles the cell's buy button. Refresh
 * shows the item icon, the quality-coloured name, the price in the template's coin type, and a
 * bought label once isBuy is set. OnButtonClick checks the player's stock of that coin and either
 * sends CG_Buy_MysteryShop or opens MaterialOriginPanel for the missing currency.
 */
using UnityEngine;

public class UIMysteryShopItem : UISuperGridItemCtrl
{
    public MysteryShopItem shopData = null; 
    public UILabel nameLabel = null;
    public UILabel promptLabel = null;
    public UIIconCtrl iconCtrl = null;
    public UIImageCtrl costImage = null;
    public UILabel costNum = null;
    public UISprite select = null;
    public UIButton buyBtn = null;
    public GameObject buyLabel = null;
    public GameObject suipian = null;

    public override void SetInfo(UISuperGridItemInfo data)
    {
        MysteryShopItem item = data.mDataBase as MysteryShopItem;
        Refresh(item);
    }

    public void Refresh(MysteryShopItem shopData)
    {
        this.shopData = shopData;
        // Null data or null info leaves every widget showing its previous values, though shopData
        // has already been replaced.
        if (shopData != null && shopData.info != null)
        {
            MysteryShopInfo info = shopData.info;
            MysticalShopTemplateVO tmpl = shopData.tmpl;

            if (tmpl == null)
            {
                Debug.LogError("MysticalShopTemplateVO id : " + info.shopId + " not found");
                return;
            }


            if(tmpl.itemType == 10)
            {
                suipian.SetActive(true);
            }
            else
            {
                suipian.SetActive(false);
            }

            CommonItemInfoBundle itemInfo = MaterialOriginPanel.GetCommonItemInfo(tmpl.itemType, tmpl.itemID, false);
            // Overwrites the owned count with the template's itemNum, so the icon shows how many
            // are sold rather than how many the player has.
            itemInfo.ownCount = tmpl.itemNum;

            iconCtrl.SetInfoWithJudge(itemInfo);
            iconCtrl.showTipsOnClick = true;

            // The trailing [-] closes the NGUI colour tag opened by the quality prefix.
            nameLabel.text = MUtils.GetHeroQualityColor(itemInfo.grade) + itemInfo.myName + "[-]";


            if (tmpl.isRecommend > 0)
            {
                promptLabel.gameObject.SetActive(true);
            }
            else
            {
                promptLabel.gameObject.SetActive(false);
            }

            // Reuses itemInfo for the currency: coinType with id 0 gives the price icon.
            itemInfo = MaterialOriginPanel.GetCommonItemInfo (tmpl.coinType, 0, false);
            costImage.SetImage(itemInfo.iconID);
            costNum.text = tmpl.price.ToString();

            if(info.isBuy > 0)
            {
                buyBtn.gameObject.SetActive(false);
                buyLabel.SetActive(true);
            }
            else
            {
                buyBtn.gameObject.SetActive(true);
                buyLabel.SetActive(false);
            }
        }
    }

    public override void SetSelectedState(bool tf)
    {
        select.gameObject.SetActive(tf);
        base.SetSelectedState(tf);
    }

    /// <summary>
    /// Relies on Refresh having set shopData along with its tmpl and info.
    /// </summary>
    public void OnButtonClick()
    {
        long ownNum = ShopUtil.GetItemNum((EItemType)shopData.tmpl.coinType, 0);
        // E.g. a price of 50 with 30 owned opens MaterialOriginPanel for that coin type instead of
        // buying.
        if (shopData.tmpl.price > ownNum)
        {
            UIPanelManagerGlobal.GetInstance().OpenPanel("MaterialOriginPanel", 0 ,shopData.tmpl.coinType);
        }
        else
        {
            // Coin type 15 buys at once. Every other coin type is also checked against the role's
            // diamond count, so it must pass both checks.
            if (shopData.tmpl.coinType == 15){
                MysteryShopCGMessage.CG_Buy_MysteryShop(shopData.info.shopId);
            }
            else if(shopData.tmpl.price > RoleDataCenter.roleInfoData.roleResBean.diamond)
            {
                UIPanelManagerGlobal.GetInstance().OpenPanel("MaterialOriginPanel", 0 ,shopData.tmpl.coinType);
            }
            else
            {
                MysteryShopCGMessage.CG_Buy_MysteryShop(shopData.info.shopId);
            }
        }
    }

	/// <summary>
	/// Sends the purchase with no price or stock check.
	/// </summary>
	public void GoldBuy(){
		MysteryShopCGMessage.CG_Buy_MysteryShop(shopData.info.shopId);
	}

}

public class MysteryShopItem
{
    public MysteryShopInfo info;
    public MysticalShopTemplateVO tmpl;
}
