/*
 * Panel showing the static details of an ornament template passed as the first open argument. It
 * shows the icon, a grade-coloured name, the equip slot name, the description, and up to three
 * non-zero attribute bonuses. Bonuses fill three label slots in template order.
 */
using UnityEngine;
using StaticData;

public class OrnamentDetailedInfoPanel : UIPanelCtrlBase
{
    public UIIconCtrl icon;
    public UILabel lblName;
    public UILabel lblDes;
    public UILabel lblPosition;
    public UILabel lblAddProperty1;
    public UILabel lblAddValue1;
    public UILabel lblAddProperty2;
    public UILabel lblAddValue2;
    public UILabel lblAddProperty3;
    public UILabel lblAddValue3;
    public OrnamentsTemplateVO ornamentData;
    
    protected override void _OnOpen(params object[] obj)
    {
        base._OnOpen(obj);

        // A missing or null argument leaves the previous display unchanged.
        if (obj != null && obj.Length > 0)
        {
            ornamentData = (OrnamentsTemplateVO)obj[0];
            if (ornamentData != null)
            {
                SetInfo(ornamentData);
            }
        }
    }

    public void SetInfo(OrnamentsTemplateVO ornament)
    {
        icon.SetInfoWithJudge(null, 0, ornament.piture, ornament.grade);
        lblName.text = MUtils.GetItemQualityColor(ornament.grade) + StormLocalization.Get(ornament.nameID) + "[-]";
        // The slot key is built from equipType, so equipType 3 looks up "equipment3".
        lblPosition.text = StormLocalization.Get("equipment" + ornament.equipType);
        lblDes.text = StormLocalization.Get(ornament.ornamentsTypeID);

        // All slots are cleared first because the fill loop treats empty text as "slot free".
        lblAddProperty1.text = string.Empty;
        lblAddValue1.text = string.Empty;

        lblAddProperty2.text = string.Empty;
        lblAddValue2.text = string.Empty;

        lblAddProperty3.text = string.Empty;
        lblAddValue3.text = string.Empty;

        if (ornament != null)
        {
            // values and langWord pair by index (attack, hp, hit, crit, dodge, tenacity map to
            // types 1, 3, 7, 4, 6, 5). The loop is bounded by values.Length, so only langWord's
            // first six keys are used.
            int[] values = { ornament.attack, ornament.hp, ornament.hit, ornament.crit, ornament.dodge, ornament.tenacity };
            string[] langWord = { "EquipRefineType1", "EquipRefineType3", "EquipRefineType7", "EquipRefineType4", "EquipRefineType6", "EquipRefineType5", "EquipRefineType8", "EquipRefineType9" };
            // Each non-zero value goes to the first empty slot, and values after the third are
            // dropped. With hp 500, hit 300, dodge 200 and tenacity 150, the slots show hp, hit
            // and dodge.
            for (int i = 0; i < values.Length; i++)
            {
                if (values[i] != 0)
                {
                    // Filled slots never test empty, because ":" is always appended to the
                    // localized name.
                    if (lblAddProperty1.text == string.Empty)
                    {
                        lblAddProperty1.text = StormLocalization.Get(langWord[i]) + ":";
                        // Attack and hp show as plain numbers. The others are stored in hundredths
                        // and use integer division, so 350 shows "3%".
                        if (i > 1)
                        {
                            lblAddValue1.text = (values[i] / 100).ToString() + "%";
                        }
                        else
                        {
                            lblAddValue1.text = values[i].ToString();
                        }
                    }
                    else if (lblAddProperty2.text == string.Empty)
                    {
                        lblAddProperty2.text = StormLocalization.Get(langWord[i]) + ":";
                        if (i > 1)
                        {
                            lblAddValue2.text = (values[i] / 100).ToString() + "%";
                        }
                        else
                        {
                            lblAddValue2.text = values[i].ToString();
                        }
                    }
                    else if (lblAddProperty3.text == string.Empty)
                    {
                        lblAddProperty3.text = StormLocalization.Get(langWord[i]) + ":";
                        if (i > 1)
                        {
                            lblAddValue3.text = (values[i] / 100).ToString() + "%";
                        }
                        else
                        {
                            lblAddValue3.text = values[i].ToString();
                        }
                    }
                }
            }
        }
    }
}
