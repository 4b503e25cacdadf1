/*
 * Stacks the active entries of itemArray top to bottom in edit mode as well as play mode. Each
 * entry's height comes from the same index in heightArray, and any BoxCollider on an entry is
 * resized to that height.
 */
using UnityEngine;

[ExecuteInEditMode]
public class UIEquipDetailGrid : MonoBehaviour 
{
    //伤害限制
    //耐久
    //等弈要求
    //品质
    //强化等级
    //误差1
    //已解锁元素
    //误差2
    //宝石
    //误差3

    //这个数组用于存放结构
	public Transform[] itemArray;
    //这个数组用于存放高度
    public float[] heightArray;

    /// <summary>
    /// 更新物品位置
    /// </summary>
    public void UpdateGrid()
    {
        if (itemArray == null || heightArray == null)
            return;

        float pos = 0;
        // Null or inactive entries are skipped and take no space. An index past heightArray counts
        // as height 0. Example: heights 40, 30, 50 with entry 1 inactive put entry 0 at y 0 and
        // entry 2 at y -40.
        for (int i = 0, imax = itemArray.Length; i < imax; ++i)
        {
            Transform t = itemArray[i];
            if (t == null || t.gameObject.activeSelf == false)
            {
                continue;
            }
            Vector3 v = t.localPosition;
            float size = (i < heightArray.Length) ? heightArray[i] : 0;
            v.y = pos;
            t.localPosition = v;
            pos -= size;

            //这个碰撞盒用的不是很合理，因为在HIERARCY里面是横着的，在摄像机里面是竖着的
            //下面这段代码让碰撞盒能正常显示
            BoxCollider box = t.GetComponent<BoxCollider>();
            if(box != null)
            {
                v = box.size;
                v.y = size;
                box.size = v;

                // Centring the box at -size/2 makes it span from the entry's top edge down by its
                // height.
                v = box.center;
                v.y = -0.5f * size;
                box.center = v;
            }
        }
    }
}
