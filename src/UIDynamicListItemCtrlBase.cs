/*
 * Base for items of a dynamic list, with a virtual SetData whose default only logs the index.
 */
using UnityEngine;

public class UIDynamicListItemCtrlBase : MonoBehaviour {

    public virtual void SetData(int index, object dataList)
    {
        Debug.Log("UIDynamicListItemCtrlBase.SetData: " + index);
    }
}
