/*
 * Static helpers that the shop screens use to find out how much of an item or currency the player
 * holds, to turn a type and id into display data, and to fill shop labels. GetItemNum dispatches
 * on EItemType. Currency-like types go through GetCostOwnNum, which reads role, stamina and club
 * data. Bag, hero, ornament, flag and artifact types ask their own data centers by item id.
 * SetItemInfo and the older GetItemInfo produce name, grade and picture for an icon, and
 * SetShopPromptText picks an entry's purchase-limit text from its shop type, shop model and
 * remaining count.
 */
using UnityEngine;


public class ShopUtil
{
    /// <summary>
    /// Returns how many of the given item the player owns. For the currency types itemId is
    /// ignored, because there is one balance per type. Types with no case here give 0, and so do
    /// currencies that GetCostOwnNum does not handle.
    /// </summary>
    public static long GetItemNum(EItemType itemType, int itemId)
    {
        switch (itemType)
        {
            case EItemType.Gold:
            case EItemType.Diamond:
            case EItemType.HeroExp:
            case EItemType.PlayerExp:
            case EItemType.Strength:
            case EItemType.Energy:
            case EItemType.Honor:
            case EItemType.herosoul:
            case EItemType.vipnumber:
            case EItemType.Essence:
            case EItemType.ClubContribute:
            case EItemType.OwnFeats:
            case EItemType.ClubExp:
            case EItemType.GoldPetScore:
            case EItemType.ArtifactSsence:
            case EItemType.RouletteScore:
            case EItemType.Mineral:
                // Every type in this group keeps one count per type, so the lookup goes by type
                // alone.
                return GetCostOwnNum(itemType);
            case EItemType.NormalItem:
                return BagDataCenter.GetItemNumByID(itemId);
            case EItemType.EquipmentAndDebris:
                // Equipment and its fragments share the id here, so the result adds both: 2 pieces
                // of equipment and 5 fragments with the same id give 7.
                return BagDataCenter.GetEquipNumById(itemId) + BagDataCenter.GetFragmentDataCountByID(itemId);
            case EItemType.HeroDebris:
                return HeroDataCenter.GetHeroDebrisCountByID(itemId);
            case EItemType.Hero:
                // A hero entry counts as 1 whatever itemId is, without checking whether the hero
                // is owned.
                return 1;
            // Goodie bags and experience items are counted in the bag by id, just like normal
            // items.
            case EItemType.GoodieBag:
                return BagDataCenter.GetItemNumByID(itemId);
            case EItemType.ExpItem:
                return BagDataCenter.GetItemNumByID(itemId);
            case EItemType.ornaments:
                return OrnamentDataCenter.GetOrnamentChipCount(itemId);
			case EItemType.flag:
				return GodBeastDataCenter.GetSoulCount(itemId);
            case EItemType.Artifact:
                return ArtifactDataCenter.GetArtifactCountByID(itemId);
        }

        // Any unlisted type, such as ActivityCondition, counts as 0.
        return 0;
    }

    public static int[] COST_ICON = {
        9000502,
        9000502,
        9000501,
        9000504,
        9000505,
        9000506,
        9000507,
		9000508, 
    };

    /// <summary>
    /// Fills an icon and a coloured name label for a PvP shop entry. The bundle's ownCount is
    /// replaced by the entry's theNumber, so the icon shows the entry's quantity instead of the
    /// bundle's own count. The name is wrapped in the grade's colour code and closed with [-].
    /// </summary>
    public static void SetItemInfo(PvPshopTemplateVO shopTmp, UIIconCtrl ctrl, UILabel label) {
        CommonItemInfoBundle info = MaterialOriginPanel.GetCommonItemInfo(shopTmp.itmeType, shopTmp.itmeID, true);
        info.ownCount = shopTmp.theNumber;
        ctrl.SetInfoWithJudge(info);
        label.text = MUtils.GetItemQualityColor(info.grade) + info.myName + "[-]";
    }

    /// <summary>
    /// Per-type lookup of name key, grade and picture id. The four outputs are first set to empty,
    /// 0, 0 and false, so an unlisted type or a missing template returns those defaults. A missing
    /// template is also logged as an error.
    /// </summary>
    [System.Obsolete("This funcion is deprecated, use MaterialOriginPanel.GetCommonItemInfo instead")]
    public static void GetItemInfo(EItemType itemType, int itemID, out string nameID, out int grade, out int picture, out bool isGoldPurpleHero)
    {
        nameID = string.Empty;
        grade = 0;
        picture = 0;
        isGoldPurpleHero = false;

        switch (itemType)
        {
            case EItemType.Gold:
            case EItemType.Diamond:
            case EItemType.HeroExp:
            case EItemType.PlayerExp:
            case EItemType.Strength:
            case EItemType.Energy:
            case EItemType.Honor:
            case EItemType.herosoul:
            case EItemType.vipnumber:
                // Currency templates are keyed by the enum value itself, and this branch reads the
                // result directly, so it expects a coin template for every listed currency.
                coinTemplateVO coinTmpl = coinTemplateVODataCenter.GetTemplateVO((int)itemType);
                nameID = coinTmpl.nameID;
                grade = coinTmpl.trait;
                picture = coinTmpl.piture;
                break;

            case EItemType.NormalItem:
                ItemTemplateVO itemTmpl = ItemTemplateVODataCenter.GetTemplateVO(itemID);
                if (itemTmpl == null)
                {
                    Debug.LogError("shop item is null");
                }
                else
                {
                    nameID = itemTmpl.nameID;
                    grade = itemTmpl.trait;
                    picture = itemTmpl.piture;
                }
                break;

            case EItemType.EquipmentAndDebris:
                EquipTemplateVO equipTmpl = EquipTemplateVODataCenter.GetTemplateVO(itemID);
                if (equipTmpl == null)
                {
                    Debug.LogError("shop item is null " + itemID);
                }
                else
                {
                    nameID = equipTmpl.nameID;
                    // Equipment fills grade from its grade field, where item templates use trait
                    // for the same output.
                    grade = equipTmpl.grade;
                    picture = equipTmpl.piture;
                }
                break;

            case EItemType.HeroDebris:
                HeroFragmentTemplateVO heroDebrisTmpl = HeroFragmentTemplateVODataCenter.GetTemplateVO(itemID);
                if (heroDebrisTmpl == null)
                {
                    Debug.LogError("shop item is null");
                }
                else
                {
                    nameID = heroDebrisTmpl.nameID;
                    grade = heroDebrisTmpl.grade;
                    picture = heroDebrisTmpl.piture;
                    // The fragment's heroID, divided by 100 with integer division, gives the hero
                    // template id; for example 10203 becomes 102. isGoldPurpleHero is set only if
                    // that template exists and its reincarnation is 1.
                    HeroTemplateVO heroTmpl = HeroTemplateVODataCenter.GetTemplateVO(heroDebrisTmpl.heroID / 100);
                    if (heroTmpl != null)
                    {
                        isGoldPurpleHero = heroTmpl.reincarnation == 1;
                    }
                }
                break;

            case EItemType.Hero:
                HeroTemplateVO heroTmpl1 = HeroTemplateVODataCenter.GetTemplateVO(itemID);
                if (heroTmpl1 == null)
                {
                    Debug.LogError("shop item is null");
                }
                else
                {
                    // Hero templates supply the name key from nameType rather than nameID.
                    nameID = heroTmpl1.nameType;
                    grade = heroTmpl1.grade;
                    picture = heroTmpl1.piture;
                }
                break;

			case EItemType.GoodieBag:
				ItemTemplateVO itemTmpl1 = ItemTemplateVODataCenter.GetTemplateVO(itemID);
				if (itemTmpl1 == null)
				{
					Debug.LogError("shop item is null");
				}
				else
				{
					nameID = itemTmpl1.nameID;
					grade = itemTmpl1.trait;
					picture = itemTmpl1.piture;
				}
				break;

			case EItemType.ExpItem:
				ItemTemplateVO itemTmpl2 = ItemTemplateVODataCenter.GetTemplateVO(itemID);
				if (itemTmpl2 == null)
				{
					Debug.LogError("shop item is null");
				}
				else
				{
					nameID = itemTmpl2.nameID;
					grade = itemTmpl2.trait;
					picture = itemTmpl2.piture;
				}
				break;

            case EItemType.ornaments:
                OrnamentsTemplateVO OrnamentsTmpl = OrnamentsTemplateVODataCenter.GetTemplateVO(itemID);
                if (OrnamentsTmpl == null)
                {
                    Debug.LogError("ornamentTemp item is null");
                }
                else
                {
                    nameID = OrnamentsTmpl.nameID;
                    grade = OrnamentsTmpl.grade;
                    picture = OrnamentsTmpl.piture;
                }
                break;
		    case EItemType.flag:
				FlagTemplateVO flagTmpl = FlagTemplateVODataCenter.GetTemplateVO(itemID);
				if (flagTmpl == null)
				{
					Debug.LogError("flagTmpl is null");
				}
				else
				{
					// Flag templates use differently named fields, flagNameID and picture.
					nameID = flagTmpl.flagNameID;
					grade = flagTmpl.grade;
					picture = flagTmpl.picture;
				}
			    break;

            case EItemType.ActivityCondition:
                // Activity conditions have no template: the name key is fixed, the item id is
                // passed straight out as the picture id, and grade stays 0.
                nameID = "activityConditionDayName";
                picture = itemID;
                break;

                
        }
    }

    /// <summary>
    /// Reads the player's current balance of one currency-like type from role resource data,
    /// stamina and energy data, or club data. HeroExp, PlayerExp and any unlisted type return 0.
    /// ClubContribute and OwnFeats both return the member's current club contribution.
    /// </summary>
    public static long GetCostOwnNum(EItemType itemType)
    {
        switch (itemType)
        {
            case EItemType.Gold:
                return RoleDataCenter.roleInfoData.roleResBean.gold;

            case EItemType.Diamond:
                return RoleDataCenter.roleInfoData.roleResBean.diamond;

            case EItemType.HeroExp:
                return 0;

            case EItemType.PlayerExp:
                return 0;

            case EItemType.Strength:
                return RoleDataCenter.strengthEnergyInfo.physical;

            case EItemType.Energy:
                return RoleDataCenter.strengthEnergyInfo.energy;

            case EItemType.Honor:
                return RoleDataCenter.roleInfoData.roleResBean.exploit;

            case EItemType.herosoul:
                return RoleDataCenter.roleInfoData.roleResBean.herosoul;

            case EItemType.vipnumber:
                return RoleDataCenter.roleInfoData.roleInfoBean.vipIntegral;
            case EItemType.Essence:
                return RoleDataCenter.roleInfoData.roleResBean.essence;
            case EItemType.ClubContribute:
                return ClubDataCenter.myInfo.curContribute;
            case EItemType.OwnFeats:
                return ClubDataCenter.myInfo.curContribute;
            case EItemType.ClubExp:
                // Club experience is read from the club's info rather than the member's.
                return  ClubDataCenter.clubInfo.clubExp;
		case EItemType.GoldPetScore:
			    return RoleDataCenter.roleInfoData.roleResBean.goldPetScore;
            case EItemType.ArtifactSsence:
                return RoleDataCenter.roleInfoData.roleResBean.artifactessence;
            case EItemType.Mineral:
                return RoleDataCenter.roleInfoData.roleResBean.mineral;
            case EItemType.RouletteScore:
                // RouletteScore maps to the turntableessence field.
                return RoleDataCenter.roleInfoData.roleResBean.turntableessence;
        }

        return 0;
    }

    /// <summary>
    /// Colours by hero quality rather than item quality, and localizes the key before wrapping it
    /// in the colour tag.
    /// </summary>
    public static void SetNameLabel(string nameKey, int color, UILabel label)
    {
        label.text = MUtils.GetHeroQualityColor(color) + StormLocalization.Get(nameKey) + "[-]";
    }

    /// <summary>
    /// Maps a coin type id to its coin template's picture id. The template is dereferenced
    /// directly, so it must exist.
    /// </summary>
    public static int GetCostImageId(int coinType)
    {
        coinTemplateVO coinTmpl = coinTemplateVODataCenter.GetTemplateVO(coinType);
        return coinTmpl.piture;
    }

    /// <summary>
    /// Sets the purchase-limit prompt for one shop entry. tmpl.shopType picks the branch, and
    /// within most branches tmpl.shopModel picks the text. Model 1 means no limit. Where it is
    /// checked, model 2 shows the permanent limit from GetVipLimitNum. Other models format their
    /// text with the remaining num.
    /// </summary>
    public static void SetShopPromptText(ShopData shopData, UILabel label)
    {
        // Indexed by tmpl.shopModel, so the model must be between 0 and 4. Every entry except
        // index 1 is used as a format string filled with a count.
        string[] prompTexts =
            {
                string.Empty,
                "SHOP_ITEM_NO_LIMIT",
                "SHOP_ITEM_LIMIT",
                "SHOP_ITEM_DAY_LIMIT",
                "SHOP_ITEM_WEEK_LIMIT"
            };

        if (shopData.tmpl.shopType == 1)
        {
            if (shopData.tmpl.shopModel == 1)
            {
                // The no-limit text is shown without a count.
                label.text = StormLocalization.Get(prompTexts[shopData.tmpl.shopModel]);
            }
            else if (shopData.num > 0)
            {
                // For example, model 3 with num 2 formats SHOP_ITEM_DAY_LIMIT with 2.
                label.text = string.Format(StormLocalization.Get(prompTexts[shopData.tmpl.shopModel]), shopData.num);
            }
            else
            {
                // A remaining count of zero or less shows the reached-limit text, whatever the
                // model is.
                label.text = StormLocalization.Get("SHOP_ITEM_REACH_LIMIT");
            }
        }
        else if (shopData.tmpl.shopType == 2)
        {
            // Shop type 2 reuses tmpl.ranking as the required rank and ignores both the model and
            // the remaining count.
            label.text = string.Format(StormLocalization.Get("SHOP_ITEM_RANK_LIMIT"), shopData.tmpl.ranking);
        }
        else if (shopData.tmpl.shopType == (int)EMPallamShopType.ClubShop ||
            shopData.tmpl.shopType == (int)EMPallamShopType.ClubWarShop)
        {
            // Club shops reuse tmpl.ranking as the required club level. With ranking 5 and club
            // level 4, the club-level text is shown with 5; only from level 5 up is the count or
            // reached-limit text shown.
            int level = ClubDataCenter.clubInfo.lv;
            if (level >= shopData.tmpl.ranking)
            {
                if (shopData.num > 0)
                {
                    label.text = string.Format(StormLocalization.Get(prompTexts[shopData.tmpl.shopModel]), shopData.num);
                }
                else
                {
                    label.text = StormLocalization.Get("SHOP_ITEM_REACH_LIMIT");
                }
            }
            else
            {
                label.text = string.Format(StormLocalization.Get("SHOP_ITEM_CLUBLV_LIMIT"), shopData.tmpl.ranking);
            }
        }
        else if (shopData.tmpl.shopType == (int)EMPallamShopType.LevelShop)
        {
            if (shopData.tmpl.shopModel == 1)
            {
                label.text = StormLocalization.Get(prompTexts[shopData.tmpl.shopModel]);
            }
            else if (shopData.tmpl.shopModel == 2)
            {
                // Model 2 shows the permanent limit from GetVipLimitNum instead of num.
                label.text = string.Format(StormLocalization.Get("shop_item_buyed_forever_limit"), shopData.GetVipLimitNum());
            }
            else if (shopData.num > 0)
            {

                // For hero entries with a nonzero ranking, ranking holds a hero id. The player
                // must own that base hero before the count is shown; otherwise a notice in a fixed
                // quality colour is shown.
                if (shopData.tmpl.itmeType == (int)EItemType.Hero && shopData.tmpl.ranking != 0)
                {
                    if (HeroDataCenter.IsBaseHeroOwned_HeroID(shopData.tmpl.ranking))
                    {
                        label.text = string.Format(StormLocalization.Get(prompTexts[shopData.tmpl.shopModel]), shopData.num);
                    }
                    else
                    {
                        label.text = string.Format("{0}{1}[-]", MUtils.GetHeroQualityColor(6), StormLocalization.Get("SHOP_ITEM_OWNHERO_CAN_EXCHANGE"));
                    }
                }
                else
                {
                    label.text = string.Format(StormLocalization.Get(prompTexts[shopData.tmpl.shopModel]), shopData.num);
                }
            }
            else
            {
                // When nothing is left, these shops show the refresh-limit text rather than the
                // reached-limit text.
                label.text = StormLocalization.Get("SHOP_ITEM_REFRESH_LIMIT");
            }
        }
        else if (shopData.tmpl.shopType == 3 ||
            shopData.tmpl.shopType == 6 ||
            shopData.tmpl.shopType == 9 || shopData.tmpl.shopType == 12 || shopData.tmpl.shopType == 11)
        {
            // Shop types 3, 6, 9, 11 and 12 follow the level shop's rules, apart from its hero
            // ownership check.
            if (shopData.tmpl.shopModel == 1)
            {
                label.text = StormLocalization.Get(prompTexts[shopData.tmpl.shopModel]);
            }
            else if (shopData.tmpl.shopModel == 2)
            {
                label.text = string.Format(StormLocalization.Get("shop_item_buyed_forever_limit"), shopData.GetVipLimitNum());
            }
            else if (shopData.num > 0)
            {
                label.text = string.Format(StormLocalization.Get(prompTexts[shopData.tmpl.shopModel]), shopData.num);
            }
            else
            {
                label.text = StormLocalization.Get("SHOP_ITEM_REFRESH_LIMIT");
            }
        }
        else
        {
            // Any other shop type clears the label.
            label.text = string.Empty;
        }
    }

}
