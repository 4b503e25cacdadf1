/*
 * Gives a scene interactive object at most one skill, taken from its interactive template. Trigger
 * type 1 fills the active slot and any other trigger type fills the first passive slot.
 */
using UnityEngine;
using StormAsset;

public class SkillAIInteractive : SkillAIBase
{
    public SkillAIInteractive() { }

    // Use this for initialization
    public override void InitSkillData(ActorAIBase interactive)
    {
        base.InitSkillData(interactive);
        SceneInteractiveTemplateVO vo = StaticDataCenter.GetSceneInteractiveTemplate(interactive.actorInfo.myId);
        // Nothing is set when the template is missing or its skill id is zero or negative.
        if (vo != null && vo.skillId > 0)
        {
            if (vo.triggerType == 1)
            {
                if (skill1 == null) skill1 = new SkillManager(SkillType.Active);
                skill1.SetSkillInfo(vo.skillId, myActor, 1);
            }
            else
            {
                if (passiveSkill1 == null) passiveSkill1 = new SkillManager(SkillType.Passive);
                passiveSkill1.SetSkillInfo(vo.skillId, myActor, 1);
            }
        }
    }
}
