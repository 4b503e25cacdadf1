/*
 * Sub-view for choosing one hero from a list. Open fills the grid and hides the tab object; Close
 * clears the grid, restores the tabs and forgets the choice. Check toggles on grid items call
 * OnItemCheckClick, which keeps at most one item checked and refuses PVP heroes. OnConfirmClick
 * sends the chosen hero, wrapped in a one-item list, to the handler's UIRetrieveHeroRebronPanel,
 * and closes whether or not anything was chosen.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIretrieveHeroChoose : MonoBehaviour
{
    public UISuperGrid grid;
    public GameObject heroPerfab;
    public GameObject tabGo;
    public UILabel promptLabel;

    List<ItemInfo> heroList;
    ItemInfo chooseItem;

    GameObject handler;

    UIChooseHeroItem curCheckItem = null;

    public void Open(List<ItemInfo> heroList, GameObject handler) 
    {
        gameObject.SetActive(true);

        this.heroList = heroList;
        this.handler = handler;

        RefreshData(this.heroList, heroPerfab, "OnheroItemClick");

        tabGo.SetActive(false);
    }
    public void Close() 
    {
        gameObject.SetActive(false);
        this.grid.ClearObjList();
        tabGo.SetActive(true);
        this.chooseItem = null;
    }

    void RefreshData(List<ItemInfo> list, GameObject perfab, string clickFunc)
    {
        grid.ClearObjList();

        // A null or empty list shows the prompt label instead of items.
        if (list == null || list.Count == 0)
        {
            promptLabel.gameObject.SetActive(true);
            return;
        }

        promptLabel.gameObject.SetActive(false);

        grid.SetInfoList(list, perfab, false, true);
        // Item clicks reach OnheroItemClick by name on this object, and that method only logs.
        grid.SetCallBackFunction(this.gameObject, clickFunc, true);
    }

    void OnheroItemClick(UIChooseHeroItem heroItem)
    {
        TDDebug.LogUI("OnheroItemClick");        
    }

    public void OnItemCheckClick(UIChooseHeroItem chooseItem)
    {
        // PVP heroes are unchecked at once with a tip and never become the choice; any earlier
        // choice stays as it was.
        if (chooseItem.itemInfo.heroType == ItemInfo.HeroType.Pvp)
        {
            chooseItem.itemInfo.isCheck = false;
            chooseItem.toggle.value = false;
            UIPopTipsManager.PopText(StormLocalization.Get("Retreve_pvphero_prompt_reborn"), true);
            return;
        }

        // Unchecks the previously checked item so only one stays checked.
        if (curCheckItem != null && curCheckItem != chooseItem)
        {
            curCheckItem.itemInfo.isCheck = false;
            curCheckItem.toggle.value = false;
        }

        curCheckItem = chooseItem;
        // Unchecking the current item clears the choice, and confirm then only closes.
        this.chooseItem = chooseItem.toggle.value ? curCheckItem.itemInfo : null;
    }

    public void OnConfirmClick() 
    {
        if (null != handler && chooseItem != null)
        {
            List<ItemInfo> tmpList = new List<ItemInfo>();
            tmpList.Add(chooseItem);

            UIRetrieveHeroRebronPanel ctrl = handler.GetComponent<UIRetrieveHeroRebronPanel>();
            ctrl.ChooseCallback(tmpList);
        }

        Close();
    }
}
