/*
 * Base for items of a rolling list; its virtual SetData only logs the data index.
 */
using UnityEngine;

public class UICirculationRollingListItemBase : MonoBehaviour {

    public virtual void SetData(int dataIndex, object dataList)
    {
        Debug.LogFormat("UICirculationRollingListItemBase.SetData: dataIndex = {0}", dataIndex);
    }
}
