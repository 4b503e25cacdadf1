using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 循环滚动列表(跑马灯): showCount rows scroll up by moveSpeed a frame; a row leaving the top moves
/// to the bottom and takes the next entry, wrapping round to the first. With no more entries than
/// rows the list stands still.
/// </summary>
public class UICirculationRollingList : MonoBehaviour
{
    /// <summary>
    /// 列表项(带UICirculationRollingListItemBase)
    /// </summary>
    public GameObject itemPrefab;

    /// <summary>
    /// 可见行数
    /// </summary>
    public int showCount = 1;

    public float itemHeight = 30f;

    /// <summary>
    /// 每帧移动距离
    /// </summary>
    public float moveSpeed = 1f;

    private List<UICirculationRollingListItemBase> itemList = new List<UICirculationRollingListItemBase>();
    private int dataCount;
    private object dataList;
    private int nextIndex;
    private bool isRolling;

    public void SetList(int count, object list)
    {
        dataCount = count;
        dataList = list;

        // One row more than is visible, to come in from below.
        int rowCount = showCount + 1;
        while (itemList.Count < rowCount)
        {
            GameObject go = NGUITools.AddChild(gameObject, itemPrefab);
            itemList.Add(go.GetComponent<UICirculationRollingListItemBase>());
        }

        for (int i = 0; i < itemList.Count; i++)
        {
            itemList[i].transform.localPosition = new Vector3(0, -i * itemHeight, 0);
            bool hasData = i < count;
            itemList[i].gameObject.SetActive(hasData);
            if (hasData)
            {
                itemList[i].SetData(i, list);
            }
        }

        nextIndex = count > 0 ? itemList.Count % count : 0;
        isRolling = count > showCount;
    }

    public void Stop()
    {
        isRolling = false;
    }

    void Update()
    {
        if (!isRolling)
            return;

        foreach (UICirculationRollingListItemBase item in itemList)
        {
            Vector3 pos = item.transform.localPosition;
            pos.y += moveSpeed;
            if (pos.y >= itemHeight)
            {
                pos.y -= itemHeight * itemList.Count;
                item.gameObject.SetActive(true);
                item.SetData(nextIndex, dataList);
                nextIndex = (nextIndex + 1) % dataCount;
            }
            item.transform.localPosition = pos;
        }
    }
}
