/*
 * Builds one HeroSkillInfo row for each configured PVE and PVP skill of a hero and hands the list
 * to a collapsible list control. _OnOpen takes the HeroData as its first argument and calls Init.
 * Init reads the growup-skill template for the hero's trait level to decide which skills show as
 * active. SetPVESkill and SetPVPSkill each turn a skill template into localized display strings
 * and append a row to skillInfoList, so the order of calls sets the order of rows.
 */
using System.Collections.Generic;
using cg;

/// <summary>
/// Display strings for one skill row; any field left null hides its label in UIHeroSkillItemDetail.
/// </summary>
public class HeroSkillInfo
{
    public bool isOpen;
    public bool isPVESkill;
    public int iconID;
    public string skillName;
    public string skillDesc;
    public string skillTypeDesc;        // 技能类型 [pve/pvp]
    public string cooldown;
    public string consume;
    public string openCondition;
    public string skillTrigger;
    public string skillTriggerTitle;    // 技能触发条件 (agnry or hp%)

    public HeroSkillInfo()
    { }
}

public class UIHeroSkillBookPanel : UIPanelCtrlBase 
{
    public UIScrollView infoScrollView;
    public UICollapsibleListCtrl listCtrl;

    private HeroData heroData;
    private List<HeroSkillInfo> skillInfoList;

    bool IsItemDataEquel(object leftObj, object rightObj)
    {
        return true;
    }

    protected override void _OnOpen(params object[] obj)
    {
        if (obj.Length == 0)
            return;

        heroData = (HeroData)obj[0];
        if (heroData == null)
            return;

        Init();
    }

    protected override void _OnClose()
    {
        base._OnClose();
    }

    void Init()
    {
        skillInfoList = new List<HeroSkillInfo>();

        // growInScale is the number of active PVE skills and stays 1 unless a growup template is
        // found. The template lookup is skipped when the hero id's thousands digit is 0 and
        // traitLv is 0. For example, id 12345 gives 12345 / 1000 % 10 = 2, so it is not skipped.
        int growInScale = 1;
        bool shouldIgnoreGrow = heroData.heroServerData.heroId / 1000 % 10 == 0 && heroData.heroServerData.traitLv == 0;
        GrowupskillTemplateVO gvo = null;
        if (!shouldIgnoreGrow)
        {
            // The template key is heroID * 100 + traitLv, so heroID 105 at trait level 3 looks up
            // 10503.
            gvo = GrowupskillTemplateVODataCenter.GetTemplateVO(heroData.heroTmpl.heroID * 100 + heroData.heroServerData.traitLv);
        }
        if (gvo != null)
        {
            // The last character of skillOpen is read as a single digit; '3' enables PVE skills 1
            // to 3.
            growInScale = gvo.skillOpen[gvo.skillOpen.Length - 1] - '0';
        }

        // PVP rows always use the template for the current trait level, even when the growth
        // lookup above was skipped.
        gvo = GrowupskillTemplateVODataCenter.GetTemplateVO(heroData.heroTmpl.heroID * 100 + heroData.heroServerData.traitLv);

        // A skill id of zero or less means the slot is empty, and no row is added for it.
        if (heroData.heroTmpl.skill1 > 0)
            SetPVESkill(1, heroData.heroTmpl.skill1, (growInScale >= 1));
        if (heroData.heroTmpl.skill2 > 0)
            SetPVESkill(2, heroData.heroTmpl.skill2, (growInScale >= 2));
        if (heroData.heroTmpl.skill3 > 0)
            SetPVESkill(3, heroData.heroTmpl.skill3, (growInScale >= 3));
        if (heroData.heroTmpl.skill4 > 0)
            SetPVESkill(4, heroData.heroTmpl.skill4, (growInScale >= 4));

        if (heroData.heroTmpl.skillPVP1 > 0)
            SetPVPSkill(1, heroData.heroTmpl.skillPVP1, gvo, heroData.heroTmpl);
        if (heroData.heroTmpl.skillPVP2 > 0)
            SetPVPSkill(2, heroData.heroTmpl.skillPVP2, gvo, heroData.heroTmpl);
        if (heroData.heroTmpl.skillPVP3 > 0)
            SetPVPSkill(3, heroData.heroTmpl.skillPVP3, gvo, heroData.heroTmpl);

        listCtrl.Set(skillInfoList.Count, skillInfoList);
        infoScrollView.ResetPosition();
    }

    void SetPVESkill(int skillOrder, int skillID, bool isEnabled)
    {
        HeroSkillInfo skillInfo = new HeroSkillInfo();
        SkillTemplateVO stvo = SkillTemplateVODataCenter.GetTemplateVO(skillID);

        skillInfo.iconID = stvo.iconId;
        skillInfo.skillName = StormLocalization.Get(stvo.nameId);
        skillInfo.skillDesc = StormLocalization.Get(stvo.descId);
        skillInfo.skillTypeDesc = StormLocalization.Get("HeroSkillPve");
        // Cooldown is in milliseconds, so 2500 shows as 2.5.
        skillInfo.cooldown = (stvo.cooldown / 1000.0f).ToString("f1");
        skillInfo.consume = StaticDataCenter.GetMana(stvo.consume).ToString();
        // The two strings differ in their color tag and text: the active label, or the locked
        // condition for this skill order.
        if (isEnabled)
        {
            skillInfo.openCondition = "[5eff19]" + StormLocalization.Get("HeroSkillBookActive");
        }
        else
        {
            skillInfo.openCondition = "[ff1f00]" + StormLocalization.Get("HeroSkillOpenConditionPve" + skillOrder);
        }

        skillInfoList.Add(skillInfo);
    }

    void SetPVPSkill(int skillOrder, int skillID, GrowupskillTemplateVO growupTmpl, HeroTemplateVO heroTmpl)
    {
        HeroSkillInfo skillInfo = new HeroSkillInfo();
        SkillPvPTemplateVO stvo = SkillPvPTemplateVODataCenter.GetTemplateVO(skillID);

        skillInfo.iconID = stvo.iconId;
        skillInfo.skillName = StormLocalization.Get(stvo.nameId);
        skillInfo.skillDesc = StormLocalization.Get(stvo.descId);
        skillInfo.skillTypeDesc = StormLocalization.Get("HeroSkillPvp");
        // Null cooldown, and consume left null, hide those labels in the item view.
        skillInfo.cooldown = null;
        bool isEnabled = true;
        int skillTriggerValue = 0;
        // Slot 1 shows the hero's PVP anger value as its trigger. Slots 2 and 3 take their enabled
        // state and trigger from the growup template. The trigger uses integer division by 100, so
        // 5050 shows as 50%. With no template, slots 2 and 3 stay enabled and have no trigger.
        if (skillOrder == 1 && heroTmpl != null)
        {
            skillInfo.skillTriggerTitle = StormLocalization.Get("HeroSkillBookOpenTriggerAnger");
            skillInfo.skillTrigger = heroTmpl.pvpAnger.ToString();
        }
        if (skillOrder == 2 && growupTmpl != null)
        {
            isEnabled = growupTmpl.skillPVP1 == (int)EmSKILL_ENBALE.SKILL_ENABLE_1;
            skillTriggerValue = growupTmpl.trigger1;
            skillInfo.skillTriggerTitle = StormLocalization.Get("HeroSkillBookOpenTrigger");
            skillInfo.skillTrigger = skillTriggerValue / 100 + "%";
        }
        if (skillOrder == 3 && growupTmpl != null)
        {
            isEnabled = growupTmpl.skillPVP2 == (int)EmSKILL_ENBALE.SKILL_ENABLE_1;
            skillTriggerValue = growupTmpl.trigger2;
            skillInfo.skillTriggerTitle = StormLocalization.Get("HeroSkillBookOpenTrigger");
            skillInfo.skillTrigger = skillTriggerValue / 100 + "%";
        }

        if (isEnabled)
        {
            skillInfo.openCondition = "[5eff19]" + StormLocalization.Get("HeroSkillBookActive");
        }
        else
        {
            skillInfo.openCondition = "[ff1f00]" + StormLocalization.Get("HeroSkillOpenConditionPvp" + skillOrder);
        }

        skillInfoList.Add(skillInfo);
    }
}
