using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 动态列表: one item per entry, made from itemPrefab as needed and reused; each is filled with
/// SetData(index, list) and placed under the one before by its own height plus itemGap.
/// Items past the count are hidden.
/// </summary>
public class UIDynamicListCtrl : MonoBehaviour
{
    /// <summary>
    /// 列表项(带UIDynamicListItemCtrlBase)
    /// </summary>
    public GameObject itemPrefab;

    public float itemGap = 0f;

    private List<UIDynamicListItemCtrlBase> itemList = new List<UIDynamicListItemCtrlBase>();

    public void SetList(int count, object list)
    {
        while (itemList.Count < count)
        {
            GameObject go = NGUITools.AddChild(gameObject, itemPrefab);
            itemList.Add(go.GetComponent<UIDynamicListItemCtrlBase>());
        }

        float y = 0;
        for (int i = 0; i < itemList.Count; i++)
        {
            UIDynamicListItemCtrlBase item = itemList[i];
            if (i >= count)
            {
                item.gameObject.SetActive(false);
                continue;
            }
            item.gameObject.SetActive(true);
            item.SetData(i, list);
            item.transform.localPosition = new Vector3(0, y, 0);
            y -= NGUIMath.CalculateRelativeWidgetBounds(item.transform).size.y + itemGap;
        }
    }
}
