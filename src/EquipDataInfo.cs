/*
 * Wraps one bag equipment with its template, an estimate of combat power and two orderings.
 * UpdateSortValue packs type, level, grade and an equipped flag into one long and copies the
 * wearer's sortValue. CompareTo then sorts descending by those, so UpdateSortValue must run on
 * every item before sorting. EquipBagListSortFunc is a separate comparer that checks field by
 * field and reads ownHeroSortValue and refine levels directly.
 */
using System;
using UnityEngine;

public class EquipDataInfo : System.IComparable
{
    public int fight;
    public EquipBagInfo equipBagInfo;
    public EquipTemplateVO equipTemplateVO;

    private long sortValue;
    public long ownHeroSortValue;

    /// <summary>
    /// 装备列表的排序方式。
    ///    佩戴英雄的排序值 高优先。
    ///    装备类型 优先靠前。
    ///    星级 高优先。
    ///    精炼等级 高优先。
    ///    装备等级 高优先。
    ///    装备ID 大优先。
    /// </summary>
	public static int EquipBagListSortFunc(EquipDataInfo equipA, EquipDataInfo equipB)
	{
        // 如果有一个佩戴了，则先对佩戴英雄的珍惜度进行排序
        if (equipA.equipBagInfo.heroKey != 0 || equipB.equipBagInfo.heroKey != 0)
        {
            if (equipB.ownHeroSortValue != equipA.ownHeroSortValue)
            {
                return equipB.ownHeroSortValue.CompareTo(equipA.ownHeroSortValue);
            }
        }
        // 按照装备类型排序
        if (equipA.equipTemplateVO.equipType != equipB.equipTemplateVO.equipType)
        {
            return equipA.equipTemplateVO.equipType.CompareTo(equipB.equipTemplateVO.equipType);
        }
        // 按照装备星级排序
        if (equipA.equipTemplateVO.grade != equipB.equipTemplateVO.grade)
        {
            return equipB.equipTemplateVO.grade.CompareTo(equipA.equipTemplateVO.grade);
        }
        // 按精炼等级排序
        int refineLevA = BagDataCenter.GetEquipRefineLev(equipA.equipBagInfo.key);
        int refineLevB = BagDataCenter.GetEquipRefineLev(equipB.equipBagInfo.key);
        if (refineLevA != refineLevB)
        {
            return refineLevB.CompareTo(refineLevA);
        }
        // 按强化等级排序
        if (equipA.equipBagInfo.lv != equipB.equipBagInfo.lv)
        {
            return equipB.equipBagInfo.lv.CompareTo(equipA.equipBagInfo.lv);
        }
        // 按照装备ID排序
        if (equipA.equipBagInfo.equipId != equipB.equipBagInfo.equipId)
        {
            return equipB.equipBagInfo.equipId.CompareTo(equipA.equipBagInfo.equipId);
        }
        // 一样
        return 0;
    }

    public void UpdateSortValue()
    {
        sortValue = 0;
        // Bit layout: 10 - equipType at bit 0, level at bit 6, grade at bit 16, equipped flag at
        // bit 21, so an equipped item outranks any unequipped one. The fields stay apart while the
        // type value is below 64, level below 1024 and grade below 32. Example: type 2, lv 5,
        // grade 3, equipped gives 8 + 320 + 196608 + 2097152 = 2294088.
        sortValue |= GetSortValue(10 - this.equipTemplateVO.equipType, 0);
        sortValue |= GetSortValue(this.equipBagInfo.lv, 6);
        sortValue |= GetSortValue(this.equipTemplateVO.grade, 16);
        sortValue |= GetSortValue(this.equipBagInfo.heroKey > 0 ? 1 : 0, 21);

        if (this.equipBagInfo.heroKey != 0)
        {
            HeroData heroData = HeroDataCenter.GetHeroDataByHeroKey(this.equipBagInfo.heroKey);
            if (heroData != null)
            {
                ownHeroSortValue = heroData.sortValue;
            }
            else
            {
                ownHeroSortValue = 0;
            }
        }
        else
        {
            ownHeroSortValue = 0;
        }
    }

    /// <summary>
    /// Shifts value left by weight bits; a weight outside 0..62 logs an error and yields 0.
    /// </summary>
    protected long GetSortValue(int value, int weight)
    {
        if (weight >= 63 || weight < 0)
        {
            Debug.LogError("权重应该大于等于0 小于 62  weight : " + weight);
            return 0;
        }
        long result = value;
        result <<= weight;
        return result;
    }

    /// <summary>
    /// Attack counts ten times, armor and magic resistance two and a half times, hp once, each
    /// including its growth per level. Integer division truncates each term: attack 10+2*3, armor
    /// 4+1*3 and hp 100+10*3 give 160 + 17 + 130 = 307.
    /// </summary>
    public int GetEquipPower()
    {
        return (equipTemplateVO.attack + equipBagInfo.lv * equipTemplateVO.attackUp) * 10
            + (equipTemplateVO.armor + equipBagInfo.lv * equipTemplateVO.armorUp) * 5 / 2
            + (equipTemplateVO.magicResistance + equipBagInfo.lv * equipTemplateVO.magicResistanceUp) * 5 / 2
            + equipTemplateVO.hp + equipBagInfo.lv * equipTemplateVO.hpUp;
    }

    #region IComparable 成员

    public int CompareTo(object obj)
    {
        // 降序
        EquipDataInfo eItem = (EquipDataInfo)obj;
        if (eItem == null)
        {
            return 1;
        }
        // Ties on the packed value fall back to the wearer's rank, also descending.
        if (this.sortValue == eItem.sortValue)
        {
            return -this.ownHeroSortValue.CompareTo(eItem.ownHeroSortValue);
        }
        return -this.sortValue.CompareTo(eItem.sortValue);
    }
    
    #endregion
}
