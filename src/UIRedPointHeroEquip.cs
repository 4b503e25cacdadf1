/*
 * Shows an upgrade red dot for one hero. The hero comes from one of two places, chosen by the
 * event's argument count. With two arguments, the hero is the `HeroListItemCtrl` data on this
 * GameObject. With three, it is the hero of the `HeroInfoPanelAttributePage` reached through this
 * object's `EquipSlotCtrl.handleObj`. In both cases, the second argument is the list of upgradable
 * heroes, and the dot is shown only when that list contains the hero. Any missing component or
 * data hides the dot.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIRedPointHeroEquip : MonoBehaviour
{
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

        // Two-argument form: used by hero list entries. Only `paras[1]` is read.
        if(paras.Length == 2)
        {
            List<HeroData> canUpgradeList = (List<HeroData>)paras[1];
            HeroListItemCtrl listItemCtrl = gameObject.GetComponent<HeroListItemCtrl>();
            if (listItemCtrl == null || listItemCtrl.data == null)
            {
                redPointImage.SetActive(false);
                return;
            }

            // A null or empty upgrade list hides the dot before the membership test.
            if (canUpgradeList == null || canUpgradeList.Count == 0)
            {
                redPointImage.SetActive(false);
                return;
            }

            if (canUpgradeList.Contains(listItemCtrl.data))
            {
                redPointImage.SetActive(true);
            }
            else
            {
                redPointImage.SetActive(false);
            }
        }

        // Three-argument form: used by equipment slots on the hero info page. `paras[0]` and
        // `paras[2]` are not read. Any other argument count leaves the dot unchanged.
        if(paras.Length == 3)
        {
            List<HeroData> canUpgradeList = (List<HeroData>)paras[1];
            EquipSlotCtrl equipSlotCtrl = gameObject.GetComponent<EquipSlotCtrl>();
            if (equipSlotCtrl == null || equipSlotCtrl.handleObj == null)
            {
                redPointImage.SetActive(false);
                return;
            }

            // The hero is not stored on the slot. It is taken from the page object that the slot
            // reports to through `handleObj`.
            HeroInfoPanelAttributePage pageCtrl = equipSlotCtrl.handleObj.GetComponent<HeroInfoPanelAttributePage>();
            if (pageCtrl == null)
            {
                redPointImage.SetActive(false);
                Debug.LogError("page is null");
                return;
            }

            // A missing page or hero hides the dot and is logged as an error, unlike the
            // list-entry form, which hides silently.
            HeroData heroData = pageCtrl.GetData();
            if (heroData == null)
            {
                redPointImage.SetActive(false);
                Debug.LogError("heroData is null");
                return;
            }

            if (canUpgradeList == null || canUpgradeList.Count == 0)
            {
                redPointImage.SetActive(false);
                return;
            }

            if (canUpgradeList.Contains(heroData))
            {
                redPointImage.SetActive(true);
            }
            else
            {
                redPointImage.SetActive(false);
            }
        }
    }
}
