/*
 * Quantity picker for selling one bag item. _OnOpen starts the amount at one. The add and reduce
 * buttons move sellNum between 1 and the owned count and recompute the price each time, and
 * confirm sends a single-entry batch-sell request and closes.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIBagMulSell : UIPanelCtrlBase
{

    public UILabel numberLabel;
    public UILabel nameLabel;
    public UILabel ownNum;//拥有数量

    public UIIconCtrl iconCtrl;
    public UILabel costNum;//出售
    int sellNum;
    ItemDataInfo itemData;
    List<SellBagInfo> sellList = new List<SellBagInfo>();
    protected override void _OnOpen(params object[] parameter)
    {
        base._OnOpen(parameter);
        itemData = (ItemDataInfo)parameter[0];
        if (itemData==null)
        {
            return;
        }
        ownNum.text = itemData.itemBagInfo.count.ToString();
        nameLabel.text = StormLocalization.Get(itemData.itemTemplateVO.nameID);
        iconCtrl.SetInfoWithJudge(null, -1, itemData.itemTemplateVO.piture, itemData.itemTemplateVO.trait, 0, null);
        // Starting from 0 and adding 1 gives 1, or 0 if nothing is owned.
        sellNum = 0;
        addSellNum(1);
    }
    void addSellNum(int add)
    {
        // Going past the count clamps to it; adding 10 at 5 with 8 owned gives 8.
        if (sellNum + add > itemData.itemBagInfo.count)
            sellNum = itemData.itemBagInfo.count;
        else
            sellNum += add;
        numberLabel.text = sellNum.ToString();
        // Price is the amount times the template's recycling price, so 7 items at 15 give 105.
        int price = sellNum * itemData.itemTemplateVO.recyclingPrice;
        costNum.text = price.ToString();
    }
    void reduceSellNum(int reduce)
    {
        if (sellNum - reduce < 1)
            sellNum = 1;
        else
            sellNum -= reduce;
        numberLabel.text = sellNum.ToString();
        int price = sellNum * itemData.itemTemplateVO.recyclingPrice;
        costNum.text = price.ToString();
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
        // The list is cleared first so each confirm sends only this entry.
        sellList.Clear();
        SellBagInfo info = new SellBagInfo();
        info.bagType = BagDataCenter.Item;
        info.key = itemData.itemBagInfo.key;
        info.count = sellNum;
        sellList.Add(info);
        BagInfoCGMessage.CG_BatchSell_BagInfo(sellList);
        CloseClick();
    }
}
