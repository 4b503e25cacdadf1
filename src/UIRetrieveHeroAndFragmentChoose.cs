/*
 * Multi-selection picker for the hero split tab, with a hero tab and a fragment tab. Open stores
 * both lists and selects tab 0, and OnTabSelected fills the grid for the chosen tab.
 * OnItemCheckClick decides which entries may be checked and enforces one cap shared by both lists.
 * The last accepted entry becomes curCheckItem, and the add, less and max buttons adjust its count
 * between 1 and maxCount. OnConfirmClick hands the checked heroes, then the checked fragments, to
 * UIRetrieveHeroSplitPanel.ChooseCallback.
 */
using System.Collections.Generic;
using UnityEngine;
using Module.Log;
using Module.LangCtrl;

public class UIRetrieveHeroAndFragmentChoose : MonoBehaviour
{
    public UISuperGrid heroGrid;
    public UISuperGrid fragmentGrid; 
    public GameObject heroPerfab;
    public GameObject heroFragmentPerfab;
    public UILabel itemNumLabel;
    public GameObject adjustNum;

    public GameObject tabGo;
    public GameObject heroContent;
    public GameObject fragmentContent;
    public UITabCtrl tabctrl;
    public UILabel promptLabel;

    private List<ItemInfo> heroList;
    private List<ItemInfo> heroFragmentList;

    private GameObject handler;
    /// <summary>
    /// This cap counts checked entries across both lists together.
    /// </summary>
    private int maxNum;


    /// <summary>
    /// The entry whose count the adjust buttons change; it is set only when a check is accepted.
    /// </summary>
    private UIChooseHeroItem curCheckItem;
    public void Open(List<ItemInfo> heroList, List<ItemInfo> heroFragmentList, GameObject handler,int maxNum = 6)
    { 
        gameObject.SetActive(true);
        this.heroList = heroList;
        this.heroFragmentList = heroFragmentList;
        this.handler = handler;
        this.maxNum = maxNum;
        tabctrl.SelectTab(0);
        tabGo.SetActive(false);
        // itemNumLabel is optional, so every write to it is guarded by a null check.
        if(null != itemNumLabel)
        itemNumLabel.text = "0";
    }

    public void Close()
    {
        gameObject.SetActive(false); 
        tabGo.SetActive(true);
    }
    public void OnTabSelected(int selectedId)
    {
        switch (selectedId)
        {
            case 0: 
                heroContent.SetActive(true);
                fragmentContent.SetActive(false);
                RefreshData(heroGrid,heroList, heroPerfab,"OnheroItemClick");
                break;
            case 1: 
                fragmentContent.SetActive(true);
                heroContent.SetActive(false);
                RefreshData(fragmentGrid, heroFragmentList, heroFragmentPerfab, "OnheroFragmentItemClick");
                break;
            default:
                break;
        }
    }

    private void RefreshData(UISuperGrid grid, List<ItemInfo> list, GameObject perfab, string clickFunc)
    {

        // The grid is cleared only for an empty list; otherwise SetInfoList runs without clearing
        // it first.
        if (null == list || list.Count == 0)
        {
            grid.ClearObjList();
            promptLabel.gameObject.SetActive(true);
            return;
        }
        promptLabel.gameObject.SetActive(false);
        grid.SetInfoList(list, perfab,false, true);
        grid.SetCallBackFunction(gameObject, clickFunc,true);
    }
    private void OnheroItemClick()
    {
    }
    private void OnheroFragmentItemClick()
    {
    }
    public void OnConfirmClick()
    {
        if (null != handler)
        {
            List<ItemInfo> chooseList = new List<ItemInfo>();
            foreach (ItemInfo info in heroList)
            {
                if (info.isCheck)
                    chooseList.Add(info);
            }
            foreach (ItemInfo info in heroFragmentList)
            {
                if (info.isCheck)
                    chooseList.Add(info);
            }
            UIRetrieveHeroSplitPanel scrip = handler.GetComponent<UIRetrieveHeroSplitPanel>();
            scrip.ChooseCallback(chooseList);
        }
        Close();
    }

    public void OnItemCheckClick(UIChooseHeroItem chooseItem)
    {
        // Pvp and UnSplit entries are rejected with a tip before the checked state is examined,
        // while Pve entries may still be chosen.
        if (chooseItem.itemInfo.heroType == ItemInfo.HeroType.Pvp)
        {
            chooseItem.itemInfo.isCheck = false;
            chooseItem.toggle.value = false;
            UIPopTipsManager.PopText(StormLocalization.Get("Retreve_pvphero_prompt"), true);
            return;
        }
        if (chooseItem.itemInfo.heroType == ItemInfo.HeroType.UnSplit)
        {
            chooseItem.itemInfo.isCheck = false;
            chooseItem.toggle.value = false;
            UIPopTipsManager.PopText(StormLocalization.Get("Retreve_unsplithero_prompt"), true);
            return;
        }
        if (!chooseItem.itemInfo.isCheck)
        {
            return;
        }
        // Both lists count toward the cap. With maxNum 6 and four heroes plus two fragments
        // checked, one more check makes 7 and is undone.
        int curNum = 0;
        foreach (ItemInfo info in heroList)
        {
            if (info.isCheck)
                curNum++;
        }
        foreach (ItemInfo info in heroFragmentList)
        {
            if (info.isCheck)
                curNum++;
        }
        if (curNum > maxNum)
        {
            UIPopTipsManager.PopText(StormLocalization.Get("Retrieve_max_num"), true);
            chooseItem.itemInfo.isCheck = false;
            chooseItem.toggle.value = false;
        }
        else
        {
            curCheckItem = chooseItem;
            // The count display switches to the newly accepted entry's current count.
            UpdataItemNum(curCheckItem.itemInfo.count);
        }
    }
    public void OnAddClick()
    {
        if (null == curCheckItem)
        {
            return;
        }
        // The count is clamped to maxCount. With maxCount 5 and count 5, Add gives 6, which is
        // reset to 5.
        curCheckItem.itemInfo.count++;
        if (curCheckItem.itemInfo.count > curCheckItem.itemInfo.maxCount)
        {
            curCheckItem.itemInfo.count = curCheckItem.itemInfo.maxCount;
        }
        UpdataItemNum(curCheckItem.itemInfo.count);
    }
    public void OnLessClick()
    {
        if (null == curCheckItem)
        {
            return;
        }
        curCheckItem.itemInfo.count--;
        // The count never goes below 1, so a checked entry always contributes at least one.
        if (curCheckItem.itemInfo.count < 1)
        {
            curCheckItem.itemInfo.count = 1;
        }
        UpdataItemNum(curCheckItem.itemInfo.count);
    }

    public void OnMaxClick()
    {
        if (null == curCheckItem)
        {
            return;
        }
        curCheckItem.itemInfo.count = curCheckItem.itemInfo.maxCount;
        UpdataItemNum(curCheckItem.itemInfo.count);
    }


    private void UpdataItemNum(int num)
    { 
        // This writes the cell's own num label as well as the shared label; hero cells keep num
        // hidden.
        curCheckItem.num.text = num.ToString();
        if (null != itemNumLabel)
        {
            itemNumLabel.text = num.ToString();
        }
    }
}
