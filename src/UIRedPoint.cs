/*
 * Shows or hides one red-dot object from a single event on `RedPointManager`'s dispatcher. The
 * handler is registered in Awake and removed in OnDestroy, and an empty `eventkey` skips both. The
 * first event argument, a boxed int, decides visibility: any value above 0 shows the dot.
 */
using UnityEngine;

/// <summary>
/// 红点提示控制器
/// </summary>
public class UIRedPoint : MonoBehaviour {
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
        // An event with no arguments is treated as "nothing pending" and hides the dot.
        if (paras == null || paras.Length == 0)
        {
            redPointImage.SetActive(false);
            return;
        }
        // This check only logs the actual type, the key and the object path. Execution then
        // continues to the cast below, which requires a boxed int.
        if (paras[0].GetType().ToString() != typeof(System.Int32).ToString())
        {
            Debug.LogError(paras[0].GetType().ToString() + " eventkey " + eventkey + " gameObject " + gameObject.name + " " + gameObject.transform.parent.name);
        }

        int conditionValue = (int)paras[0];
        if (conditionValue > 0)
        {
            redPointImage.SetActive(true);
        }
        else
        {
            redPointImage.SetActive(false);
        }
    }

    /// <summary>
    /// 布局刷新时移除事件再注册一遍，避免布局刷新后红点事件的监听设置会丢失的问题
    /// </summary>
    public void Register()
    {
        // The handler is removed before it is added, so calling Register again after Awake leaves
        // this handler registered once rather than twice.
        if (!string.IsNullOrEmpty(eventkey)) {
            RedPointManager.GetInstance().eventDispatcher.UnRegisterEvent(eventkey, HandleRedPoint);
            RedPointManager.GetInstance().eventDispatcher.RegisterEvent(eventkey, HandleRedPoint);
        }
    }
}
