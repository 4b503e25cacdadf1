/*
 * Wraps a UISuperGrid so that one item stays selected across list refreshes, and passes each
 * selection on to an outside receiver. Init must run first to supply the grid and an equality
 * callback. SetInfoList then fills the grid and registers OnGridAdapterItemClick as the grid's
 * click callback. It restores the previous selection by matching the stored selectData against the
 * new items with that callback. Clicks and SelectIndex both move the highlight kept in
 * curItemCtrl, record the item's data in selectData, and send the message named by clickStr to the
 * handle object.
 */
using System.Collections.Generic;
using System;

using UnityEngine;

using Object = UnityEngine.Object;

public class GridAdapter : MonoBehaviour
{

    /// <summary>
    /// Decides whether two item data objects stand for the same entry, so a selection survives a
    /// reload in which the data objects are new instances.
    /// </summary>
    public delegate bool IsItemDataEquel(System.Object leftObj, System.Object rightObj);

    /// <summary>
    /// Data of the last selected item; it outlives SetInfoList calls, and the selection is restored
    /// from it.
    /// </summary>
    private object selectData;

    private UISuperGrid superGrid;

    private IsItemDataEquel equelFunc;

    private GameObject handle;

    private string clickStr;

    private UISuperGridItemCtrl curItemCtrl;

    public void Init(UISuperGrid superGrid, IsItemDataEquel equelFunc)
    {
        this.superGrid = superGrid;
        this.equelFunc = equelFunc;
    }

    public void ClearObjList()
    {
        superGrid.ClearObjList();
    }

    public void SetInfoList<T>(List<T> infoList, GameObject prefab, GameObject handle, string click, bool defaultSelect = true)
    {
        this.handle = handle;
        this.clickStr = click;

        superGrid.SetInfoList(infoList, prefab, false, true);
        superGrid.SetCallBackFunction(this.gameObject, "OnGridAdapterItemClick");
        if (defaultSelect)
        {
            if (selectData == null)
            {
                SelectIndex(0);
            }
            else
            {
                // Searches the new data for the old selection and falls back to the first item if
                // none matches; for example, with B selected and a new list C, B, the selection
                // moves to index 1.
                for (int i = 0; i < superGrid.itemInfoCount; i++)
                {
                    if (equelFunc(selectData, superGrid.itemInfoList[i].mDataBase))
                    {
                        SelectIndex(i);
                        return;
                    }
                }
                SelectIndex(0);
            }
        }
    }

    /// <summary>
    /// Registered with the grid by its name string in SetInfoList, so renaming this method would
    /// disconnect the grid's clicks.
    /// </summary>
    private void OnGridAdapterItemClick(UISuperGridItemCtrl ctrl)
    {
        if (curItemCtrl != null)
        {
            curItemCtrl.SetSelectedState(false);
        }
        curItemCtrl = ctrl;

        superGrid.SelectItem(ctrl.nDataIndex);
        selectData = superGrid.itemInfoList[ctrl.nDataIndex].mDataBase;

        handle.SendMessage(clickStr, curItemCtrl);

        curItemCtrl.SetSelectedState(true);
    }

    public void SelectIndex(int index)
    {
        // With no data there is nothing to select, and selectData keeps its old value.
        if (superGrid.itemInfoList == null || superGrid.itemInfoCount == 0)
        {
            return;
        }
        superGrid.SelectItem(index);
        selectData = superGrid.itemInfoList[index].mDataBase;
        // Only item objects that exist are searched; if none carries this index, selectData and
        // the grid selection still change, but no message is sent and the highlight stays where it
        // was.
        foreach (var itemObj in superGrid.itemObjList)
        {
            UISuperGridItemCtrl itemCtrl = itemObj.GetComponent<UISuperGridItemCtrl>();
            if (itemCtrl.nDataIndex == index)
            {
                handle.SendMessage(clickStr, itemCtrl);
                if (curItemCtrl != null)
                {
                    curItemCtrl.SetSelectedState(false);
                }
                curItemCtrl = itemCtrl;
                curItemCtrl.SetSelectedState(true);
                break;
            }
        }
    }

    public void RefreshShowingItem(Boolean reSelect = false)
    {
        for (int i = 0; i < superGrid.itemObjList.Count; i++)
        {
            GameObject itemObj = superGrid.itemObjList[i];
            UISuperGridItemCtrl itemCtrl = itemObj.GetComponent<UISuperGridItemCtrl>();
            itemCtrl.SetInfo(superGrid.itemInfoList[itemCtrl.nDataIndex]);
        }
        // Resends the current item to the handle, which needs curItemCtrl to have been set by an
        // earlier selection.
        if (reSelect && handle != null)
        {
            handle.SendMessage(clickStr, curItemCtrl);
            curItemCtrl.SetSelectedState(true);
        }

    }

    public void SelectItem(int index)
    {
        SelectIndex(index);
    }

    public UISuperGridItemCtrl GetItem(int index)
    {
        if (superGrid.itemInfoList == null || superGrid.itemInfoCount == 0)
        {
            return null;
        }
        // Indexes the item object list rather than the data list, so the index counts created item
        // objects, which need not match data indices.
        return superGrid.itemObjList[index].GetComponent<UISuperGridItemCtrl>();
    }
}
