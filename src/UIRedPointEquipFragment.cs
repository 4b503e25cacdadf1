/*
 * Marks an equipment-fragment list entry when its fragment appears in the event's list of
 * composable fragments. Only events with two arguments are handled; the second argument is the
 * list. The fragment is read from the `EquipFragmentListItemCtrl` on the same GameObject.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIRedPointEquipFragment : MonoBehaviour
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


        // The first argument is not read. Events with one, or three or more, arguments leave the
        // dot unchanged.
        if (paras.Length == 2)
        {
            EquipFragmentListItemCtrl equipFragCtrl = gameObject.GetComponent<EquipFragmentListItemCtrl>();
            List<FragmentDataInfo> canComposeList = (List<FragmentDataInfo>)paras[1];
            // While the entry has no fragment data, the dot keeps its previous state instead of
            // being hidden.
            if (equipFragCtrl.equipFragmentData != null)
            {
                FragmentDataInfo data = equipFragCtrl.equipFragmentData;
                // `List.Contains` matches with the element type's `Equals`, so the entry's object
                // must match an element of the event's list.
                if (canComposeList.Contains(data))
                    redPointImage.SetActive(true);
                else
                    redPointImage.SetActive(false);
            }
        }
    }
}
