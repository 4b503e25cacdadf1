/*
 * Grid cell for one bag item. SetInfo takes the ItemDataInfo from the grid data, shows its icon or
 * an empty icon, records whether the template allows selling, and always starts the cell
 * deselected.
 */
using UnityEngine;

public class UIBagItemDetail : UISuperGridItemCtrl
{

    public ItemDataInfo bagSlotInfo;
    public UIIconCtrl iconCtrl;
    public UnityEngine.GameObject equipGo;
    public UISprite selectSpr;
    public bool isCansell = false;

    public override void SetInfo(UISuperGridItemInfo data)
    {
        equipGo.SetActive(false);
        bagSlotInfo = data.mDataBase as ItemDataInfo;
        if (bagSlotInfo.itemTemplateVO != null)
        {
            iconCtrl.SetItemWithOutName(bagSlotInfo);

            if (bagSlotInfo.itemTemplateVO.isSale > 0)
            {
                isCansell = true;
            }
            else
            {
                isCansell = false;
            }
        }
        else
        {
            iconCtrl.SetNone();
        }

        SetSelectedState(false);
    }

    public void SetSelect(bool isChoose)
    {
        selectSpr.gameObject.SetActive(isChoose);
    }

    /// <summary>
    /// The highlight shows only when the cell holds data. SetSelect toggles it without that check
    /// and without the base call.
    /// </summary>
    public override void SetSelectedState(bool tf)
    {
        if (tf && bagSlotInfo != null)
        {
            selectSpr.gameObject.SetActive(true);
        }
        else
        {
            selectSpr.gameObject.SetActive(false);
        }

        base.SetSelectedState(tf);
    }
}
