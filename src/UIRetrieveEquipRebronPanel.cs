/*
 * Equipment rebirth tab built on UIRetrieveTab. Its candidates are bag equipment that has been
 * levelled or refined. The add button auto-fills slots from these candidates, and a slot's add
 * button opens UIRetrieveEquipAndOrnamentChoose, whose result ChooseCallback puts into slot 0. The
 * cost label shows the equipRebirth price that ResolveTemplateVO gives for slot 0's grade, and the
 * do button passes the slots to DoSplitOrRebron.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Module.LangCtrl;

public class UIRetrieveEquipRebronPanel : UIRetrieveTab
{
    public UIRetrieveEquipAndOrnamentChoose choosePanel;
    public UILabel costLabel;

    public override void OnOpen(params object[] obj)
    {
        base.OnOpen(obj);
        costLabel.text = "0";
    }

    public override void OnClose()
    {
        base.OnClose();
    }

    public override void OnAddBtnClick()
    {
        TDDebug.LogUI("OnAddBtnClick");
        List<ItemInfo> equipList = GetAutoEquipList();
        List<ItemInfo> chooseList = new List<ItemInfo>();
        foreach (ItemInfo info in equipList)
        {
            // Equipment worn by a hero is never auto-filled.
            if (info.heroKey != 0)
            {
                continue;
            }
            chooseList.Add(info);
        }
        if (chooseList.Count == 0)
        {
            MUtils.ShowNotice(StormLocalization.Get("RetrieveNoPowerEquip"));
        }
        // Slots fill in list order. When candidates run out, the method returns before
        // RefreshCost, so the cost refreshes only if every slot received an item.
        for (int i = 0; i < useList.Count; i++)
        {
            if (i >= chooseList.Count)
            {
                return;
            }
            useList[i].SetBaseData(chooseList[i], gameObject);
        }
        RefreshCost();
    }


    public override void OnDoBtnClick()
    {
        List<ItemInfo> list = GetUseItemInfoList();
        if (list.Count <= 0)
        {
            UIPopTipsManager.PopText(StormLocalization.Get("RetrieveEquipUseEmpty"), true);
            return;
        }
        // Only EQUIP entries go on to DoSplitOrRebron; any other item type does nothing.
        if (list[0].itemType == ItemInfo.EQUIP)
        {
            DoSplitOrRebron(StormLocalization.Get("RetrieveEquipRebornShow"), ERetrieveType.Rebron, ERetrieveItemType.Equip, GetUseItemInfoList());
        }
    }

    public override void OnItemAddBtnClick(UIRetrieveItem itemDetail)
    {
        // The chooser gets the full list, worn equipment included, and refuses worn items itself
        // with a tip.
        choosePanel.Open(GetAutoEquipList(), gameObject);
    }

    public override void OnItemDeleteBtnClick(UIRetrieveItem itemDetail)
    {
        itemDetail.SetBaseData(null, gameObject);
        // Emptying a slot also resets the cost to zero.
        costLabel.text = "0";
    }
    private void RefreshCost()
    {
        if (useList[0].itemInfo != null)
        {
            ResolveTemplateVO vo = ResolveTemplateVODataCenter.GetTemplateVO(useList[0].itemInfo.grade);
            costLabel.text = vo.equipRebirth.ToString();
        }
        else
        {
            costLabel.text = "0";
        }
    }
    public override void ChooseCallback( List<ItemInfo> itemList)
    {
        useList[0].SetBaseData(itemList[0], gameObject);
        RefreshCost();
    }

    public List<ItemInfo> GetAutoEquipList()
    {
        List<EquipDataInfo> equipDataInfoList = BagDataCenter.GetEquipsInBag();
        List<ItemInfo> itemList = new List<ItemInfo>();

        foreach (EquipDataInfo equipDataInfo in equipDataInfoList)
        {
            // An item is skipped only when its level is 0 or lower and it is also unrefined, so a
            // refined level-0 item still qualifies.
            if (equipDataInfo.equipBagInfo.lv <= 0 && !BagDataCenter.IsEquipRefine(equipDataInfo.equipBagInfo.key)) continue; 
            ItemInfo itemInfo = new ItemInfo();
            itemInfo.key = equipDataInfo.equipBagInfo.key;
            itemInfo.itemType = ItemInfo.EQUIP;
            itemInfo.itemId = equipDataInfo.equipTemplateVO.equipID;
            itemInfo.count = 1;
            itemInfo.grade = equipDataInfo.equipTemplateVO.grade;
            // heroKey is copied so that auto-fill and the chooser can recognise worn equipment.
            itemInfo.heroKey = equipDataInfo.equipBagInfo.heroKey;
            itemInfo.sortValue = GetEquipSortValue(equipDataInfo);
            itemList.Add(itemInfo);
        }
  
        // The order comes from ItemInfo's own comparison.
        itemList.Sort();
        return itemList;
    }

    public long GetEquipSortValue(EquipDataInfo equipDataInfo)
    {
        long sortValue = 0;
        // The fields are OR-ed into one long, each with its own offset: level 0, refine level 9,
        // gold flag 20, grade 32 and worn flag 40.
        sortValue |= GetSortValue(equipDataInfo.equipBagInfo.lv, 0);
        sortValue |= GetSortValue(BagDataCenter.GetEquipRefineLev(equipDataInfo.equipBagInfo.key), 9);
        sortValue |= GetSortValue(equipDataInfo.equipTemplateVO.isGold, 20);
        sortValue |= GetSortValue(equipDataInfo.equipTemplateVO.grade, 32);
        if (equipDataInfo.equipBagInfo.heroKey == 0)
        {
            sortValue |= GetSortValue(0, 40);
        }
        else
        { 
            sortValue |= GetSortValue(1, 40);
        }
        return sortValue;
    }

    public void OnHelpClick( )
    { 
        UIPanelManagerGlobal.GetInstance().OpenPanel("UIHelpPanel",StormLocalization.Get("RetrieveEquipRebronHelp"));
    }
}
