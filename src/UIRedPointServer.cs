/*
 * Shows a red dot from a single event whose first argument is either a boxed int or a
 * `List<RedPointInfo>`. The int form shows the dot when it is above 0. The list form shows it when
 * the list is non-empty. The handler is registered in Awake, with a prior unregister, and removed
 * in OnDestroy. An empty `eventkey` skips both.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIRedPointServer : MonoBehaviour {

    public GameObject redPointImage;

    public string eventkey;

    private void Awake()
    {
        Register();
    }

    private void OnDestroy()
    {
        if (!string.IsNullOrEmpty(eventkey))
        {
            RedPointManager.GetInstance().eventDispatcher.UnRegisterEvent(eventkey, HandleRedPoint);
        }
    }

    public void HandleRedPoint(params object[] paras)
    {
        if (paras == null || paras.Length == 0)
        {
            redPointImage.SetActive(false);
            return;
        }

        // The argument is detected as an int by comparing type names. Any other type goes to the
        // list branch.
        if(paras[0].GetType().ToString() == typeof(System.Int32).ToString())
        {
            int isHave = (int)paras[0];
            if (isHave > 0)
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
            // Any type other than `List<RedPointInfo>` gives null here and hides the dot.
            List<RedPointInfo> redInfo = paras[0] as List<RedPointInfo>;
            if (redInfo != null && redInfo.Count > 0)
            {
                redPointImage.SetActive(true);
            }
            else
            {
                redPointImage.SetActive(false);
            }
        }


        
    }

    /// <summary>
    /// 布局刷新时移除事件再注册一遍，避免布局刷新后红点事件的监听设置会丢失的问题
    /// </summary>
    public void Register()
    {
        // Calling Register again, for example after a layout refresh, leaves a single registration
        // because the handler is removed first.
        if (!string.IsNullOrEmpty(eventkey))
        {
            RedPointManager.GetInstance().eventDispatcher.UnRegisterEvent(eventkey, HandleRedPoint);
            RedPointManager.GetInstance().eventDispatcher.RegisterEvent(eventkey, HandleRedPoint);
        }
    }

}
