/*
 * Shows the hero's fate entries in a grid, or a no-fate tip when the template's storyID is empty
 * or "0". Entry controls are pooled: a new one is cloned from the prefab only when there are more
 * entries than controls, and the extra controls are hidden. The data comes from a static list
 * cached by hero id, which the attribute page shares. ClearCachedFateList forces the next request
 * to rebuild it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 英雄信息界面，缘分页
/// </summary>
public class HeroInfoPanelFatePage : MonoBehaviour
{
    public UIGrid fateListGrid;

    public GameObject hasNoFateTip;

    public FateItemCtrl prefabFateItemCtrl;

    public UIScrollView scrollView;

    public List<FateItemCtrl> fateItemList = new List<FateItemCtrl>();

    private HeroData heroData = null;

    public void SetData(HeroData data)
    {
        heroData = data;
        // A missing template is treated like an empty storyID, which shows the no-fate tip.
        string storyID = string.Empty;
        if (heroData.heroTmpl != null)
            storyID = heroData.heroTmpl.storyID;

        if (storyID.Equals(string.Empty) || storyID.Equals("0"))
        {
            hasNoFateTip.gameObject.SetActive(true);
            fateListGrid.gameObject.SetActive(false);
        }
        else
        {
            hasNoFateTip.gameObject.SetActive(false);
            fateListGrid.gameObject.SetActive(true);
            
            // The return value is ignored because the loop reads the same static list directly.
            GetHeroFateList(heroData);
            for (int i = 0; i < cachedFateDataList.Count; ++i)
            {
                FateItemCtrl ctrl = null;
                if (i >= fateItemList.Count)
                {
                    // New controls send clicks to "OnFateItemClicked" on this object and are
                    // placed under the grid at zero position and unit scale.
                    ctrl = Instantiate(prefabFateItemCtrl) as FateItemCtrl;
                    ctrl.msgHandler = gameObject;
                    ctrl.msgFunction = "OnFateItemClicked";
                    Transform tran = ctrl.transform;
                    tran.parent = fateListGrid.transform;
                    tran.localPosition = Vector3.zero;
                    tran.localScale = Vector3.one;
                    fateItemList.Add(ctrl);
                }
                else
                {
                    ctrl = fateItemList[i];
                }
                ctrl.SetInfo(cachedFateDataList[i]);
                ctrl.gameObject.SetActive(true);
            }

            for (int i = cachedFateDataList.Count; i < fateItemList.Count; ++i)
            {
                fateItemList[i].gameObject.SetActive(false);
            }

            // Reposition runs after all activation changes, so the hidden pooled items leave no
            // gaps.
            fateListGrid.Reposition();
            scrollView.ResetPosition();
        }
    }

    /// <summary>
    /// Zero marks the cache as empty, which is the value ClearCachedFateList writes.
    /// </summary>
    private static int cachedHeroId = 0;
    private static List<FateItemData> cachedFateDataList = new List<FateItemData>(8);
    public static List<FateItemData> GetHeroFateList(HeroData data)
    {
        // The list is handed to HeroDataCenter.GetFateDatList only when the hero id changes; for
        // the same hero it is returned unchanged until the cache is cleared.
        if(cachedHeroId != data.heroServerData.heroId)
        {
            cachedHeroId = data.heroServerData.heroId;
            HeroDataCenter.GetFateDatList(cachedFateDataList, data);
        }

        // The same list instance is returned on every call, so callers see later rebuilds.
        return cachedFateDataList;
    }

    ///called after bag updated
    public static void ClearCachedFateList()
    {
        cachedHeroId = 0;
    }
}
