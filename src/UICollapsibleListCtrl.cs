using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 折叠列表: one item per entry, made from itemPrefab as needed and reused. Each item takes
/// headerHeight, plus its contentHeight while expanded; clicking an item expands or collapses it
/// and moves the items below.
/// </summary>
public class UICollapsibleListCtrl : MonoBehaviour
{
    /// <summary>
    /// 列表项(带UICollapsibleListItemCtrlBase)
    /// </summary>
    public GameObject itemPrefab;

    public float headerHeight = 80f;

    public float itemGap = 0f;

    /// <summary>
    /// 默认展开
    /// </summary>
    public bool expandOnSet = false;

    private List<UICollapsibleListItemCtrlBase> itemList = new List<UICollapsibleListItemCtrlBase>();
    private List<bool> expandedList = new List<bool>();
    private int itemCount;

    public void Set(int count, object list)
    {
        itemCount = count;
        while (itemList.Count < count)
        {
            GameObject go = NGUITools.AddChild(gameObject, itemPrefab);
            UIEventListener.Get(go).onClick += OnItemClick;
            itemList.Add(go.GetComponent<UICollapsibleListItemCtrlBase>());
            expandedList.Add(false);
        }

        for (int i = 0; i < itemList.Count; i++)
        {
            itemList[i].gameObject.SetActive(i < count);
            if (i < count)
            {
                itemList[i].SetData(i, list);
                expandedList[i] = expandOnSet;
            }
        }
        Reposition();
    }

    private void OnItemClick(GameObject go)
    {
        for (int i = 0; i < itemCount; i++)
        {
            if (itemList[i].gameObject == go)
            {
                expandedList[i] = !expandedList[i];
                Reposition();
                return;
            }
        }
    }

    private void Reposition()
    {
        float y = 0;
        for (int i = 0; i < itemCount; i++)
        {
            UICollapsibleListItemCtrlBase item = itemList[i];
            item.transform.localPosition = new Vector3(0, y, 0);
            if (item.contentRoot != null)
            {
                item.contentRoot.SetActive(expandedList[i]);
            }
            y -= headerHeight + (expandedList[i] ? item.contentHeight : 0) + itemGap;
        }
    }
}
