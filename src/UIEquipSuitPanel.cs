/*
 * OpenEquipSuitPanel resolves the suit and picks the hero key, then gathers that hero's worn
 * equipment. Each SetPart call colors one part label and adds 1 to the count of worn parts. That
 * count fills the suit name, and each SetBonus compares it with a bonus's needed count to pick the
 * color. AttributeText builds the attribute strings for the bonuses.
 */
using UnityEngine;

/// <summary>
/// 装备套装信息: the suit the equipment belongs to, its four parts (the ones the hero wears are
/// lit) and its three bonuses (lit once the hero wears enough parts). Gold equipment (id above
/// 99999) belongs to the suit of its id / 100. Hidden when the equipment is in no suit.
/// </summary>
public class UIEquipSuitPanel : MonoBehaviour
{
    /// <summary>
    /// These are NGUI color tags; each label text ends with "[-]" to close the color again.
    /// </summary>
    private const string ACTIVE_COLOR = "[5eff19]";
    private const string INACTIVE_COLOR = "[808080]";

    public UILabel suitNameLabel;

    public UILabel part1Label;
    public UILabel part2Label;
    public UILabel part3Label;
    public UILabel part4Label;

    public UILabel bonus1Label;
    public UILabel bonus2Label;
    public UILabel bonus3Label;

    /// <summary>
    /// heroData is the hero the equipment is shown for; without it, the hero wearing it.
    /// </summary>
    public void OpenEquipSuitPanel(EquipDataInfo equipData, bool isGold = false, HeroData heroData = null)
    {
        if (equipData == null || equipData.equipTemplateVO == null)
        {
            gameObject.SetActive(false);
            return;
        }

        // With isGold, integer division drops the last two digits, so equipID 1234501 gives 12345,
        // the id passed to the suit lookup.
        int equipID = isGold ? equipData.equipTemplateVO.equipID / 100 : equipData.equipTemplateVO.equipID;
        SuitTemplateVO suit = StaticDataCenter.GetSuitTempByEquipID(equipID);
        if (suit == null)
        {
            gameObject.SetActive(false);
            return;
        }
        gameObject.SetActive(true);

        // A given hero wins over the one the equipment's bag entry points at; a key of 0 or less
        // yields an empty worn list, so every part and bonus shows unlit.
        long heroKey = heroData != null ? heroData.heroServerData.key : equipData.equipBagInfo.heroKey;
        EquipDataInfo[] worn = heroKey > 0 ? BagDataCenter.GetEquipsOnHero(heroKey) : new EquipDataInfo[0];

        int wornCount = 0;
        wornCount += SetPart(part1Label, suit.equipid1, worn);
        wornCount += SetPart(part2Label, suit.equipid2, worn);
        wornCount += SetPart(part3Label, suit.equipid3, worn);
        wornCount += SetPart(part4Label, suit.equipid4, worn);

        if (suitNameLabel != null)
        {
            // For example, with 2 of the 4 parts worn the label reads the localized suit name
            // followed by (2/4).
            suitNameLabel.text = string.Format("{0}({1}/4)", StormLocalization.Get(suit.namelange), wornCount);
        }

        // Each bonus lists up to four attributes; entries whose property is 0 or less come back
        // empty and are dropped in SetBonus.
        SetBonus(bonus1Label, suit.num1, wornCount,
            AttributeText(suit.property11, suit.pronum11.ToString()), AttributeText(suit.property12, suit.pronum12.ToString()),
            AttributeText(suit.property13, suit.pronum13.ToString()), AttributeText(suit.property14, suit.pronum14.ToString()));
        SetBonus(bonus2Label, suit.num2, wornCount,
            AttributeText(suit.property21, suit.pronum21.ToString()), AttributeText(suit.property22, suit.pronum22.ToString()),
            AttributeText(suit.property23, suit.pronum23.ToString()), AttributeText(suit.property24, suit.pronum24.ToString()));
        SetBonus(bonus3Label, suit.num3, wornCount,
            AttributeText(suit.property31, suit.pronum31.ToString()), AttributeText(suit.property32, suit.pronum32),
            AttributeText(suit.property33, suit.pronum33.ToString()), AttributeText(suit.property34, suit.pronum34.ToString()));
    }

    /// <summary>
    /// Returns 1 when the hero wears this part (its plain or gold version).
    /// </summary>
    private int SetPart(UILabel label, int partID, EquipDataInfo[] worn)
    {
        bool isWorn = false;
        foreach (EquipDataInfo equip in worn)
        {
            if (equip != null && equip.equipTemplateVO != null
                && (equip.equipTemplateVO.equipID == partID || equip.equipTemplateVO.equipID / 100 == partID))
            {
                isWorn = true;
                break;
            }
        }

        if (label != null)
        {
            // must is false, so an unknown part id leaves the name empty without logging.
            EquipTemplateVO partVO = EquipTemplateVODataCenter.GetTemplateVO(partID, false);
            string name = partVO != null ? StormLocalization.Get(partVO.nameID) : string.Empty;
            label.text = (isWorn ? ACTIVE_COLOR : INACTIVE_COLOR) + name + "[-]";
        }
        return isWorn ? 1 : 0;
    }

    private string AttributeText(int property, string value)
    {
        // A property of 0 or less means no attribute; the empty string tells SetBonus to skip it.
        if (property <= 0)
            return string.Empty;
        return MUtils.GetAttibuteName((EmHeroAttributes)property) + "+" + value;
    }

    private void SetBonus(UILabel label, int needCount, int wornCount, params string[] attributes)
    {
        if (label == null)
            return;
        // A needCount of 0 or less hides the label, so a suit can show fewer than three bonuses.
        if (needCount <= 0)
        {
            label.gameObject.SetActive(false);
            return;
        }
        label.gameObject.SetActive(true);

        string text = string.Format("({0})", needCount);
        foreach (string attribute in attributes)
        {
            if (attribute.Length > 0)
                text += " " + attribute;
        }
        // For example, needCount 2 with wornCount 3 gets the active color, and wornCount 1 gets
        // the inactive one.
        label.text = (wornCount >= needCount ? ACTIVE_COLOR : INACTIVE_COLOR) + text + "[-]";
    }
}
