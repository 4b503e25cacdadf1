/*
 * Fills a hero actor's skill slots from the hero template looked up by the actor's id. The
 * template's skill1 goes into the active slot, and skill2 to skill4 go into the three passive
 * slots. Each slot is created on first use and then reused, so calling InitSkillData again points
 * the existing managers at the new ids. Every skill is set at level 1.
 */
using UnityEngine;
using StormAsset;

public class SkillAIHero : SkillAIBase
{
    public SkillAIHero() { }

    // Use this for initialization
    public override void InitSkillData(ActorAIBase actor)
    {
        base.InitSkillData(actor);
        // When no template exists for this id, all four slots stay as they were.
        HeroTemplateVO heroTemplateVO = StaticDataCenter.GetHeroTemplate(myActor.actorInfo.myId);
        if (heroTemplateVO != null)
        {
            // The active skill needs only a positive id, while each passive slot is gated by
            // actor.CanUseSkill on its own id.
            if (heroTemplateVO.skill1 > 0)
            {
                // An existing manager is kept and given new info instead of being replaced.
                if (skill1 == null) skill1 = new SkillManager(SkillType.Active);
                skill1.SetSkillInfo(heroTemplateVO.skill1, myActor, 1);
            }
            if (actor.CanUseSkill(heroTemplateVO.skill2))
            {
                if (passiveSkill1 == null) passiveSkill1 = new SkillManager(SkillType.Passive);
                passiveSkill1.SetSkillInfo(heroTemplateVO.skill2, myActor, 1);
            }
            if (actor.CanUseSkill(heroTemplateVO.skill3))
            {
                if (passiveSkill2 == null) passiveSkill2 = new SkillManager(SkillType.Passive);
                passiveSkill2.SetSkillInfo(heroTemplateVO.skill3, myActor, 1);
            }
            if (actor.CanUseSkill(heroTemplateVO.skill4))
            {
                if (passiveSkill3 == null) passiveSkill3 = new SkillManager(SkillType.Passive);
                passiveSkill3.SetSkillInfo(heroTemplateVO.skill4, myActor, 1);
            }
        }
    }

    public void ReleaseSkill()
    {

    }
}
