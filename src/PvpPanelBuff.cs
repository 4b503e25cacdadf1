/*
 * Shows up to buffIcons.Length buff icons. Slot i takes buffList[i]'s template icon. Slots past
 * the list's end, or every slot when the list is null, are hidden.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class PvpPanelBuff : MonoBehaviour
{
    public UIImageCtrl[] buffIcons;

    public void UpdateBuff(List<int> buffList)
    {
        for (int i = 0; i < buffIcons.Length; ++i)
        {
            if (buffList != null && i < buffList.Count)
            {
                PvPBUFFTemplateVO pvpBuffVO = StaticDataCenter.GetPvPBUFFTemplateVO(buffList[i]);
                // If the template lookup returns null, the slot's visibility is left as it was.
                if (pvpBuffVO != null)
                {
                    buffIcons[i].gameObject.SetActive(true);
                    // With no positive icon id, the slot is shown but keeps its previous image.
                    if (pvpBuffVO.iconId > 0)
                    {
                        buffIcons[i].SetImage(pvpBuffVO.iconId);
                    }
                }
            }
            else
            {
                buffIcons[i].gameObject.SetActive(false);
            }
        }
    }
}
