/*
 * Client-side wrappers that pair ornament server data with its static template, for both chips and
 * whole ornaments. OrnamentDataInfo caches derived values: provideExp from CalculateProvideExp,
 * and ownHeroSortValue from UpdateHeroSortValue. The static comparison functions read these cached
 * values, so they must be refreshed before a list is sorted. Three orderings exist, for choosing
 * enhancement materials, for the bag list, and for pick display.
 */
using UnityEngine;
using StaticData;
using System;
using ClientServerCommon;
using ProtoBuf;

public class OrnamentChipsDataInfo
{
    public OrnamentsChipInfo OrnamentChipsInfo;
    public OrnamentsTemplateVO ornamentsTempVO;
}
public class OrnamentDataInfo
{
    /// <summary>
    /// Read only by PickShowSortFunc, as a tie-breaker.
    /// </summary>
    public int fight;
    public OrnamentsInfo OrnamentBagInfo;
    public OrnamentsTemplateVO ornamentsTempVO;
    /// <summary>
    /// The experience this ornament gives when used as enhancement material, filled by
    /// CalculateProvideExp.
    /// </summary>
    public int provideExp;
    

    /// <summary>
    /// The equipping hero's sort value; it is 0 when the ornament is unequipped or the hero is not
    /// found. BagListSortFunc reads it.
    /// </summary>
    private long ownHeroSortValue;
    public void CalculateProvideExp()
    {
        // Adds the template's base exp to the upgrade table's totalExp for this grade and level,
        // or uses the base exp alone when no row exists. For example, exp 50 with totalExp 300
        // gives 350.
        OrnamentsUpTemplateVO templateVO = StaticDataCenter.GetOrnamentsUpTemplateData(ornamentsTempVO.grade, OrnamentBagInfo.lv);
        if (templateVO == null)
        {
            provideExp = ornamentsTempVO.exp;
        }
        else
        {
            provideExp = ornamentsTempVO.exp + templateVO.totalExp;
        }
    }
    public void UpdateHeroSortValue()
    {
        if (OrnamentBagInfo.heroKey == 0)
        {
            ownHeroSortValue = 0;
        }
        else
        {
            HeroData data = HeroDataCenter.GetHeroDataByHeroKey(OrnamentBagInfo.heroKey);
            if (data != null)
            {
                ownHeroSortValue = data.sortValue;
            }
            else
            {
                ownHeroSortValue = 0;
            }
        }
    }

    /// <summary>
    /// When both are badges, higher grade comes first, then lower ornamentsID. A badge against a
    /// non-badge is ordered by equipType. Two non-badges sort by higher grade, then higher
    /// provideExp, then lower ornamentsID.
    /// </summary>
    public static int EnhanceChooseMaterialSortFunc(OrnamentDataInfo OrnamentA, OrnamentDataInfo OrnamentB)
    {
        if (OrnamentA.ornamentsTempVO.equipType == (int)EM_EquipPart.badge && OrnamentB.ornamentsTempVO.equipType == (int)EM_EquipPart.badge)
        {
            if (OrnamentA.ornamentsTempVO.grade != OrnamentB.ornamentsTempVO.grade)
            {
                return -1 * OrnamentA.ornamentsTempVO.grade.CompareTo(OrnamentB.ornamentsTempVO.grade);
            }
            else
            {
                return OrnamentA.ornamentsTempVO.ornamentsID.CompareTo(OrnamentB.ornamentsTempVO.ornamentsID);
            }
        }
        else if (OrnamentA.ornamentsTempVO.equipType == (int)EM_EquipPart.badge ||
            OrnamentB.ornamentsTempVO.equipType == (int)EM_EquipPart.badge)
        {
            // The higher equipType value comes first, so which side the badge lands on depends on
            // EM_EquipPart.badge's numeric value.
            return -1 * OrnamentA.ornamentsTempVO.equipType.CompareTo(OrnamentB.ornamentsTempVO.equipType);
        }
        if (OrnamentA.ornamentsTempVO.grade != OrnamentB.ornamentsTempVO.grade)
        {
            return -1 * OrnamentA.ornamentsTempVO.grade.CompareTo(OrnamentB.ornamentsTempVO.grade);
        }
        else if (OrnamentA.provideExp != OrnamentB.provideExp)
        {
            return -1 * OrnamentA.provideExp.CompareTo(OrnamentB.provideExp);
        }
        else
        {
            return OrnamentA.ornamentsTempVO.ornamentsID.CompareTo(OrnamentB.ornamentsTempVO.ornamentsID);
        }
    }


    public static int BagListSortFunc(OrnamentDataInfo OrnamentA, OrnamentDataInfo OrnamentB)
    {
        // When either ornament is equipped, the higher ownHeroSortValue comes first; unequipped
        // ornaments carry 0.
        if (OrnamentA.OrnamentBagInfo.heroKey != 0 || OrnamentB.OrnamentBagInfo.heroKey!=0)
        {
            if (OrnamentA.ownHeroSortValue != OrnamentB.ownHeroSortValue)
            {
                return OrnamentB.ownHeroSortValue.CompareTo(OrnamentA.ownHeroSortValue);
            }
        }

        if (OrnamentA.ornamentsTempVO.equipType != OrnamentB.ornamentsTempVO.equipType)
        {
            // Both this branch and the one below order differing equipTypes ascending, so the
            // badge test does not change the result.
            if (OrnamentA.ornamentsTempVO.equipType == (int)EM_EquipPart.badge ||OrnamentB.ornamentsTempVO.equipType == (int)EM_EquipPart.badge)
            {
                return OrnamentA.ornamentsTempVO.equipType.CompareTo(OrnamentB.ornamentsTempVO.equipType);
            }
        }
        if (OrnamentA.ornamentsTempVO.equipType != OrnamentB.ornamentsTempVO.equipType)
        {
            return OrnamentA.ornamentsTempVO.equipType.CompareTo(OrnamentB.ornamentsTempVO.equipType);
        }
        else if (OrnamentA.ornamentsTempVO.grade != OrnamentB.ornamentsTempVO.grade)
        {
            // The remaining keys are all descending: grade, then isGold, then refinelv, then lv,
            // then ornamentsID.
            return OrnamentB.ornamentsTempVO.grade.CompareTo(OrnamentA.ornamentsTempVO.grade);
        }
        else if (OrnamentA.ornamentsTempVO.isGold != OrnamentB.ornamentsTempVO.isGold)
        {
            return OrnamentB.ornamentsTempVO.isGold.CompareTo(OrnamentA.ornamentsTempVO.isGold);
        }
        else if (OrnamentA.OrnamentBagInfo != null && OrnamentB.OrnamentBagInfo != null &&
        OrnamentA.OrnamentBagInfo.refinelv != OrnamentB.OrnamentBagInfo.refinelv)
        {
            return OrnamentB.OrnamentBagInfo.refinelv.CompareTo(OrnamentA.OrnamentBagInfo.refinelv);
        }
        else if (OrnamentA.OrnamentBagInfo != null && OrnamentB.OrnamentBagInfo != null &&
        OrnamentA.OrnamentBagInfo.lv != OrnamentB.OrnamentBagInfo.lv)
        {
            return OrnamentB.OrnamentBagInfo.lv.CompareTo(OrnamentA.OrnamentBagInfo.lv);
        }
        else
        {
            return OrnamentB.ornamentsTempVO.ornamentsID.CompareTo(OrnamentA.ornamentsTempVO.ornamentsID);
        }
    }

    /// <summary>
    /// Sorts by higher grade, then higher lv, then lower equipType, then lower fight, then higher
    /// ornamentsID.
    /// </summary>
    public static int PickShowSortFunc(OrnamentDataInfo OrnamentA, OrnamentDataInfo OrnamentB)
    {
        if (OrnamentA.ornamentsTempVO.grade != OrnamentB.ornamentsTempVO.grade)
        {
            return -1 * OrnamentA.ornamentsTempVO.grade.CompareTo(OrnamentB.ornamentsTempVO.grade);
        }
        else if (OrnamentA.OrnamentBagInfo != null && OrnamentB.OrnamentBagInfo != null &&
            OrnamentA.OrnamentBagInfo.lv != OrnamentB.OrnamentBagInfo.lv)
        {
            return -1 * OrnamentA.OrnamentBagInfo.lv.CompareTo(OrnamentB.OrnamentBagInfo.lv);
        }
        else if (OrnamentA.ornamentsTempVO.equipType != OrnamentB.ornamentsTempVO.equipType)
        {
            return OrnamentA.ornamentsTempVO.equipType.CompareTo(OrnamentB.ornamentsTempVO.equipType);
        }
        else if (OrnamentA.fight != OrnamentB.fight)
        {
            return OrnamentA.fight.CompareTo(OrnamentB.fight);
        }
        else
        {
            return -1 * OrnamentA.ornamentsTempVO.ornamentsID.CompareTo(OrnamentB.ornamentsTempVO.ornamentsID);
        }
    }
}
