/*
 * Marks an ornament pack entry when its ornament template appears in the event's list of
 * upgradable templates. Only two-argument events are evaluated, using `paras[1]`. The ornament
 * comes from the `OrnamentPackItemCtrl` on the same GameObject. The handler is registered in Start
 * and unregistered in OnDestroy.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIRedPointOrnementPackItem : MonoBehaviour {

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

        if (paras.Length == 2)
        {
            OrnamentPackItemCtrl ornamentCtrl = gameObject.GetComponent<OrnamentPackItemCtrl>();
            // The direct cast throws if the second argument is some other type. A null argument
            // passes through as null and is handled below.
            List<OrnamentsTemplateVO> can_upgrade_list = (List<OrnamentsTemplateVO>)paras[1];

            if(ornamentCtrl == null || can_upgrade_list == null)
            {
                redPointImage.SetActive(false);
                return;
            }

            // Hides the dot while the entry has no ornament assigned.
            if (ornamentCtrl.ornamentData == null)
            {
                redPointImage.SetActive(false);
                return;
            }

            // The comparison is made on the template object, `ornamentsTempVO`, not on the owned
            // ornament. Two owned ornaments that share one template therefore get the same result.
            if (can_upgrade_list.Contains(ornamentCtrl.ornamentData.ornamentsTempVO))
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
