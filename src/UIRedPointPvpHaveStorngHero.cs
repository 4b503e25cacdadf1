/*
 * Shows an arena hero entry's red dot when that hero is in the event's list of heroes that can
 * level up. The hero comes from the `ArenaHeroItemCtrl` on the same GameObject. The handler is
 * registered in Start and unregistered in OnDestroy.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 竞技场伙伴红点为有需要升级伙伴之前为0
/// </summary>
public class UIRedPointPvpHaveStorngHero : MonoBehaviour {

    public GameObject redPointImage;

    public string eventkey;

    void Start()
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

        // A missing item control or hero hides the dot before the arguments are inspected.
        ArenaHeroItemCtrl listItemCtrl = gameObject.GetComponent<ArenaHeroItemCtrl>();
        if (listItemCtrl == null || listItemCtrl.heroData == null)
        {
            redPointImage.SetActive(false);
            return;
        }

        // Only two-argument events are evaluated. `paras[0]` is never read, so membership in
        // `paras[1]` alone decides visibility.
        if(paras.Length != 2)
        {
            redPointImage.SetActive(false);
            return;
        }

        List<HeroData> canLevelUpData = (List<HeroData>)paras[1];

        if (canLevelUpData.Contains(listItemCtrl.heroData))
        {
            redPointImage.SetActive(true);
        }
        else
        {
            redPointImage.SetActive(false);
        }
    }
}
