/*
 * Shows a red dot only when the event's `List<RedPointInfo>` contains an entry whose five
 * parameters all equal this component's `param1` to `param5`. `SetDetail` assigns those filter
 * values. The handler is registered in Awake, with a prior unregister, and removed in OnDestroy.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIRedPointServerDetail : MonoBehaviour {

    public GameObject redPointImage;

    public string eventkey;

    /// <summary>
    /// The five values form an exact-match filter. Values left at 0 must also be 0 in the matching
    /// `RedPointInfo`.
    /// </summary>
    public long param1;
    public long param2;
    public long param3;
    public long param4;
    public long param5;

    #region 复选条件
    /// <summary>
    /// 设置复核参数
    /// </summary>
    /// <param name="obj1"></param>
    /// <param name="obj2"></param>
    /// <param name="obj3"></param>
    public void SetDetail(long obj1 = 0, long obj2 = 0, long obj3 = 0,long obj4 = 0,long obj5 = 0)
    {
        param1 = obj1;
        param2 = obj2;
        param3 = obj3;
        param4 = obj4;
        param5 = obj5;
    }
    #endregion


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

    /// <summary>
    /// 处理红点逻辑
    /// </summary>
    /// <param name="paras"></param>
    public void HandleRedPoint(params object[] paras)
    {
        if (paras == null || paras.Length == 0)
        {
            redPointImage.SetActive(false);
            return;
        }
        // A first argument of any other type gives null, which hides the dot.
        List<RedPointInfo> redInfo = paras[0] as List<RedPointInfo>;
        if (redInfo != null)
        {
            bool isAct = false;
            // Any single matching entry is enough. The loop keeps running after a match, which
            // does not change the result.
            foreach (RedPointInfo info in redInfo)
            {
                if (info.param1 == param1 && info.param2 == param2 && info.param3 == param3 && info.param4 == param4 && info.param5 == param5)
                    isAct = true;
            }
            // A non-null empty list leaves `isAct` false, so the dot is hidden.
            redPointImage.SetActive(isAct);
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
        // An empty `eventkey` registers nothing, so the dot stays in its initial state.
        if (!string.IsNullOrEmpty(eventkey))
        {
            RedPointManager.GetInstance().eventDispatcher.UnRegisterEvent(eventkey, HandleRedPoint);
            RedPointManager.GetInstance().eventDispatcher.RegisterEvent(eventkey, HandleRedPoint);
        }
    }
}
