/*
 * Shows the discounted treasure named by expandInfo.precious. The page shows the original and
 * discounted price, a discount figure, the item icon, and buy or purchased buttons by
 * preciousstatus (1 buyable, 2 purchased). SetData caches the price that OnBuyBtnClicked checks
 * against the player's diamonds, so it must run first. Buying sends the purchase request, or opens
 * MaterialOriginPanel for diamonds when the balance is short.
 */
using UnityEngine;

public class InfiniteTowerPanelInfiniteTreasurePage : MonoBehaviour
{
    public UIIconCtrl itemCtlr;
    public UILabel orgPrice;
    public UILabel curPrice;
    public UILabel discount;
    public GameObject buyBtn;
    public GameObject purchasedBtn;

    /// <summary>
    /// The discounted price cached by SetData; it is set to int.MaxValue when the template is
    /// missing, so the diamond check fails for any lower balance.
    /// </summary>
    int price;

    public void SetData()
    {
        GC_Climb_ExpandInfo_Msg data = InfiniteTowerDataCenter.expandInfo;

        TreasureTemplateVO treasure = StaticDataCenter.GetTreasureTemplate(data.precious);
        if (treasure != null)
        {
            price = treasure.agioPrice;

            orgPrice.text = treasure.price.ToString();
            curPrice.text = treasure.agioPrice.ToString();

            // The discount is expressed on a scale of ten: agioPrice 80 over price 100 gives 8,
            // and 75 over 100 gives 7.5.
            float discountValue = ((float)treasure.agioPrice) / ((float)treasure.price) * 10;
            // A fraction under 0.1 prints with no decimals, so 8.0 shows "8" and 7.5 shows "7.5".
            // Because "f0" rounds, 8.05 shows "8".
            if (discountValue - Mathf.Floor(discountValue) < 0.1f)
            {
                discount.text = discountValue.ToString("f0");
            }
            else
                discount.text = discountValue.ToString("f1");

            itemCtlr.SetInfo(treasure.itmeID, treasure.itmeType, treasure.itmeNum, null);
        }
        else
        {
            price = int.MaxValue;
            Debug.LogError("TreasureTemplateVO id = " + data.precious + "is not found");
        }

        // Any status other than 1 or 2 hides both buttons.
        buyBtn.SetActive(data.preciousstatus == 1);
        purchasedBtn.SetActive(data.preciousstatus == 2);
    }

    /// <summary>
    /// Refreshes only the buttons from expandInfo, without reloading the template or the price.
    /// </summary>
    public void SetBuyStatus()
    {
        GC_Climb_ExpandInfo_Msg data = InfiniteTowerDataCenter.expandInfo;

        buyBtn.SetActive(data.preciousstatus == 1);
        purchasedBtn.SetActive(data.preciousstatus == 2);
    }

    public void OnClick()
    {
        this.gameObject.SetActive(false);
    }

    public void OnBuyBtnClicked()
    {
        if (RoleDataCenter.roleInfoData.roleResBean.diamond >= price)
        {
            ClimbCGMessage.CG_Buy_Precious(true);
        }
        else
        {
            UIPanelManagerGlobal.GetInstance().OpenPanel("MaterialOriginPanel", 0, EItemType.Diamond);
        }
    }
}
