/*
 * Shows a red dot when an event reports pending upgrades and its id list contains this entry's
 * `containId`. The handler is registered in Start and unregistered in OnDestroy. Only two-argument
 * events are evaluated: a boxed int count followed by a `List<int>`.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 用于列表红点显示，仅当列表包含某个标志位指定的元素时才使用红点提示
/// </summary>
public class UIRedPointListContains : MonoBehaviour {
	public GameObject redPointImage;
    
    public string eventkey;
    public int containId;

    private void Start()
    {
        RedPointManager.GetInstance().eventDispatcher.RegisterEvent(eventkey, HandleRedPoint);
    }

    private void OnDestroy()
    {
        RedPointManager.GetInstance().eventDispatcher.UnRegisterEvent(eventkey, HandleRedPoint);
    }

    public void HandleRedPoint(params object[] paras)
    {
        if (paras == null || paras.Length == 0)
        {
            redPointImage.SetActive(false);
            return;
        }

        // Other argument counts of one or more leave the dot unchanged.
        if(paras.Length == 2)
        {
            int canUpgradeCount = (int)paras[0];
            List<int> list = (List<int>) paras[1];

            // Both conditions must hold. For example, a count of 2 with list [4, 7] and
            // `containId` 7 shows the dot. The same list with a count of 0 hides it.
            if (canUpgradeCount > 0)
            {
                if (list.Contains(containId))
                {
                    redPointImage.SetActive(true);
                }
                else
                {
                    redPointImage.SetActive(false);
                }
            }
            else
            {
                redPointImage.SetActive(false);
            }

        }
    }
}
