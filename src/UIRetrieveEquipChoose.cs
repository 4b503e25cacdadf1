/*
 * Multi-selection picker for the equipment split tab. Open fills the grid from a list it keeps,
 * and OnItemCheckClick caps the number of checked entries at maxNum. OnConfirmClick passes every
 * checked entry, in list order, to UIRetrieveEquipSplitPanel.ChooseCallback. Selection lives in
 * the ItemInfo isCheck flags, so it carries over when the same list objects are passed again.
 */
using System.Collections.Generic;
using UnityEngine;
using Module.Log;
using Module.LangCtrl;

public class UIRetrieveEquipChoose : MonoBehaviour
{
    public UISuperGrid grid;
    public GameObject euqipPerfab;
    public GameObject tabGo;
    public UILabel promptLabel;
    private GameObject handler;
    private int maxNum;
    private List<ItemInfo> equipList;
    public void Open(List<ItemInfo> equipList, GameObject handler, int maxNum = 6)
    { 
        gameObject.SetActive(true);
        this.equipList = equipList;
        this.handler = handler;
        this.maxNum = maxNum;
        RefreshData(equipList, euqipPerfab, "OnEquipItemClick");
        tabGo.SetActive(false);
    }

    public void Close()
    {
        gameObject.SetActive(false);
        grid.ClearObjList();
        tabGo.SetActive(true);
    }

    private void RefreshData(List<ItemInfo> list, GameObject perfab, string clickFunc)
    {
        grid.ClearObjList();
        if (null == list || list.Count == 0)
        {
            promptLabel.gameObject.SetActive(true);
            return;
        }
        promptLabel.gameObject.SetActive(false);
        grid.SetInfoList(list, perfab);
        grid.SetCallBackFunction(gameObject, clickFunc, true);
    }
    /// <summary>
    /// This is registered as the grid's click callback but does nothing; checks arrive through
    /// OnItemCheckClick.
    /// </summary>
    private void OnEquipItemClick(UIChooseEquipItem equipItem)
    {
    }

    public void OnConfirmClick()
    {
        if (null != handler)
        {
            List<ItemInfo> chooseList = new List<ItemInfo>();
            foreach (ItemInfo info in equipList)
            {
                if (info.isCheck)
                    chooseList.Add(info);
            }
            UIRetrieveEquipSplitPanel scrip = handler.GetComponent<UIRetrieveEquipSplitPanel>();
            scrip.ChooseCallback(chooseList);
        }
        Close();
    }

    public void OnItemCheckClick(UIChooseEquipItem chooseItem)
    {
        // Unchecking can never exceed the cap, so only new checks are counted.
        if (!chooseItem.itemInfo.isCheck)
        {
            return;
        }
        int curNum = 0;
        foreach (ItemInfo info in equipList)
        {
            if (info.isCheck)
                curNum++;
        }

        // The count already includes the new check. With maxNum 6 and six entries checked, a
        // seventh makes 7 > 6 and is undone with a tip.
        if (curNum > maxNum)
        {
            UIPopTipsManager.PopText(StormLocalization.Get("Retrieve_max_num"), true);
            chooseItem.itemInfo.isCheck = false;
            chooseItem.toggle.value = false;
        }
    }
}
