/*
 * Shows name, cooldown, cost and description for one skill, reading the PVE skill table or the PvP
 * table. _OnOpen unpacks four positional arguments and hands them to SetData, which builds every
 * text from fallback values and writes the four labels at the end.
 */
using UnityEngine;

/// <summary>
/// 技能详情面板
/// </summary>
public class HeroSkillTipPanel : UIPanelCtrlBase
{
    public UILabel labelName;
    public UILabel labelCd;
    public UILabel labelCost;
    public UILabel labelDesc;

    protected override void _OnOpen(params object[] obj)
    {
        // Arguments are, in order: skill id (int), HeroData, skill order (int) and the PVE flag
        // (bool); unboxing throws if any element has another type.
        if (obj.Length < 4)
        {
            Debug.LogError("params error");
            return;
        }
        SetData((int) obj[0], (HeroData) obj[1], (int) obj[2], (bool) obj[3]);
    }

    protected override void _OnClose() {}

    public void SetData(int skillID, HeroData heroData, int skillOrder, bool isPVE)
    {
        string name = "no name";
        string cd = "-";
        string cost = "-";
        string desc = "no desc";

        if (isPVE)
        {
            SkillTemplateVO skillTemplate = SkillTemplateVODataCenter.GetTemplateVO(skillID);
            if (skillTemplate != null)
            {
                name = StormLocalization.Get(skillTemplate.nameId);
                // A positive skill order with hero data shows the hero's own skill level, or, if
                // the hero does not have the skill yet, an unlock note with the stratum at which
                // that order opens.
                if (skillOrder > 0 && heroData != null)
                {
                    HeroSkill heroSkill = HeroDataCenter.GetSkillDataInHeroData(heroData, skillID);
                    if (heroSkill != null)
                    {
                        name = string.Concat(name, " Lv.", heroSkill.lv.ToString());
                        desc = StormLocalization.Get(skillTemplate.descId);
                    }
                    else
                    {
                        //英雄的当前技能位置尚未解锁
                        name += StormLocalization.Get("Id_HeroSystem_SkillUnenable");
                        desc = string.Format(StormLocalization.Get("Id_HeroSystem_SkillNotEnableNote"), HeroDataCenter.GetOpenStratum((int) heroData.heroServerData.heroId, skillOrder));
                    }
                }
                else
                {
                    desc = StormLocalization.Get(skillTemplate.descId);
                }

                // Cooldown is divided by 1000 before display, e.g. 3000 shows as 3 with the
                // localized time unit.
                cd = (skillTemplate.cooldown/1000).ToString() + StormLocalization.Get("Id_General_Time_Sceond");
                cost = StaticDataCenter.GetMana(skillTemplate.consume).ToString();
            }
        }
        else
        {
            // The PvP path fills only name and description; cooldown and cost stay "-".
            SkillPvPTemplateVO skillTemplate = SkillPvPTemplateVODataCenter.GetTemplateVO(skillID);
            if (skillTemplate != null)
            {
                name = StormLocalization.Get(skillTemplate.nameId);
                desc = StormLocalization.Get(skillTemplate.descId);
            }
        }


        labelName.text = name;
        labelDesc.text = desc;
        labelCd.text = cd;
        labelCost.text = cost;
    }

    public void OnClick()
    {
        gameObject.SetActive(false);
    }
}
