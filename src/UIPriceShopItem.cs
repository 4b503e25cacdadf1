/*
 * Grid cell for one special-price or club-limited shop offer. SetInfo hands the cell's
 * SpecialPriceShopInfo to Refresh. Refresh looks up the offer template, fills the item and cost
 * icons, and chooses which of the buy, bought, sold-out and unreachable widgets show.
 * OnButtonClick sends the player to MaterialOriginPanel when the cost currency is short; otherwise
 * it sends the purchase request and records this cell for the reply.
 */
using UnityEngine;
using SC;
using Ixlarel.Asset;

public class UIPriceShopItem : UISuperGridItemCtrl
{
    public SpecialPriceShopInfo shopData;
    public OnSaleShopTemplateVO tmpl;
    public UILabel nameLabel;                           
    public UIIconCtrl iconCtrl;                         
    public UIImageCtrl costImage;                       
    public UILabel costNum;                             
    public UIButton buyBtn;                             
    public UILabel buyLabel;                            
    public UILabel leftNum;                             
    public UIButton sellOverBtn;
    public UIButton buyedBtn;
    public UIButton unreachBtn;
    public UILabel clubLimitLabel;
    public override void SetInfo(UISuperGridItemInfo data)
    {
        // Data of another type leaves the cell unchanged.
        SpecialPriceShopInfo shopData = data.mDataBase as SpecialPriceShopInfo;
        if (shopData == null)
        {
            return;
        }

        Refresh(shopData);
    }

    public void Refresh(SpecialPriceShopInfo shopData)
    {
        if (shopData == null)
        {
            gameObject.SetActive(false);
            return;
        }
        gameObject.SetActive(true);

        this.shopData = shopData;
        // shopData is stored before this lookup, so a failed lookup keeps the new data but leaves
        // the rest of the cell as it was.
        tmpl = OnSaleShopTemplateVODataCenter.GetTemplateVO(shopData.shopId);
        if (tmpl == null)
        {
            Debug.LogError("MysticalShopTemplateVO id : " + shopData.shopId + " not found");
            return;
        }
        CommonItemInfoBundle itemInfo = MaterialOriginPanel.GetCommonItemInfo(tmpl.itemType, tmpl.itemID);
        // ownCount is replaced by the template's theNumber, so the icon shows the offer quantity.
        itemInfo.ownCount = tmpl.theNumber;
        iconCtrl.SetInfoWithJudge(itemInfo);
        iconCtrl.showTipsOnClick = true;
        nameLabel.text = MUtils.GetItemQualityColor(itemInfo.grade) + itemInfo.myName + "[-]";
        itemInfo = MaterialOriginPanel.GetCommonItemInfo(tmpl.coinType, 0);
        costImage.SetImage(itemInfo.iconID);
        costNum.text = tmpl.price.ToString();
        // Button state: isBuy above 0 means bought; otherwise a count of 0 means sold out;
        // otherwise the offer is buyable.
        if (shopData.isBuy > 0)
        {
            buyBtn.gameObject.SetActive(false);
            buyedBtn.gameObject.SetActive(true);
            buyLabel.gameObject.SetActive(true);
            sellOverBtn.gameObject.SetActive(false);
        }
        else if (shopData.count == 0)
        {
            sellOverBtn.gameObject.SetActive(true);
            buyBtn.gameObject.SetActive(false);
            buyLabel.gameObject.SetActive(false);
            buyedBtn.gameObject.SetActive(false);
        }
        else
        {
            buyBtn.gameObject.SetActive(true);
            buyLabel.gameObject.SetActive(false);
            sellOverBtn.gameObject.SetActive(false);
            buyedBtn.gameObject.SetActive(false);

        }

        // Shows remaining count over stock, for example 3/10.
        leftNum.text = string.Format("{0}/{1}", shopData.count, tmpl.stock);

        clubLimitLabel.text = string.Format(StormLocalization.Get("club_limit_shop_lv_prompt"), tmpl.clubLevel);

        // Only shop types other than SpecialPriceShop are gated by club level. This check runs
        // after the button choice, so a club level below tmpl.clubLevel hides every purchase state
        // and shows only the unreachable button and the level text.
        if (tmpl.shopType == (int)EMPallamShopType.SpecialPriceShop)
        {
            leftNum.gameObject.SetActive(true);
            clubLimitLabel.gameObject.SetActive(false);
            unreachBtn.gameObject.SetActive(false);
        }
        else
        {
            int clubLv = ClubDataCenter.clubInfo.lv;
            if (clubLv >= tmpl.clubLevel)
            {
                leftNum.gameObject.SetActive(true);
                clubLimitLabel.gameObject.SetActive(false);
                unreachBtn.gameObject.SetActive(false); 
            }
            else
            {
                clubLimitLabel.gameObject.SetActive(true);
                leftNum.gameObject.SetActive(false);
                unreachBtn.gameObject.SetActive(true);
                buyBtn.gameObject.SetActive(false);
                buyLabel.gameObject.SetActive(false);
                sellOverBtn.gameObject.SetActive(false);
                buyedBtn.gameObject.SetActive(false);
                
            }
        }
    }
    
    public void OnButtonClick()
    {
        // The balance of the cost currency is read through GetItemNum by casting coinType to
        // EItemType. For example, an offer costing 200 while 150 is held opens MaterialOriginPanel
        // for that currency.
        long num = ShopUtil.GetItemNum((EItemType)tmpl.coinType, 0);
        if (tmpl.price > num)
        {
            UIPanelManagerGlobal.GetInstance().OpenPanel("MaterialOriginPanel", 0, tmpl.coinType);
        }
        else
        {
            SpecialPriceShopCGMessage.CG_Buy_SpecialPriceShop(shopData.shopId, tmpl.shopType);

            // The tabs' and the panel's static fields point at this cell, so the one that handles
            // the reply can refresh it.
            UIPriceShopTab.buyShopItem = this;
            UIClubLimitShopTab.buyShopItem = this;
            UIPriceShopPanel.buyShopItem = this;
        }
    }
}
