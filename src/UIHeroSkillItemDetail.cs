/*
 * Fills one row of the collapsible skill list from a HeroSkillInfo and lays out the description
 * below the stat labels. The cooldown, consume and trigger labels show only when their strings are
 * non-null. The description title and text are then stacked downward with contentGap spacing. The
 * total height that results sets both the background sprite and contentHeight.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIHeroSkillItemDetail : UICollapsibleListItemCtrlBase
{
    public HeroSkillInfo heroSkillInfo;

    public UILabel nameLabel;
    public UIImageCtrl iconImage;
    public UILabel pvppve;
    public UILabel cooldownTime;
    public UILabel consumelabel;
    public UILabel openCondition;
    public UILabel descTitle;
    public UILabel descLabel;
    public UILabel skillTriggerLabel;
    public UILabel skillTriggerTitle;

    public UISprite contenBg;
    public float contentGap;

    /// <summary>
    /// userData must be the whole List&lt;HeroSkillInfo&gt;; each row picks its own entry by
    /// itemIndex.
    /// </summary>
    public override void SetData(int itemIndex, object userData)
    {
        if (userData == null)
            return;

        List<HeroSkillInfo> heroSkillInfoList = (List<HeroSkillInfo>)userData;
        heroSkillInfo = heroSkillInfoList[itemIndex];
        SetData(heroSkillInfo);
    }

    public void SetData(HeroSkillInfo skillInfo)
    {
        if (skillInfo == null)
            return;

        iconImage.SetImage(skillInfo.iconID);
        nameLabel.text = skillInfo.skillName;
        pvppve.text = skillInfo.skillTypeDesc;
        openCondition.text = skillInfo.openCondition;

        // Set when any of the cooldown, consume or trigger labels is shown; the description then
        // starts one row below them.
        bool skillTriggerLabelEnabled = false;

        string triggerText = skillInfo.cooldown;
        cooldownTime.gameObject.SetActive(triggerText != null);
        if (triggerText != null)
        {
            cooldownTime.text = triggerText;
            skillTriggerLabelEnabled = true;
        }

        triggerText = skillInfo.consume;
        consumelabel.gameObject.SetActive(triggerText != null);
        if (triggerText != null)
        {
            consumelabel.text = triggerText;
            skillTriggerLabelEnabled = true;
        }

        triggerText = skillInfo.skillTrigger;
        skillTriggerLabel.gameObject.SetActive(triggerText != null);
        if (triggerText != null)
        {
            skillTriggerLabel.text = triggerText;
            skillTriggerTitle.text = skillInfo.skillTriggerTitle;
            skillTriggerLabelEnabled = true;
        }

        descLabel.text = skillInfo.skillDesc;

        // update position
        Vector3 newPos = Vector3.zero;

        // Example: a cooldown label at y -40 with height 20 and a gap of 10 puts the title at -70.
        // A title height of 24 puts the text at -104, and a text height of 60 leaves -174, so the
        // background height is 174.
        float verticalPos = cooldownTime.transform.localPosition.y;
        if (skillTriggerLabelEnabled)
            verticalPos -= (cooldownTime.height + contentGap);

        newPos = descTitle.transform.localPosition;
        newPos.y = verticalPos;
        descTitle.transform.localPosition = newPos;
        verticalPos -= (descTitle.height + contentGap);

        newPos = descLabel.transform.localPosition;
        newPos.y = verticalPos;
        descLabel.transform.localPosition = newPos;
        verticalPos -= (contentGap + descLabel.localSize.y);

        contenBg.height = -(int)verticalPos;
        contentHeight = contenBg.height;
    }
}
