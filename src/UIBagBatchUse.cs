/*
 * Quantity picker for using several copies of one item at once. _OnOpen takes the ItemDataInfo,
 * sets the starting amount and fills the labels. The add and reduce buttons move sellNum within
 * its bounds, and confirm sends one use request for that amount and closes.
 */
using UnityEngine;

public class UIBagBatchUse : UIPanelCtrlBase
{
    public UILabel numberLabel, chooseLabel, useNumbLabel, maxLabel;
    public UILabel nameLabel;
    public UILabel ownNum;//拥有数量

    public UIIconCtrl iconCtrl;
    ItemDataInfo itemData;

    int sellNum;
    /// <summary>
    /// Cap on a single request; maxLabel also displays it.
    /// </summary>
    private int MaxSellNum=50;

    protected override void _OnOpen(params object[] obj)
    {
        itemData = (ItemDataInfo)obj[0];

        sellNum = 1;

        // Type 12 items with itmeID above 6 start at the maximum: 1 + 50 is clamped to 50 and then
        // to the count, so an owned count of 30 starts at 30.
        if (itemData.itemTemplateVO.type == 12 && itemData.itemTemplateVO.itmeID > 6)
        {
            addSellNum(MaxSellNum);
        }

        numberLabel.text = sellNum.ToString();

        chooseLabel.text = string.Format(StormLocalization.Get("BagBatchChooseItem"),MUtils.GetHeroQualityColor(itemData.itemTemplateVO.trait)+ StormLocalization.Get(itemData.itemTemplateVO.nameID) + "[-]");
        useNumbLabel.text = string.Format(StormLocalization.Get("BagBatchUseNum"), itemData.itemBagInfo.count);
        maxLabel.text = string.Format(StormLocalization.Get("BagBatchMaxUse"), MaxSellNum);

        CommonItemInfoBundle materialInfo = MaterialOriginPanel.GetCommonItemInfo(8, itemData.itemTemplateVO.itmeID);
        iconCtrl.SetInfoWithJudge(materialInfo);
        nameLabel.text = MUtils.GetItemQualityColor(materialInfo.grade) + materialInfo.myName + "[-]";
        //拥有
        ownNum.text = (materialInfo.ownCount).ToString();
    }
    /// <summary>
    /// Clamps to MaxSellNum first and then to the owned count, so adding 10 at 45 with 100 owned
    /// gives 50.
    /// </summary>
    void addSellNum(int add)
    {
        sellNum += add;
        if (sellNum > MaxSellNum)
            sellNum = MaxSellNum;
        
        if (sellNum > itemData.itemBagInfo.count)
            sellNum = itemData.itemBagInfo.count;
        numberLabel.text = sellNum.ToString();
    }
    /// <summary>
    /// Never goes below 1; reducing by 10 from 4 gives 1.
    /// </summary>
    void reduceSellNum(int reduce)
    {
        sellNum -= reduce;
        if (sellNum < 1)
            sellNum = 1;
        numberLabel.text = sellNum.ToString();
    }
    public void OnCloseClick()
    {
        CloseClick();
    }
    public void OnAddClick()
    {
        addSellNum(1);
    }

    public void OnReduceClick()
    {
        reduceSellNum(1);
    }

    public void OnAddTenClick()
    {
        addSellNum(10);
    }

    public void OnReduceTenClick()
    {
        reduceSellNum(10);
    }

    public void OnCancelClick()
    {
        CloseClick();
    }

    public void OnConfirmClick()
    {
        BagInfoCGMessage.CG_UseItem_BagInfo(itemData.itemBagInfo.key, sellNum);
        CloseClick();
    }
}
