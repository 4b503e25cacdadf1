/*
 * Holds an actor's active skill and up to three passive skills, ticks their cooldowns with a
 * shared speed factor and decides when they may be cast. PlayHeroSkill checks cooldown, mana and
 * actor state, turns the actor toward the target and calls PlaySkill. PlaySkill starts the
 * effects, shows the skill name, plays the sound and enters the cast animation. Casting raises
 * passive triggers through CheckAndPlayPassiveTigger, which can recurse, because playing a passive
 * itself raises OnCastSkill. Subclasses fill the skill slots by overriding InitSkillData.
 */
using UnityEngine;

public class SkillAIBase : MonoBehaviour
{
    public SkillManager passiveSkill1;
    public SkillManager passiveSkill2;
    public SkillManager passiveSkill3;
    public SkillManager skill1;//技能信息
    public ActorAIBase myActor;//技能拥有者
    public int skillOrder; // 用于技能卡技能排序
    /// <summary>
    /// Passed to UpdateSkill on each skill slot; 1 is normal speed, and a ChangeSkillCd buff sets
    /// it to 1/(1+percent).
    /// </summary>
    public float skillCDSpeed = 1;//技能CD修正值

    /// <summary>
    /// 初始化技能信息。用外面的其他技能脚本继承使用
    /// </summary>
    public virtual void InitSkillData(ActorAIBase actor)
    {
        myActor = actor;
    }

    public void PreloadEffect()
    {
        if (myActor == null) {
            Debug.LogError("PreloadEffect Error: actor = null");
            return;
        }
        if (skill1 != null) {
            EffectController.PreloadEffect(myActor, skill1.skillTempVO.effectId);
            AudioMgr.LoadSound(skill1.skillCtrlTempVO.SoundID);
            AudioMgr.LoadSound(skill1.skillCtrlTempVO.hitSoundID);
        }
        if (passiveSkill1 != null) {
            EffectController.PreloadEffect(myActor, passiveSkill1.skillTempVO.effectId);
        }
        if (passiveSkill2 != null) {
            EffectController.PreloadEffect(myActor, passiveSkill2.skillTempVO.effectId);
        }
        if (passiveSkill3 != null) {
            EffectController.PreloadEffect(myActor, passiveSkill3.skillTempVO.effectId);
        }
    }

    public void CalculateSkillOrder(HeroAI hero)
    {
        // Grade takes the bits from 28 up and skill damage is added below it, so grade decides the
        // order while damage stays under 2^28; grade 2 alone gives 536870912.
        skillOrder = hero.heroTemp.grade << 28;
        skillOrder += skill1.SkillDamage();
    }


    /// <summary>
    /// 改变技能CD时间
    /// </summary>
    /// <param name="newPercent">新的CD时间百分比</param>
    public void ChangeCDSpeed(float newPercent)
    {
        skillCDSpeed = newPercent;
    }

    /// <summary>
    /// 更新自身技能
    /// </summary>
    public bool UpdateSkill()
    {
        bool isUpdate = false;
        // Each slot is updated even after an earlier one reports an update; the result is true if
        // any slot did.
        if (skill1 != null && skill1.UpdateSkill(skillCDSpeed)) {
            isUpdate = true;
        }
        if (passiveSkill1 != null && passiveSkill1.UpdateSkill(skillCDSpeed)) {
            isUpdate = true;
        }
        if (passiveSkill2 != null && passiveSkill2.UpdateSkill(skillCDSpeed)) {
            isUpdate = true;
        }
        if (passiveSkill3 != null && passiveSkill3.UpdateSkill(skillCDSpeed)) {
            isUpdate = true;
        }
        return isUpdate;
    }

    /// <summary>
    /// 释放自身技能
    /// </summary>
    public bool PlayHeroSkill(Vector3 pos)
    {
        // The same checks as CanActiveSkill, run on skill1 before aiming.
        if (skill1.CDTime > 0) {
            return false;
        }

        if (skill1.skillTempVO != null && LevelManagerBattle.CurrentMana() < skill1.consumeMana) {
            return false;
        }

        if (!myActor.IsAvaliable()) {
            return false;
        }

        if (myActor.CannotCastSkill()) {
            return false;
        }

        // The target is flattened to ground height before the facing direction is built; the
        // direction starts at this component's transform, but the actor's transform is rotated.
        pos.y = 0;
        Vector3 vec = pos - transform.position;// 向量
        myActor.transform.rotation = Quaternion.LookRotation(vec);
        if (PlaySkill(pos)) {
            // OnPressSkill passives are checked only when the cast actually started.
            CheckAndPlayPassiveTigger(SkillTriggerConditions.OnPressSkill);
            return true;
        }
        return false;
    }

    /// <summary>
    /// 释放技能
    /// </summary>
    /// <param name="pos">技能位置</param>
    public bool PlaySkill(Vector3 pos)
    {
        if (!skill1.StartSkillEffects(pos)) {
            return false;
        }
        // The name popup goes to the battle panel when one exists, else to the mass PVP panel;
        // with neither, nothing is shown.
        if (LevelManagerBattle.battlePanel != null) {
            LevelManagerBattle.battlePanel.ShowSkillName(transform, StormLocalization.Get(skill1.skillTempVO.nameId), myActor.actorHeight);
        } else if (LevelManagerMassPVP.massPVPPanel != null) {
            LevelManagerMassPVP.massPVPPanel.ShowSkillName(transform, StormLocalization.Get(skill1.skillTempVO.nameId), myActor.actorHeight);
        }

        AudioMgr.PlaySound(skill1.skillCtrlTempVO.SoundID);
        CheckAndPlayPassiveTigger(SkillTriggerConditions.OnCastSkill, skill1.skillTempVO.skillId);
        myActor.ChangeStateToCastSkill(AniType.JiNeng01, skill1.skillCtrlTempVO.blackTime, skill1.animationCD);
        return true;
    }

    public bool CanActiveSkill(SkillManager skill) {
        if (skill.CDTime > 0) {
            return false;
        }

        if (skill.skillTempVO != null && LevelManagerBattle.CurrentMana() < skill.consumeMana) {
            return false;
        }

        if (!myActor.IsAvaliable()) {
            return false;
        }

        if (myActor.CannotCastSkill()) {
            return false;
        }
        return true;
    }

    public virtual void ShowRange()
    {
    }

    public virtual void HideRange()
    {
    }

    /// <summary>
    /// 检查天赋（被动技能）是否触发，并释放触发的被动技能
    /// </summary>
    public bool CheckAndPlayPassiveTigger(SkillTriggerConditions triggerType, int param=0)
    {
        // OnDie triggers skip the availability check so they can fire for an actor that is no
        // longer available; the CannotCastSkill check still applies.
        if (triggerType != SkillTriggerConditions.OnDie) {
            if (!myActor.IsAvaliable()) {
                return false;
            }
        }
        if (myActor.CannotCastSkill()) {
            return false;
        }

        SkillManager triggeredPassiveSkill = null;
        // Only the first passive whose trigger matches fires, checked in slot order 1, 2, 3.
        if (passiveSkill1 != null && passiveSkill1.CheckPassiveSkillTrigger(triggerType, param, myActor)) {
            triggeredPassiveSkill = passiveSkill1;
        } else if (passiveSkill2 != null && passiveSkill2.CheckPassiveSkillTrigger(triggerType, param, myActor)) {
            triggeredPassiveSkill = passiveSkill2;
        } else if (passiveSkill3 != null && passiveSkill3.CheckPassiveSkillTrigger(triggerType, param, myActor)) {
            triggeredPassiveSkill = passiveSkill3;
        }
        if (triggeredPassiveSkill != null) {
            // Before a triggered passive plays, a BeforeSkill trigger is raised with its skill id.
            // If some passive answers, the triggered one only starts its cooldown instead of
            // playing. True is returned either way.
            if (CheckAndPlayPassiveTigger(SkillTriggerConditions.BeforeSkill, triggeredPassiveSkill.skillTempVO.skillId)) {
                triggeredPassiveSkill.StartSkillCD();
            } else {
                PlayPassiveSkilll(triggeredPassiveSkill);
            }
            return true;
        }

        return false;
    }

    public bool PlayPassiveSkilll(SkillManager passiveSkill)
    {
        AudioMgr.PlaySound(passiveSkill.skillCtrlTempVO.SoundID);
        passiveSkill.StartSkillEffects(transform.position);
        CheckAndPlayPassiveTigger(SkillTriggerConditions.OnCastSkill, passiveSkill.skillTempVO.skillId);//向自已发送本技能已释放效果
        // animationCD 0 means no cast animation. Otherwise, for a living actor, the slot picks the
        // animation: JiNeng02 to JiNeng04 for passive slots 1 to 3.
        if (passiveSkill.animationCD == 0) {
            TDDebug.LogAI("Skill No Animation", DebugLevel.Detail);
        } else if(myActor.IsAlive()) {
            if (passiveSkill == passiveSkill1) {
                myActor.ChangeStateToCastSkill(AniType.JiNeng02, passiveSkill.skillCtrlTempVO.blackTime, passiveSkill.animationCD);
            } else if (passiveSkill == passiveSkill2) {
                myActor.ChangeStateToCastSkill(AniType.JiNeng03, passiveSkill.skillCtrlTempVO.blackTime, passiveSkill.animationCD);
            } else if (passiveSkill == passiveSkill3) {
                myActor.ChangeStateToCastSkill(AniType.JiNeng04, passiveSkill.skillCtrlTempVO.blackTime, passiveSkill.animationCD);
            }
        }
        return true;
    }
}
