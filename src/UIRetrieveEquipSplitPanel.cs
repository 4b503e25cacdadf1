/*
 * Equipment split tab on UIRetrieveTab that fills several slots. On open it caches the equipment
 * from GetEquipsNotInHero as equiplist, and rebuilds that list when equipment data changes. The
 * add button fills slots with equipment of grade 3 or lower, and a slot's add button opens
 * UIRetrieveEquipChoose over the same list. The chooser's checked items return through
 * ChooseCallback, which reconciles them with the slots' current contents. The resolve material
 * count is kept current through DynamicDataCenter callbacks that OnOpen registers and OnClose
 * removes.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Module.LangCtrl;

public class UIRetrieveEquipSplitPanel : UIRetrieveTab
{
    public UIRetrieveEquipChoose choosePanel;
    private List<ItemInfo> equiplist;
    public UILabel itemLabel;
    public UIRetrievePanel retrievePanel;
    /// <summary>
    /// This is the slot whose add button opened the chooser; ChooseCallback uses its index to pick
    /// empty slots.
    /// </summary>
    private UIRetrieveItem curAddRetrieveItem;
    public override void OnOpen(params object[] obj)
    {
        base.OnOpen(obj);
        equiplist = GetAutoEquipList();
        // Callbacks registered here must be removed in OnClose with the same method references, or
        // they keep firing for a closed tab.
        DynamicDataCenter.RequestData(EmDataType.ITEM_IN_SLOT,RefreshItemInfo, true);
        DynamicDataCenter.RequestData(EmDataType.EQUIP_IN_SLOT, UpdateEquip, true);
    }
    public override void OnClose()
    {
        base.OnClose();
        DynamicDataCenter.RemoveCallBack(EmDataType.ITEM_IN_SLOT, RefreshItemInfo);
        DynamicDataCenter.RemoveCallBack(EmDataType.EQUIP_IN_SLOT, UpdateEquip);
    }

    /// <summary>
    /// Only slot 0 is filled, and a key not in equiplist leaves every slot unchanged.
    /// </summary>
    public void AddEquip(long equipKey)
    {
        foreach (ItemInfo info in equiplist)
        {
            if (info.key == equipKey)
            {
                useList[0].SetBaseData(info, gameObject);
                break;
            }
        }
    }

    private void UpdateEquip(params object[] paras)
    {
        // The cached ItemInfo objects are replaced by new ones, but slots keep referencing the
        // objects they already hold.
        equiplist = GetAutoEquipList();
    }

    private void RefreshItemInfo(params object[] paras)
    {
        // Template 1 supplies the item type and id, and these select which owned count ShopUtil
        // returns.
        ResolveTemplateVO vo = ResolveTemplateVODataCenter.GetTemplateVO(1);
        long num = ShopUtil.GetItemNum((EItemType)vo.equipResolveItemType, vo.equipResolveItemID); 
        itemLabel.text = num.ToString();
    }

    public override void OnAddBtnClick()
    {
        TDDebug.LogUI("OnAddBtnClick");
        List<ItemInfo> equipList = GetAutoEquipListWithGrade();
        if (equipList.Count <= 0)
        {
            MUtils.ShowNotice(StormLocalization.Get("RetrieveNoPurpleEquip"));
            return;
        }

        // All slots are cleared first, so auto-fill replaces manual picks rather than adding to
        // them.
        foreach (UIRetrieveItem useItem in useList)
        {
            useItem.SetBaseData(null, gameObject);
        }
        for (int i = 0; i < useList.Count; i++)
        {
            if (i >= equipList.Count)
            {
                return;
            }
            useList[i].SetBaseData(equipList[i], gameObject);
        }
    }


    public override void OnDoBtnClick()
    {
        List<ItemInfo> list = GetUseItemInfoList();
        if (list.Count <= 0)
        { 
            UIPopTipsManager.PopText(StormLocalization.Get("RetrieveEquipUseEmpty"), true);
            return;
        }
        DoSplitOrRebron(StormLocalization.Get("RetrieveEquipSplitShow"), ERetrieveType.Split, ERetrieveItemType.Equip, GetUseItemInfoList());
    }

    public override void OnItemAddBtnClick(UIRetrieveItem itemDetail)
    {
        curAddRetrieveItem = itemDetail;
        choosePanel.Open(equiplist, gameObject);
    }

    public override void OnItemDeleteBtnClick(UIRetrieveItem itemDetail)
    {
        // isCheck is cleared first because the chooser shares these objects; otherwise it would
        // show the removed item as checked.
        itemDetail.itemInfo.isCheck = false;
        itemDetail.SetBaseData(null, gameObject);
    }

    public override void ChooseCallback( List<ItemInfo> itemList)
    {
        // Example: the slots hold A and B, and the chooser returns B and C. A's slot is cleared, B
        // is removed from itemList and stays in its slot, and C goes into an empty slot. The
        // chooser's list itself is modified here.
        foreach (UIRetrieveItem detail in useList)
        {
            if (null != detail.itemInfo)
            {
                if (!itemList.Contains(detail.itemInfo))
                {
                    detail.SetBaseData(null, gameObject);
                }
                else
                {
                    itemList.Remove(detail.itemInfo); 
                }
            }
        }
        int curIndex = useList.IndexOf(curAddRetrieveItem);
        // emptyList is indexed for every remaining entry, so it must hold at least that many
        // slots.
        List<UIRetrieveItem> emptyList = GetEmptyUseList(curIndex);  
        for (int i = 0; i < itemList.Count; i++)
        {
            emptyList[i].SetBaseData(itemList[i], gameObject);
        }
    }

    public List<ItemInfo> GetAutoEquipList()
    {
        List<EquipDataInfo> equipDataInfoList = BagDataCenter.GetEquipsNotInHero();
        List<ItemInfo> itemList = new List<ItemInfo>();

        foreach (EquipDataInfo equipDataInfo in equipDataInfoList)
        {
            ItemInfo itemInfo = new ItemInfo();
            itemInfo.key = equipDataInfo.equipBagInfo.key;
            itemInfo.itemType = ItemInfo.EQUIP;
            itemInfo.itemId = equipDataInfo.equipTemplateVO.equipID;
            itemInfo.count = 1;
            itemInfo.grade = equipDataInfo.equipTemplateVO.grade;
            itemInfo.sortValue = GetEquipSortValue(equipDataInfo);
            itemList.Add(itemInfo);
        }
        itemList.Sort();
        return itemList;
    }

    public List<ItemInfo> GetAutoEquipListWithGrade()
    {
        List<ItemInfo> newList = new List<ItemInfo>();
        foreach (ItemInfo info in equiplist)
        {
            // Only equipment of grade 3 or lower is kept, taken from the cached list rather than a
            // fresh bag read.
            if (info.grade <= 3)
            {
                newList.Add(info);
            }
        }
        newList.Sort();
        return newList;
    }
    public long GetEquipSortValue(EquipDataInfo equipDataInfo)
    {
        long sortValue = 0;
        // The offsets here are level 0, refine level 9, gold flag 18 and grade 20. They differ
        // from the rebirth tab's offsets, and there is no worn flag.
        sortValue |= GetSortValue(equipDataInfo.equipBagInfo.lv, 0);
        sortValue |= GetSortValue(BagDataCenter.GetEquipRefineLev(equipDataInfo.equipBagInfo.key), 9);
        sortValue |= GetSortValue(equipDataInfo.equipTemplateVO.isGold, 18);               
        sortValue |= GetSortValue(equipDataInfo.equipTemplateVO.grade, 20);       
        return sortValue;
    }

    public void OnHelpClick()
    {
        UIPanelManagerGlobal.GetInstance().OpenPanel("UIHelpPanel",StormLocalization.Get("RetrieveEquipSplitHelp"));
            
    }
    public void OnJumpClick()
    {
        UIPanelManagerMainCity.GetInstance().OpenPanel("EquipListPanel");
    }
}
