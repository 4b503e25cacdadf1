/*
 * Shows a hero level-up red dot for a hero list entry. Every event first asks `listItemCtrl` to
 * refresh its level-up mark. The dot itself needs a two-argument event with a count above 0 and a
 * hero list that contains this entry's hero. The handler is registered in Awake, with a prior
 * unregister, and removed in OnDestroy.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 管理伙伴升级的红点显示
/// </summary>
public class UIRedPointPurpleHero : MonoBehaviour {

	public GameObject redPointImage;

    public string eventkey;

    public HeroListItemCtrl listItemCtrl;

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
        // This runs before any argument checks, so the level-up mark refreshes even on empty
        // events that then hide the dot.
        listItemCtrl.RefreshLevelUpMark();

        if (paras == null || paras.Length == 0)
        {
            redPointImage.SetActive(false);
            return;
        }

        // The hero is read from the `HeroListItemCtrl` on this GameObject, a separate lookup from
        // the serialized `listItemCtrl` field.
        HeroListItemCtrl listCtrl = gameObject.GetComponent<HeroListItemCtrl>();
        if(listCtrl.data == null)
        {
            redPointImage.SetActive(false);
            return;
        }

        if (paras.Length != 2)
        {
            redPointImage.SetActive(false);
            return;
        }

        int conditionValue = (int)paras[0];
        List<HeroData> list = (List<HeroData>)paras[1];

        // Both conditions must hold. A count of 0 hides the dot even when the hero is in the list.
        if (conditionValue > 0 && list.Contains(listCtrl.data))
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
        if (!string.IsNullOrEmpty(eventkey))
        {
            RedPointManager.GetInstance().eventDispatcher.UnRegisterEvent(eventkey, HandleRedPoint);
            RedPointManager.GetInstance().eventDispatcher.RegisterEvent(eventkey, HandleRedPoint);
        }
    }
}
