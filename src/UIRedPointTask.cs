/*
 * Shows the task red dot while the event's `List<RedPointInfo>` is non-empty, and opens the task
 * panel on button click. The handler is registered in Awake, with a prior unregister, and removed
 * in OnDestroy. An empty `eventkey` skips both.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 任务显示的红点
/// </summary>
public class UIRedPointTask : MonoBehaviour
{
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

        // A first argument of any other type gives null and hides the dot. Only the list's count
        // is used.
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

    public void OnBtnClick()
    {
        // Opens the panel by its name string, through the main-city panel manager. This does not
        // depend on the red dot's state.
        UIPanelManagerMainCity.GetInstance().OpenPanel("TaskPanel");
    }

    /// <summary>
    /// 布局刷新时移除事件再注册一遍，避免布局刷新后红点事件的监听设置会丢失的问题
    /// </summary>
    public void Register()
    {
        if (!string.IsNullOrEmpty(eventkey))
        {
            // Removing before adding keeps this handler registered once when Register is called
            // again after Awake.
            RedPointManager.GetInstance().eventDispatcher.UnRegisterEvent(eventkey, HandleRedPoint);
            RedPointManager.GetInstance().eventDispatcher.RegisterEvent(eventkey, HandleRedPoint);
        }
    }
}
