/*
 * Fills one row of an upgrade-instruction grid from a HeroUpgradeInstruction and lays the row out
 * vertically. SetInfo shows one of three widget groups by status (0 locked, 1 unlocking, 2
 * unlocked). It then writes either a skill-unlock text or an attribute-growth text into that
 * group's labels. GetSkillId turns the template's unlockSkill code into a skill id: codes below 10
 * are read from the PVE skill table and the rest from the PVP table. The measured description
 * height places the title, background and description, and sets the inherited cellHeight and the
 * collider so the grid can stack rows.
 */
using UnityEngine;

public class HeroUpgradeInstructionCtrl : UISuperGridItemCtrl {
    public UILabel labelLockedTitle1;
    public UILabel labelLockedTitle2;
    public UILabel labelLockedDesc;
    public Transform lockedTitleGroup;
    public UISprite lockedDescBg;

    public UILabel labelUnlokingTitle1;
    public UILabel labelUnlokingTitle2;
    public UILabel labelUnlokingDesc;
    public Transform unlockingTitleGroup;
    public UISprite unlockingDescBg;

    public UILabel labelUnlockedTitle1;
    public UILabel labelUnlockedTitle2;
    public UILabel labelUnlockedDesc;
    public Transform unlockedTitleGroup;
    public UISprite unlockedDescBg;

    public GameObject lockedGrup;
    public GameObject unlockingGrup;
    public GameObject unlockedGroup;

    /// <summary>
    /// Layout sizes in UI units; SetInfo adds them to the description height to get the row height.
    /// </summary>
    public int titleHeight;
    public int descTopMargin;
    public int descBottomMargin;
    public int titleDescGap;
    public int itemGap;

    /// <summary>
    /// Looked up on the first SetInfo and reused for later rows.
    /// </summary>
    private BoxCollider myCollider;

    public override void SetInfo(UISuperGridItemInfo data) {
        if(myCollider == null)
            myCollider = gameObject.GetComponent<BoxCollider>();
        HeroUpgradeInstruction huInstruction = data.mDataBase as HeroUpgradeInstruction;
        if(huInstruction.heroTmpl == null || huInstruction.growupTmpl == null) {
            Debug.LogError("heroTemlate or growupTemlate is null");
            return;
        }
        unlockedGroup.SetActive(huInstruction.status == 2);
        lockedGrup.SetActive(huInstruction.status == 0);
        unlockingGrup.SetActive(huInstruction.status == 1);
        // The code expects status 0, 1 or 2; any other value leaves these locals null, and the
        // text writes below need them set.
        UILabel lDesc = null;
        UILabel lTitle1 = null;
        UILabel lTitle2 = null;
        Transform lTitleGroup = null;
        UISprite lDescBg = null;
        if(huInstruction.status == 0) {
            lDesc = labelLockedDesc;
            lTitle1 = labelLockedTitle1;
            lTitle2 = labelLockedTitle2;
            lTitleGroup = lockedTitleGroup;
            lDescBg = lockedDescBg;
        } else if(huInstruction.status == 1) {
            lDesc = labelUnlokingDesc;
            lTitle1 = labelUnlokingTitle1;
            lTitle2 = labelUnlokingTitle2;
            lTitleGroup = unlockingTitleGroup;
            lDescBg = unlockingDescBg;
        } else if(huInstruction.status == 2) {
            lDesc = labelUnlockedDesc;
            lTitle1 = labelUnlockedTitle1;
            lTitle2 = labelUnlockedTitle2;
            lTitleGroup = unlockedTitleGroup;
            lDescBg = unlockedDescBg;
        }
        // A positive unlockSkill means this step unlocks a skill; zero or less means it only
        // raises attribute growth.
        if(huInstruction.growupTmpl.unlockSkill > 0) {
            int skillId = GetSkillId(huInstruction.heroTmpl, huInstruction.growupTmpl.unlockSkill);
            string skillName = string.Empty;
            string skillDesc = string.Empty;
            // GetSkillId maps codes 1 to 4 to PVE slots and 11 to 13 to PVP slots, and gives id 0
            // for any other code. If no template is found, the name and description stay empty.
            if(huInstruction.growupTmpl.unlockSkill < 10) {
                SkillTemplateVO skill = SkillTemplateVODataCenter.GetTemplateVO(skillId, false);
                if(skill != null) {
                    skillName = StormLocalization.Get(skill.nameId); 
                    skillDesc = StormLocalization.Get(skill.descId);
                }
                if(lTitle2 != null) lTitle2.text = StormLocalization.Get("HeroSkillPve");
            } else {
                SkillPvPTemplateVO skill = SkillPvPTemplateVODataCenter.GetTemplateVO(skillId, false);
                if(skill != null) {
                    skillName = StormLocalization.Get(skill.nameId);
                    skillDesc = StormLocalization.Get(skill.descId);
                }
                if(lTitle2 != null) lTitle2.text = StormLocalization.Get("HeroSkillPvp");
            }
            // Only the unlocking state puts the name into the localized format string; locked and
            // unlocked rows show it as "[name]".
            if(huInstruction.status != 1) {
                lTitle1.text = string.Format("[{0}]", skillName);
            } else {
                lTitle1.text = string.Format(StormLocalization.Get("Id_HeroSystem_UnlockingSkill"), skillName);
            }
            
            // Rows that are not yet unlocked put the star-rise requirement on a line above the
            // description.
            if(huInstruction.status != 2) {
                skillDesc = string.Format("{0}\n{1}", StormLocalization.Get(huInstruction.growupTmpl.risingStar), skillDesc);
            }
            lDesc.text = skillDesc;
        } else {
            if(huInstruction.status == 1) {
                lTitle1.text = StormLocalization.Get("Id_HeroSystem_SelectUpgradeAttrGrow");
            } else {
                lTitle1.text = StormLocalization.Get("Id_HeroSystem_UpgradeAttrGrow");
            }
            if(lTitle2 != null) lTitle2.text = string.Empty;

            if(huInstruction.status != 2) {
                lDesc.text = string.Format("{0}\n{1}", StormLocalization.Get(huInstruction.growupTmpl.risingStar), StormLocalization.Get(huInstruction.growupTmpl.prompt));
            } else {
                lDesc.text = StormLocalization.Get(huInstruction.growupTmpl.prompt);
            }
        }
        // Measured after the text is assigned, so the layout below follows the new content.
        float descHeight = lDesc.localSize.y;

        // Example: titleHeight 40, titleDescGap 10, descTopMargin 8, descBottomMargin 12, itemGap
        // 20 and a 60-high description put the title at y 0, the background at y -50 with height
        // 80, and the description at y -58.
        float tmpPosY = 0;
        Vector3 pos = lTitleGroup.localPosition;
        pos.y = tmpPosY;
        lTitleGroup.localPosition = pos;

        tmpPosY = tmpPosY - titleHeight - titleDescGap;

        pos = lDescBg.transform.localPosition;
        pos.y = tmpPosY;
        lDescBg.transform.localPosition = pos;
        lDescBg.height = (int)(descHeight + descTopMargin + descBottomMargin);

        tmpPosY = tmpPosY - descTopMargin;

        pos = lDesc.transform.localPosition;
        pos.y = tmpPosY;
        lDesc.transform.localPosition = pos;

        // With the numbers above this gives 60+8+12+10+40+20 = 150. The collider is then 150 high
        // with its center at -75, so it spans from the row top at 0 down to -150.
        cellHeight = descHeight + descTopMargin + descBottomMargin + titleDescGap + titleHeight + itemGap;
        pos = myCollider.size;
        pos.y = cellHeight;
        myCollider.size = pos;

        pos = myCollider.center;
        pos.y = -cellHeight * 0.5f;
        myCollider.center = pos;
    }

    /// <summary>
    /// Maps an unlock code to a field of the hero template: 1 to 4 give skill1 to skill4, 11 to 13
    /// give skillPVP1 to skillPVP3, and any other code gives 0.
    /// </summary>
    public static int GetSkillId(HeroTemplateVO heroTmpl, int skillOpenSign) {
        switch(skillOpenSign) {
            case 1:
            return heroTmpl.skill1;
            case 2:
            return heroTmpl.skill2;
            case 3:
            return heroTmpl.skill3;
            case 4:
            return heroTmpl.skill4;
            case 11:
            return heroTmpl.skillPVP1;
            case 12:
            return heroTmpl.skillPVP2;
            case 13:
            return heroTmpl.skillPVP3;
            default:
            return 0;
        }
    }
}
