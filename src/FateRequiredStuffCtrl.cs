/*
 * Renders one fate requirement as an icon and a name, and reacts to clicks on it. SetData looks up
 * the equipment, ornament or hero template for the given type and id to get the picture, grade,
 * gold flag and coloured name. It dims the icon and picks the enabled or disabled name label. It
 * also stores the type, id and ownership, which OnClick uses later. When clicked, an item the
 * player does not have opens the acquisition panel, an owned hero opens the hero attribute panel,
 * and other owned items show a tip.
 */
using UnityEngine;
using Games.LogicObj;
using Games.Asset;

public class FateRequiredStuffCtrl : MonoBehaviour
{
    public UIIconCtrl iconCtrl;
    public UILabel enabledNameLabel;
    public UILabel disableNameLabel;

    private int stuffType = 0;
    private int stuffId = 0;
    private bool hasGotStuff = false;

    public void SetData(int itemType, int itemId, bool isHero, bool hasGot, bool hasEquiped)
    {
        int picNum = 0;
        int grade = 0;    
        string detailName = string.Empty;
        bool isGod = false;
        // These three values are kept for OnClick, which depends on the last SetData call.
        stuffType = itemType;
        stuffId = itemId;
        hasGotStuff = hasGot;

        // An unknown type or a missing template leaves picture and grade at 0 and the name empty.
        // Both labels are then cleared below.
        if (itemType == (int)EItemType.EquipmentAndDebris)
        {
            EquipTemplateVO equipTmpl = EquipTemplateVODataCenter.GetTemplateVO(itemId, false);
            if (equipTmpl != null)
            {
                picNum = equipTmpl.piture;
                grade = equipTmpl.grade;
                // Equipment and ornaments mark the gold look with isGold == 1, heroes with
                // reincarnation == 1.
                isGod = equipTmpl.isGold == 1;
                detailName = MUtils.GetItemQualityColor(grade) + StormLocalization.Get(equipTmpl.nameID) + "[-]";
            }
        }
        else if (itemType == (int)EItemType.ornaments)
        {
            OrnamentsTemplateVO ornTmpl = OrnamentsTemplateVODataCenter.GetTemplateVO(itemId, true);
            if (ornTmpl != null)
            {
                picNum = ornTmpl.piture;
                grade = ornTmpl.grade;
                isGod = ornTmpl.isGold == 1;
                detailName = MUtils.GetItemQualityColor(grade) + StormLocalization.Get(ornTmpl.nameID) + "[-]";
            }
        }
        else if (itemType == (int)EItemType.Hero)
        {
            HeroTemplateVO heroTmpl = HeroTemplateVODataCenter.GetTemplateVO(itemId, true);
            if (heroTmpl != null)
            {
                picNum = heroTmpl.piture;
                grade = heroTmpl.grade;
                detailName = MUtils.GetHeroQualityColor(grade) + StormLocalization.Get(heroTmpl.nameType) + "[-]";
                isGod = heroTmpl.reincarnation == 1;
            }
        }

        iconCtrl.SetInfo(null, -1, picNum, grade, 0, null, isGod, false, -1);
        // The icon stays at full colour only when the item is both owned and worn. Any other state
        // tints it grey at 0.55.
        if (!hasGot || !hasEquiped)
        {
            iconCtrl.qualityBg.color = new Color(0.55f, 0.55f, 0.55f, 1.0f);
            iconCtrl.iconImg.uiSprite.color = new Color(0.55f, 0.55f, 0.55f, 1.0f);
        }
        else
        {
            iconCtrl.qualityBg.color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
            iconCtrl.iconImg.uiSprite.color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
        }

        if (!string.IsNullOrEmpty(detailName))
        {
            // Owned items use the enabled label and unowned items the disabled one. The other
            // label is always cleared.
            if (hasGot)
            {
                enabledNameLabel.text = detailName;
                disableNameLabel.text = string.Empty;
            }
            else
            {
                enabledNameLabel.text = string.Empty;
                disableNameLabel.text = detailName;
            }
        }
        else
        {
            enabledNameLabel.text = string.Empty;
            disableNameLabel.text = string.Empty;
        }
    }

    private void OnClick()
    {
        if (!hasGotStuff)
        {
            // 弹出获取途径界面
            UIPanelManagerGlobal.GetInstance().OpenPanel("MaterialOriginPanel", stuffId, stuffType);
        }
        else
        {
            if (stuffType == (int)EItemType.Hero)
            {
                // 打开武将详细属性界面
                UIPanelManagerGlobal.GetInstance().OpenPanel("HeroAttributePanel", 1, stuffId);
            }
            else
            {
                MUtils.ShowItemPoptips(stuffType, stuffId, transform);
            }
        }
    }
}
