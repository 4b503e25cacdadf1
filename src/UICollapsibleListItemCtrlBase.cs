using UnityEngine;

/// <summary>
/// Base of the items of UICollapsibleListCtrl: the header is always shown, the content only while
/// the item is expanded. An item sets contentHeight to the height of its content in SetData.
/// </summary>
public class UICollapsibleListItemCtrlBase : MonoBehaviour
{
    /// <summary>
    /// 内容高度
    /// </summary>
    public int contentHeight;

    /// <summary>
    /// 内容(可折叠部分)
    /// </summary>
    public GameObject contentRoot;

    public virtual void SetData(int itemIndex, object userData)
    {
    }
}
