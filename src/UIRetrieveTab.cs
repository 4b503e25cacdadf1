/*
 * Base class for the retrieve tabs. It holds the useList slots and provides default button
 * handlers for subclasses to override. Opening a tab activates it and empties every slot. The
 * helpers here collect the filled slots, find empty slots in wrap-around order, pack sort keys by
 * bit position, and open the result panel.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIRetrieveTab : MonoBehaviour
{
    // 拥有道具个数
    public List<UIRetrieveItem> useList;

    public virtual void OnOpen(params object[] obj)
    {
        this.gameObject.SetActive(true);
        // Emptying each slot also clears isCheck on whatever it held before.
        foreach (var item in this.useList)
        {
            item.SetBaseData(null, this.gameObject);
        }
    }

    public virtual void OnClose()
    {
        this.gameObject.SetActive(false);
    }

    public virtual void OnAddBtnClick()
    {
    }

    public virtual void OnDoBtnClick()
    {
    }

    public virtual void OnItemAddBtnClick(UIRetrieveItem itemDetail)
    {
    }

    public virtual void OnItemDeleteBtnClick(UIRetrieveItem itemDetail)
    {
    }

    public virtual void ChooseCallback(List<ItemInfo> itemList)
    {
    }

    /// <summary>
    /// Shifts value left by weight bits into a long so fields can be combined with OR. A weight
    /// outside 0 to 62 logs an error and contributes 0. For example, GetSortValue(3, 22) returns
    /// 12582912.
    /// </summary>
    protected long GetSortValue(int value, int weight)
    {
        if (weight >= 63 || weight < 0)
        {
            Debug.LogError("权重应该大于等于0 小于 62  weight : " + weight);
            return 0;
        }

        long v = value;
        v <<= weight;

        return v;
    }

    protected List<ItemInfo> GetAddedItems()
    {
        var itemInfolist = new List<ItemInfo>();
        foreach (UIRetrieveItem item in useList)
        {
            if (item.itemInfo != null)
            {
                itemInfolist.Add(item.itemInfo);
            }
        }
        return itemInfolist;
    }

    protected void DoSplitOrRebron(string title, ERetrieveType type, ERetrieveItemType itemtype, List<ItemInfo> list)
    {
        // The argument order here must match the casts in UIRetrieveResultPanel._OnOpen.
        UIPanelManagerMainCity.GetInstance().OpenPanel("UIRetrieveResultPanel", new object[] { title, type, itemtype, list });
    }

    protected List<ItemInfo> GetUseItemInfoList()
    {
        List<ItemInfo> list = new List<ItemInfo>();
        for (int i = 0; i < useList.Count; i++)
        {
            if (useList[i].itemInfo != null)
            {
                list.Add(useList[i].itemInfo);
            }
        }
        return list;
    }

    /// <summary>
    /// Lists empty slots from beginIndex to the end, then wraps to the start. For example, with 6
    /// slots, beginIndex 3 and slots 1 and 4 filled, the order is 3, 5, 0, 2.
    /// </summary>
    protected List<UIRetrieveItem> GetEmptyUseList(int beginIndex)
    {
        List<UIRetrieveItem> list = new List<UIRetrieveItem>();
        for (int i = beginIndex; i < useList.Count; i++)
        {
            if (useList[i].itemInfo == null)
            {
                list.Add(useList[i]);
            }
        }

        for (int i = 0; i < beginIndex; i++)
        {
            if (useList[i].itemInfo == null)
            {
                list.Add(useList[i]);
            }
        }

        return list;
    }
}
