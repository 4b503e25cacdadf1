/*
 * Single-selection picker for the equipment rebirth tab. Open shows it in place of the tab and
 * fills the grid, and each cell reports check changes to OnItemCheckClick. OnConfirmClick hands
 * the chosen ItemInfo to the handler's UIRetrieveTab.ChooseCallback, then Close hides the panel
 * and clears the choice. Equipment worn by a hero cannot be chosen.
 */
using System.Collections.Generic;
using UnityEngine;
using Module.Log;
using Module.LangCtrl;

public class UIRetrieveEquipAndOrnamentChoose : MonoBehaviour
{
    public UISuperGrid grid;
    public GameObject equipPerfab;
    public GameObject tabGo;
    public UILabel promptLabel;
    /// <summary>
    /// The ItemInfo currently chosen, or null; at most one item is kept checked.
    /// </summary>
    private ItemInfo chooseItem;

    private GameObject handler;

    private UIChooseEquipItem curCheckItem;
    public void Open(List<ItemInfo> equipList, GameObject handler)
    { 
        gameObject.SetActive(true);
        this.handler = handler;
        tabGo.SetActive(false);
        RefreshData(equipList, equipPerfab);
    }

    public void Close()
    {
        gameObject.SetActive(false);
        grid.ClearObjList();
        tabGo.SetActive(true);
        chooseItem = null;
    }


    private void RefreshData(List<ItemInfo> list, GameObject perfab)
    {
        grid.ClearObjList();
        if (null == list || list.Count == 0)
        {
            promptLabel.gameObject.SetActive(true);
            return;
        }
        promptLabel.gameObject.SetActive(false);
        grid.SetInfoList(list, perfab);
        // The click callback name is empty, so selection arrives only through the cells'
        // OnItemCheckClick message.
        grid.SetCallBackFunction(gameObject, string.Empty, true);
    }
    public void OnItemCheckClick(UIChooseEquipItem chooseItemDetail)
    {
        // A nonzero heroKey means a hero wears the item, so the check is undone and a tip names
        // that hero.
        if (0 != chooseItemDetail.itemInfo.heroKey)
        {
            chooseItemDetail.itemInfo.isCheck = false;
            chooseItemDetail.toggle.value = false;
            if (ItemInfo.EQUIP == chooseItemDetail.itemInfo.itemType)
            {
                UIPopTipsManager.PopText(string.Format(StormLocalization.Get("Retreve_equipHasHero_prompt_reborn"), chooseItemDetail.heroName), true);
            }
            else if (ItemInfo.ORNAMENT == chooseItemDetail.itemInfo.itemType)
            {
                UIPopTipsManager.PopText(string.Format(StormLocalization.Get("Retreve_ornamentHasHero_prompt_reborn"), chooseItemDetail.heroName), true);
            }
         
            return;
        }
        
        // Example: with A checked, checking B clears A's flag and toggle and makes B the choice.
        // Unchecking B afterwards leaves chooseItem null.
        if (null != curCheckItem && curCheckItem != chooseItemDetail)
        {
            curCheckItem.itemInfo.isCheck = false;
            curCheckItem.toggle.value = false;
        }
        if (null != chooseItem)
        {
            chooseItem.isCheck = false;
            chooseItem = null;
        }
        curCheckItem = chooseItemDetail;
        chooseItem = chooseItemDetail.toggle.value ? curCheckItem.itemInfo : null;
    }

    public void OnConfirmClick()
    {
        if (null != handler)
        { 
            List<ItemInfo> chooseList = new List<ItemInfo>();
            // The list always has exactly one entry, and that entry is null when nothing is
            // checked.
            chooseList.Add(chooseItem);
            UIRetrieveTab scrip = handler.GetComponent<UIRetrieveTab>();
            scrip.ChooseCallback(chooseList);
        }
        Close();
    }
}
