/*
 * Defines the item model and a grid cell for a chooser list of equipment, ornaments and similar
 * items. `ItemInfo` holds one entry's key, type, id, counts, check state and an optional linked
 * hero key, and orders entries by `sortValue`. `UIChooseEquipItem.SetInfo` reads the `ItemInfo`
 * from the grid data and fills the level, refine, name, icon, toggle and hero labels from the data
 * centers. `OnCheck` copies the toggle state back into that same `ItemInfo` and then notifies
 * `handleObject`, so the owner reads the updated `isCheck`.
 */
using UnityEngine;

public class ItemInfo : System.IComparable
{
    public enum HeroType
    {
        None,
        Pve, //可以吃伙伴
        Pvp, //不可以吃伙伴
        UnSplit
    }
    public const int EQUIP = 9, HEROFRAGMENT = 10, HERO = 11, ORNAMENT = 14; // EItemType values
    public long key;
    public int itemType; 
    public int itemId; 
    public int count;    
    public int itemLv;  
    
    public long sortValue;
    public bool isCheck;
    public int maxCount;

    public int grade; 
    public bool isGoldPurpleHero;
    public HeroType heroType = HeroType.None;
    public long heroKey = 0;//吃的佣兵的heroKey，为0就是没有

    /// <summary>
    /// Sorts ascending by `sortValue`: 5 against 9 returns a negative value. A null `other` returns
    /// 1, so nulls sort first. An argument that is not an `ItemInfo` makes the cast throw.
    /// </summary>
    public int CompareTo(object other)
    {
        ItemInfo o = (ItemInfo) other;
        if (o == null)
            return 1;
        return sortValue.CompareTo(o.sortValue);
    }

}

public class UIChooseEquipItem : UISuperGridItemCtrl
{
    public ItemInfo itemInfo;

    public UIIconCtrl iconCtrl;
    public UILabel labelLevel;
    public UILabel labelName;
    public UILabel labelHero;
    public UIToggle toggle;
    public UILabel enhanceLv;//强化等级
    public UILabel refineLv;//精炼等级
    public string heroName;

    public EquipDataInfo equipDataInfo;

    public override void SetInfo(UISuperGridItemInfo _data)
    {
        itemInfo = _data.mDataBase as ItemInfo;
        // This is cleared on every call, so a cell that now shows a non-equipment item does not
        // keep the previous equipment's data.
        equipDataInfo = null;
        if (itemInfo != null)
        {
            if (itemInfo.itemType == (int)ItemSysType.EQUIP_SYS_ID)
            {
                equipDataInfo = BagDataCenter.GetEquipByKey(itemInfo.key);
                // For equipment and ornaments, `labelLevel` and `enhanceLv` both show the same
                // `lv` value. For any other item type, these three labels keep whatever text they
                // already had.
                labelLevel.text = string.Format("Lv.{0}", equipDataInfo.equipBagInfo.lv);
                refineLv.text = BagDataCenter.GetEquipRefineLev(itemInfo.key).ToString();
                enhanceLv.text = string.Format("Lv.{0}", equipDataInfo.equipBagInfo.lv);
            }
            else if (itemInfo.itemType == (int)ItemSysType.ORNAMENT_SYS_ID)
            {
                OrnamentDataInfo ornamentData = OrnamentDataCenter.GetShiPingByKey(itemInfo.key);
                labelLevel.text = string.Format("Lv.{0}", ornamentData.OrnamentBagInfo.lv);
                refineLv.text = ornamentData.OrnamentBagInfo.refinelv.ToString();
                enhanceLv.text = string.Format("Lv.{0}", ornamentData.OrnamentBagInfo.lv);
            }
            iconCtrl.SetInfoWithJudge(itemInfo.itemType, itemInfo.itemId);
            toggle.value = itemInfo.isCheck;
            CommonItemInfoBundle commInfo = MaterialOriginPanel.GetCommonItemInfo(itemInfo.itemType, itemInfo.itemId, true);
            // The quality color prefix is closed by NGUI's `[-]` tag, so only the name is tinted.
            labelName.text = MUtils.GetHeroQualityColor(commInfo.grade) + StormLocalization.Get(commInfo.nameID) + "[-]";
            if (labelHero != null)
            {
                // A `heroKey` of 0, or a key that `HeroDataCenter` cannot resolve, hides the hero
                // label instead of showing stale text.
                if (itemInfo.heroKey == 0)
                {
                    labelHero.gameObject.SetActive(false);
                }
                else
                {
                    labelHero.gameObject.SetActive(true);
                    HeroData heroData = HeroDataCenter.GetHeroDataByHeroKey(itemInfo.heroKey);
                    if (heroData != null)
                    {
                        heroName = StormLocalization.Get(heroData.heroTmpl.nameType);
                        labelHero.text = heroName;
                    }
                    else
                    {
                        labelHero.gameObject.SetActive(false);
                    }
                }
            }
        }
    }

    public void OnCheck()
    {
        itemInfo.isCheck = toggle.value;
        // `DontRequireReceiver` means no error is raised when `handleObject` has no
        // `OnItemCheckClick` method. `isCheck` is already updated before the message is sent.
        handleObject.SendMessage("OnItemCheckClick", this, SendMessageOptions.DontRequireReceiver);
    }
}
