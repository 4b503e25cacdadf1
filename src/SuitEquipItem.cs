/*
 * Icon entry in an equipment-suit list. SetInfo shows the icon and decides whether the equipment
 * counts as equipped. Fragment mode always counts as equipped. Otherwise the bag is searched for a
 * copy with this equipment ID on the given hero. objHaveInSuit is shown only when it is not
 * equipped. OnClick opens the equipment detail panel with the equipment ID and the bag key of the
 * hero's copy.
 */
using System.Collections.Generic;
using UnityEngine;

public class SuitEquipItem : MonoBehaviour
{
    public UIIconCtrl iconctrl;
    public GameObject objHaveInSuit;
    /// <summary>
    /// 装备是否装载在英雄
    /// </summary>
    public bool IsEquipmentEquiped;
    int equipmentID = 0;
    long heroKey = 0;
    bool isFragment = false;

    public void SetInfo(EquipTemplateVO equipTempVO, bool _isFragment, long _herokey = 0)
    {
        heroKey = _herokey;
        isFragment = _isFragment;
        equipmentID = equipTempVO.equipID;
        iconctrl.SetInfo(equipTempVO.equipID, 9);
        // Fragment mode forces the equipped flag, which hides the objHaveInSuit marker.
        if (isFragment)
        {
            IsEquipmentEquiped = true;
        }
        else
        {
            IsEquipmentEquiped = IsEquipmentEquipInHero(equipTempVO.equipID, heroKey);
        }
        objHaveInSuit.SetActive(!IsEquipmentEquiped);
        
    }

    /// <summary>
    /// A hero key of 0 always yields false. Otherwise the first bag entry matching both the
    /// equipment ID and the hero key counts as a match.
    /// </summary>
    bool IsEquipmentEquipInHero(int equipId, long herokey)
    {
        if (herokey == 0)
        {
            return false;
        }
        List<EquipDataInfo> bagEquip = BagDataCenter.GetEquipsInBag();
        if (bagEquip == null)
        {
            return false;
        }
        foreach (EquipDataInfo e in bagEquip)
        {
            if (e.equipBagInfo.equipId == equipId && e.equipBagInfo.heroKey == herokey)
            {
                return true;
            }
        }
        return false;
    }

    public void OnClick()
    {
        //此处为Hackcode ，遗留代码中ForceData中key == 0的时候 认为是碎片模式
        long equipKey = 0;
        // Repeats the bag scan from IsEquipmentEquipInHero to fetch the matching entry's key.
        if (IsEquipmentEquiped && !isFragment)
        {
            List<EquipDataInfo> bagEquip = BagDataCenter.GetEquipsInBag();
            foreach (EquipDataInfo e in bagEquip)
            {
                if (e.equipBagInfo.equipId == equipmentID && e.equipBagInfo.heroKey == heroKey)
                {
                    equipKey = e.equipBagInfo.key;
                    break;
                }
            }
        }

        UIPanelManagerGlobal.GetInstance().OpenPanel("EquipDetailPanel", equipmentID, equipKey); //此处的键加载从ForceData中取出
        
    }
}
