/*
 * Fills the upgrade-success dialog from the hero's attributes before and after an upgrade: the
 * from and to portraits, the new fight power, and either the skill unlocked at the new trait level
 * or the level's prompt text. The growup row is looked up as newHeroId * 100 + newTraitLv, which
 * matches the ids that the upgrade page's template lookup forms.
 */
using UnityEngine;

public class HeroUpgradeSucessDlg : MonoBehaviour
{
    public HeroPortraitCtrl upgradeFromPortrait;
    public HeroPortraitCtrl upgradeToPortrait;
    public NumberEffect upgrodeToPower;
    public UILabel labelUpgradeResult;
    public UILabel labelSkillName;
    public UILabel labelSkillDesc;
    public GameObject skillGroup; 

    public void SetData(HeroAttributeBean oldData,HeroAttributeBean newData)
    {
        HeroTemplateVO heroFromTmpl = HeroTemplateVODataCenter.GetTemplateVO((int)oldData.heroId);
        HeroTemplateVO heroToTmpl = HeroTemplateVODataCenter.GetTemplateVO((int)newData.heroId);
        // Returns without touching the labels when either template is missing, so values from an
        // earlier showing stay on screen.
        if (heroFromTmpl == null || heroToTmpl == null)
            return;
        upgradeFromPortrait.SetPortrait(heroFromTmpl, (int)oldData.traitLv, oldData.fightPower);
        upgradeToPortrait.SetPortrait(heroToTmpl, (int)newData.traitLv, newData.fightPower);
        upgrodeToPower.numValue = (int)newData.fightPower;

        // For example, heroId 2002 after reincarnation at traitLv 0 reads row 200200.
        GrowupskillTemplateVO heroGrowupTmpl = GrowupskillTemplateVODataCenter.GetTemplateVO(newData.heroId * 100 + (int)newData.traitLv);
        if (heroGrowupTmpl == null)
            return;

        //! check skill
        int skillUnlockId = HeroUpgradeInstructionCtrl.GetSkillId(heroToTmpl, heroGrowupTmpl.unlockSkill);

        // Values above 10 use the PvP skill table, 1 to 10 use the PVE table, and anything else
        // shows the level's prompt text with the skill group hidden.
        if (heroGrowupTmpl.unlockSkill > 10)
        {
            SkillPvPTemplateVO skillTemplate = SkillPvPTemplateVODataCenter.GetTemplateVO(skillUnlockId);
            if (skillTemplate == null)
                return;

            skillGroup.SetActive(true);
            labelSkillName.text = StormLocalization.Get(skillTemplate.nameId);
            labelSkillDesc.text = StormLocalization.Get(skillTemplate.descId);
            labelUpgradeResult.text = string.Empty;
        }
        else if (heroGrowupTmpl.unlockSkill > 0)
        {
            SkillTemplateVO skillTemplate = SkillTemplateVODataCenter.GetTemplateVO(skillUnlockId);
            if (skillTemplate == null)
                return;

            skillGroup.SetActive(true);
            labelSkillName.text = StormLocalization.Get(skillTemplate.nameId);
            labelSkillDesc.text = StormLocalization.Get(skillTemplate.descId);
            labelUpgradeResult.text = string.Empty;
        }
        else
        {
            skillGroup.SetActive(false);
            labelSkillName.text = string.Empty;
            labelSkillDesc.text = string.Empty;

            labelUpgradeResult.text = StormLocalization.Get(heroGrowupTmpl.prompt);
        }
    }

    public void OnClick()
    {
        // Hides the dialog and then notifies the beginners guide that a panel was closed by
        // clicking blank space.
        gameObject.SetActive(false);
        //freshbie guide 
        BeginnersGuideLogic.ProcessEvent(EmGuideEvent.ClosePanelViaClickScreenBlank,0);
    }
}
