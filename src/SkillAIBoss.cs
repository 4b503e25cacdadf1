/*
 * Fills a boss's skill slots from its monster template: skill1 becomes the active skill and skill2
 * to skill4 fill the three passive slots, all at level 1.
 */
using UnityEngine;

public class SkillAIBoss : SkillAIBase
{

    /// <summary>
    /// 初始化技能信息。用外面的其他技能脚本继承使用
    /// </summary>
    public override void InitSkillData(ActorAIBase enemy)
    {
        base.InitSkillData(enemy);
        MonsterTemplateVO template = StaticDataCenter.GetMonsterTemplate(enemy.actorInfo.myId);
        if (template != null) {
            // An id of 0 or less leaves that slot null, which PreloadEffect and UpdateSkill skip.
            if (template.skill1 > 0) {
                skill1 = new SkillManager(SkillType.Active);
                skill1.SetSkillInfo(template.skill1, myActor, 1);
            }
            if (template.skill2 > 0) {
                passiveSkill1 = new SkillManager(SkillType.Passive);
                passiveSkill1.SetSkillInfo(template.skill2, myActor, 1);
            }
            if (template.skill3 > 0) {
                passiveSkill2 = new SkillManager(SkillType.Passive);
                passiveSkill2.SetSkillInfo(template.skill3, myActor, 1);
            }
            if (template.skill4 > 0) {
                passiveSkill3 = new SkillManager(SkillType.Passive);
                passiveSkill3.SetSkillInfo(template.skill4, myActor, 1);
            }
        }
    }
}
