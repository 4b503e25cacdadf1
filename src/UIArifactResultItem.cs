/*
 * Grid cell that shows one split-return item: it takes a SplitResultItemInfo from the cell data,
 * looks up the item template by ID, and fills the icon with the quality-coloured name, count,
 * picture and quality.
 */
using UnityEngine;


public class UIArifactResultItem : UISuperGridItemCtrl
{
    public UIIconCtrl icon;

    public SplitResultItemInfo itemInfo;

    public override void SetInfo(UISuperGridItemInfo _data)
    {
        // Cell data of another type leaves the cell untouched.
        itemInfo = _data.mDataBase as SplitResultItemInfo;
        if (itemInfo != null)
        {
            ItemTemplateVO itemVO = StaticDataCenter.GetItemTemplateVO((int)itemInfo.itemID);

            icon.SetInfo(
                MUtils.GetItemQualityColor(itemVO.trait) + StormLocalization.Get(itemVO.nameID) + "[-]", 
                itemInfo.itemCount, 
                itemVO.piture, 
                itemVO.trait,
                0,
                null,
                false,
                false,
                -1);
        }
    }
}
