/*
 * Runs one effect of a skill through to its outcome. It fixes a centre point and a target set from
 * the effect template, then steps through timed visual stages (release, flight, placement). After
 * that it applies damage, cure, buffs, summons, revives or taunts, and tallies each step into a
 * war-report record. InitSkillEffect must run first, because both activators read the templates it
 * stores. ActiveSkillEffect starts the timed path, which the owner then polls with
 * UpdateSkillEffect until it returns false. ActiveBuffSkillEffect applies the outcome once,
 * straight away. Targets are kept in one reused list, filled either up front or, for all-enemy and
 * all-hero types, again at each application.
 */
using UnityEngine;
using System.Collections.Generic;
using StormAsset;

public class SkillEffectAI
{
    /// <summary>
    /// These four references are set by InitSkillEffect and read by nearly every other method; none
    /// of them is checked for null before use.
    /// </summary>
    public SkillTemplateVO skillTempVO = null;
    public SkillEffectTemplateVO skillEffectTempVO = null;
    public SkillPVEControlTemplateVO skillCtrlTempVO = null;
    public ActorAIBase myActor = null;

    //特效运行时间
    bool activeEffectDamage = false;
    float skillEffectTimeStart = 0.0f;      // 技能特效开始时间
    float skillEffectTime = 0.0f;           // 技能特效播放时间
    /// <summary>
    /// skillEffectTime is the time since start minus this total. Each finished stage adds its own
    /// start time here, so the next stage's time counts from the end of the previous one. For
    /// example, with release at 0.2 and flight at 0.5, the flight fires when 0.7 seconds have
    /// passed.
    /// </summary>
    float skillEffectTimeModify = 0.0f;     //技能特效修正时间
    /// <summary>
    /// Gap between damage ticks, in template units; UpdateSkillDamage converts it with
    /// StaticDataCenter.GetTime.
    /// </summary>
    int ef1IntervalTime = 0;
    /// <summary>
    /// Counts the ticks applied so far. When the total is zero, a single tick ends the effect.
    /// </summary>
    int effectCount = 0;                    //跳血数
    int effectTotalCount = 0;

    //特效对象及特效播放时间
    public int effectId = 0;
    bool releaseEffectPlay = false;
    /// <summary>
    /// A stage time of -1 means the effect has no such stage, and its play flag is never raised.
    /// </summary>
    float releaseEffectTime = 0.0f;
    bool flyEffectPlay = false;
    float flyEffectTime = 0.0f;
    bool placeEffectPlay = false;
    float placeEffectTime = 0.0f;

    /// <summary>
    /// The effect centre, flattened to y = 0 by GetTargetPos; range checks, placement visuals,
    /// summons and battle tips all use it.
    /// </summary>
    public Vector3 posTarget = new Vector3();
    
    //tips
    int skillTotalDamage = 0;

    //技能效果控制
    AttackAIBase attackAI = null;
    SkillSpecialEffect specialEffect = SkillSpecialEffect.None;

    /// <summary>
    /// Reused between activations and cleared before every fill, so references from a previous cast
    /// do not carry over.
    /// </summary>
    List<ActorAIBase> targetActorList = null;
    /// <summary>
    /// Cleared by SkillEffectOver; while false, UpdateSkillEffect does nothing and returns false.
    /// </summary>
    bool isPlaying = false;
    /// <summary>
    /// Only gates visuals; the outcomes run whether or not this is set.
    /// </summary>
    bool canPlayShow = false;
    public AttackProperty attackProperty = AttackProperty.None;
    public SkillType skillType = SkillType.Active;
    
    //特定的施法目标
    bool isSpecificTarget = false;

    //战报统计
    public WarReportSkill reportSkill = null;
    public WarReportSkillEffect report = null;

    public SkillEffectAI(SkillType skillT, bool canShow)
    {
        skillType = skillT;
        canPlayShow = canShow;
    }

    /// <summary>
    /// A scratch list shared by every instance, used only inside ProcessingCure and emptied at its
    /// end.
    /// </summary>
    static List<ActorAIBase> sureCure = new List<ActorAIBase>();

    /// <summary>
    /// Copies the templates and resets all timing and tick state, so an instance can be set up
    /// again for another effect.
    /// </summary>
    public void InitSkillEffect(SkillEffectTemplateVO effectVO, ActorAIBase actor, SkillTemplateVO skill, SkillPVEControlTemplateVO skillctrl)
    {
        skillEffectTempVO = effectVO;
        skillTempVO = skill;
        skillCtrlTempVO = skillctrl;
        attackProperty = (AttackProperty)skillEffectTempVO.attribute;
        effectId = skillTempVO.effectId;
        myActor = actor;
        // Each stage starts as absent (-1). It gets a start time from the control template only
        // when the effect template defines a visual for that stage.
        releaseEffectTime = flyEffectTime = placeEffectTime = -1.0f;
        skillEffectTimeStart = skillEffectTime = skillEffectTimeModify = 0.0f;
        effectCount = 0;
        isPlaying = false;
        effectTotalCount = effectVO.amount;
        ef1IntervalTime = effectVO.duration;
        if (effectId > 0)
        {
            EffectTemplateVO efTempVO = StaticDataCenter.GetEffectTemplate(effectId);
            if (efTempVO.release != string.Empty)
            {
                releaseEffectTime = StaticDataCenter.GetTime(skillCtrlTempVO.releaseTime);
            }
            if (efTempVO.flight != string.Empty)
            {
                flyEffectTime = StaticDataCenter.GetTime(skillCtrlTempVO.flyTime);
            }
            if (efTempVO.placement != string.Empty)
            {
                placeEffectTime = StaticDataCenter.GetTime(skillCtrlTempVO.placeTime);
            }
        }
    }

    /// <summary>
    /// True for both summon kinds, which ProcessSkillEffect sends to ProcessingSummon.
    /// </summary>
    public bool IsSummon()
    {
        return skillEffectTempVO.type == (int)SkillEffectPoint.Summon ||
            skillEffectTempVO.type == (int)SkillEffectPoint.SummonShadow;
    }

    /// <summary>
    /// Applies the effect once, without the timed stages. isPlaying stays false, so later calls to
    /// UpdateSkillEffect return false at once. The caster's own position is passed in as the
    /// centre, which matters only for the Area centre type. Returns false, and does nothing, when
    /// no centre or no required target can be found.
    /// </summary>
    public bool ActiveBuffSkillEffect(WarReportSkill reportSkill)
    {
        if (!GetTargetPos(myActor.transform.position)) return false;
        if (!GetSpecificTargetList()) return false;
        this.reportSkill = reportSkill;
        report = WaveRecord.GetSkillEffect(reportSkill, skillEffectTempVO.effectId);
        // Called only after report is fetched, since ReportType ignores a null report.
        ReportType((short)skillEffectTempVO.type);
        effectCount = 0;
        skillEffectTimeStart = Time.time;
        skillEffectTime = skillEffectTimeModify = 0.0f;
        skillTotalDamage = 0;
        if (canPlayShow)
        {
            EffectController.PlayEffect(effectId, myActor, EffectPlayType.RELEASE);
        }
        ProcessSkillEffect();
        return true;
    }

    /// <summary>
    /// Starts the timed path at the given point. It raises the play flag only for stages that
    /// InitSkillEffect gave a start time, reads the special flight behaviour, and runs one update
    /// at once, so stages timed at zero take effect in the same frame.
    /// </summary>
    public bool ActiveSkillEffect(Vector3 pos, WarReportSkill reportSkill)
    {
        if (!GetTargetPos(pos)) return false;
        if (!GetSpecificTargetList()) return false;
        this.reportSkill = reportSkill;
        report = WaveRecord.GetSkillEffect(reportSkill, skillEffectTempVO.effectId);
        ReportType((short)skillEffectTempVO.type);
        isPlaying = true;
        effectCount = 0;
        skillEffectTimeStart = Time.time;
        skillEffectTime = skillEffectTimeModify = 0.0f;
        skillTotalDamage = 0;
        attackAI = null;
        releaseEffectPlay = (releaseEffectTime >= 0.0f);
        flyEffectPlay = (flyEffectTime >= 0.0f);
        placeEffectPlay = (placeEffectTime >= 0.0f);
        activeEffectDamage = true;
        specialEffect = (SkillSpecialEffect)skillEffectTempVO.specialEffect;
        UpdateSkillEffect();
        return true;
    }

    //手动中断伤害结算并清除人物和特效引用
    public void SkillEffectOver()
    {
        // Stops both polling and the damage ticks, and drops the flight AI so UpdateFlyEffect
        // cannot keep waiting on it.
        isPlaying = false;
        activeEffectDamage = false;
        attackAI = null;
    }

    /// <summary>
    /// Must run after GetTargetPos, because the range checks it triggers measure from posTarget. It
    /// returns false, which cancels activation, when a Target effect has no attack target or a
    /// specific enemy or hero search finds nobody in range. NoTarget leaves the list empty. The
    /// all-enemy and all-hero types put off gathering until each application.
    /// </summary>
    public bool GetSpecificTargetList()
    {
        if (targetActorList == null) targetActorList = new List<ActorAIBase>();
        else targetActorList.Clear();
        isSpecificTarget = true;
        switch ((SkillTargetType)skillEffectTempVO.targetType)
        {
            case SkillTargetType.NoTarget:
                break;
            case SkillTargetType.Mine:
                targetActorList.Add(myActor);
                break;
            case SkillTargetType.Target:
                if (myActor.attackTarget == null) return false;
                targetActorList.Add(myActor.attackTarget);
                break;
            case SkillTargetType.SpecificEnemy:
                if (GetEnemyTargetList() == 0) return false;
                break;
            case SkillTargetType.SpecificHero:
                if (GetHeroTargetList() == 0) return false;
                break;
            case SkillTargetType.AllEnemy:
                isSpecificTarget = false;
                break;
            case SkillTargetType.AllHero:
                isSpecificTarget = false;
                break;
        }
        return true;
    }

    /// <summary>
    /// For specific targets this leaves the list from activation untouched, so every tick hits the
    /// same actors. For the all types it rescans, so actors that come into range later are also
    /// hit.
    /// </summary>
    public void GetTargetList()
    {
        if (isSpecificTarget) return;

        if (targetActorList == null) targetActorList = new List<ActorAIBase>();
        else targetActorList.Clear();
        switch ((SkillTargetType)skillEffectTempVO.targetType)
        {
            case SkillTargetType.AllEnemy:
                GetEnemyTargetList();
                break;
            case SkillTargetType.AllHero:
                GetHeroTargetList();
                break;
        }
    }

    /// <summary>
    /// Appends without clearing, so callers clear the list first; the count returned includes
    /// anything already in it.
    /// </summary>
    public int GetEnemyTargetList()
    {
        foreach (ActorAIBase one in myActor.GetEnemyList())
        {
            if (CheckInRange(one)) targetActorList.Add(one);
        }
        return targetActorList.Count;
    }

    public int GetHeroTargetList()
    {
        foreach (ActorAIBase one in myActor.GetHeroList())
        {
            if (CheckInRange(one)) targetActorList.Add(one);
        }
        return targetActorList.Count;
    }

    //检查对象是否在攻击范围内
    public bool CheckInRange(ActorAIBase targetActor)
    {
        // Actors that are null or fail IsAvaliable are never in range. Distance is measured on the
        // ground plane from the caster, the Area point, or the attack target, depending on the
        // centre type.
        if (targetActor == null || !targetActor.IsAvaliable())
        {
            return false;
        }
        Vector3 vec, vecForward = myActor.transform.forward;
        if (skillEffectTempVO.castCenter == (int)SkillCenterType.Caster)
        {
            vec = targetActor.transform.position - myActor.transform.position;
        }
        else if (skillEffectTempVO.castCenter == (int)SkillCenterType.Area)
        {
            vec = targetActor.transform.position - posTarget;
        }
        else
        {
            // For the Target centre and the path-based types, the attack target itself always
            // counts as in range. Without an attack target, distance is measured from posTarget
            // instead.
            if (myActor.attackTarget != null)
            {
                if (targetActor == myActor.attackTarget) return true;
                vec = targetActor.transform.position - myActor.attackTarget.transform.position;
            }
            else   //全局施法中心
            {
                vec = targetActor.transform.position - posTarget;
            }
        }
        vec.y = 0;

        switch ((SkillRangeType)skillEffectTempVO.castRange)
        {
            case SkillRangeType.Circle:   //圆形
                // A radius of zero means no limit. Otherwise the reach is castRadius plus the
                // target's collider radius cut to an int: radius 5 and collider 1.6 give 6, so
                // squared distances up to 36 pass.
                if (skillEffectTempVO.castRadius == 0) return true;
                float distance = skillEffectTempVO.castRadius + (int)targetActor.actorInfo.colliderRadius;
                if (vec.sqrMagnitude <= distance * distance) return true;
                break;

            case SkillRangeType.Sector:   //扇形
                distance = skillEffectTempVO.castRadius + (int)targetActor.actorInfo.colliderRadius;
                if (vec.sqrMagnitude <= distance * distance)
                {
                    // castAngle is the full opening, so 90 gives a half-angle of 45° and a cosine
                    // of about 0.707. The cone always faces the caster's forward direction, even
                    // when the centre is elsewhere.
                    float cosA = skillEffectTempVO.castAngle * 0.5f * Mathf.Deg2Rad;
                    float val = Vector3.Dot(vec.normalized, vecForward);
                    if (val >= Mathf.Cos(cosA))
                    {
                        return true;
                    }
                }
                break;

            case SkillRangeType.Rectangle:  //矩形
                // castRadius is the box length ahead of the caster and castAngle is its width.
                // val2*len is the forward distance and len²(1-val2²) is the squared sideways
                // distance. With width 4 and collider 0, a target 3 ahead and 1 aside passes when
                // the length is over 3, because 1 < 2².
                float val2 = Vector3.Dot(vec.normalized, vecForward);
                if (val2 > 0)
                {
                    distance = skillEffectTempVO.castRadius + (int)targetActor.actorInfo.colliderRadius;
                    float len = Vector3.Magnitude(vec);
                    float angle = (skillEffectTempVO.castAngle + (int)targetActor.actorInfo.colliderRadius) * 0.5f;
                    if (val2 * len < distance && len * len * (1 - val2 * val2) < angle * angle)
                    {
                        return true;
                    }
                }
                break;
        }
        return false;
    }

    public Vector3 GetRandomPosInTargetRange()
    {
        // Picks a point in a disc of castRadius around posTarget on the XZ plane; the circle's y
        // maps to world z.
        Vector2 circlePoint = UnityEngine.Random.insideUnitCircle * skillEffectTempVO.castRadius;
        Vector3 pos = posTarget;
        pos.x += circlePoint.x;
        pos.z += circlePoint.y;
        return pos;
    }

    public bool GetTargetPos(Vector3 pos)
    {
        // Fixes the effect centre. It returns false only when a Target effect has no attack
        // target, or when the path-based type is cast by something that is not an EnemyAI.
        if (skillEffectTempVO.castCenter == (int)SkillCenterType.Caster)    //全局施法中心
        {
            posTarget = myActor.transform.position;
        }
        else if (skillEffectTempVO.castCenter == (int)SkillCenterType.Area) //特定施法中心
        {
            posTarget = pos;
        }
        else if (skillEffectTempVO.castCenter == (int)SkillCenterType.Target)   //主选目标
        {
            if (myActor.attackTarget != null)
            {
                posTarget = myActor.attackTarget.transform.position;
            }
            else return false;
        }
        else    //特殊AI的通用特殊施法中心
        {
            EnemyAI eneAI = myActor as EnemyAI;
            if (eneAI == null)
            {
                Debug.LogError(myActor.name + " is not a enemy to cast a enemy path skill effect: " + skillEffectTempVO.effectId);
                return false;
            }
            // For the path-based type, castAngle is read as a percent of the enemy's path length:
            // 50 on a path 40 long gives the point 20 units along.
            float subLength = eneAI.pathFinding.pathLength * skillEffectTempVO.castAngle / 100.0f;
            posTarget = eneAI.pathFinding.PointOnPath(subLength);
        }
        posTarget.y = 0;
        return true;
    }

    public ActorAIBase GetOneTarget()
    {
        // Returns the first gathered target, or else the attack target, which may be null.
        if (targetActorList.Count > 0) return targetActorList[0];
        return myActor.attackTarget;
    }

    /// <summary>
    /// Runs the stages in a fixed order. A stage that returns true is still waiting, so the later
    /// stages are skipped this frame. Returning isPlaying lets a stage that has just ended the
    /// whole effect report false.
    /// </summary>
    public bool UpdateSkillEffect()
    {
        if (!isPlaying) return false;
        UpdateSkillEffectTime();
        if (releaseEffectPlay)
        {
            if (UpdateReleaseEffect()) return isPlaying;
        }
        if (flyEffectPlay)
        {
            if (UpdateFlyEffect()) return isPlaying;
        }
        if (placeEffectPlay)
        {
            if (UpdatePlaceEffect()) return isPlaying;
        }
        if (activeEffectDamage)
        {
            if (UpdateSkillDamage()) return isPlaying;
        }
        return true;
    }

    public void UpdateSkillEffectTime(float modifyTime = 0)
    {
        skillEffectTimeModify += modifyTime;
        // Also called with each finished stage's start time, which adds to the modify total; see
        // skillEffectTimeModify.
        skillEffectTime = Time.time - skillEffectTimeStart - skillEffectTimeModify;
    }

    bool UpdateReleaseEffect()
    {
        // Waits until the clock reaches the release time, then clears the flag and shifts the
        // clock so the flight is timed from this point.
        if (skillEffectTime < releaseEffectTime)
        {
            return true;
        }
        releaseEffectPlay = false;
        UpdateSkillEffectTime(releaseEffectTime);
        if (canPlayShow)
        {
            EffectData ef = EffectController.PlayEffect(effectId, myActor, EffectPlayType.RELEASE);
            // Visuals of active skills are handed to whichever battle level manager exists, normal
            // battle first and then mass PVP.
            if (skillType == SkillType.Active && ef != null)
            {
                if (LevelManagerBattle.instance != null)
                    LevelManagerBattle.instance.SetCastSkillEffects(ef.transform);
                else if (LevelManagerMassPVP.instance != null)
                    LevelManagerMassPVP.instance.SetCastSkillEffects(ef.transform);
            }
        }
        return false;
    }

    bool UpdateFlyEffect()
    {
        // Once it is due, what happens depends on specialEffect. Only the plain case stays in this
        // stage across frames; every special case fires and then ends the whole effect.
        if (skillEffectTime < flyEffectTime) return true;
        switch (specialEffect)
        {
            case SkillSpecialEffect.None:
                // In the plain case a bullet is shot once, and the stage keeps returning true
                // while its attack AI reports isRunning. When the AI stops, or no bullet was made,
                // the stage ends and the clock shifts by the flight time.
                if (attackAI == null)
                {
                    PlayFlyEffect();
                }
                else if (!attackAI.isRunning)       //攻击AI已停止或切换状态
                {
                    attackAI = null;
                }
                if (attackAI == null)
                {
                    flyEffectPlay = false;
                    UpdateSkillEffectTime(flyEffectTime);
                    return false;
                }
                break;
            case SkillSpecialEffect.MultiShot:
                ProcessingMultiShot();
                ReportSkillEffect();
                SkillEffectOver();
                break;
            case SkillSpecialEffect.ChainLightning:
                PlayFlyEffect();
                if (attackAI != null)
                    (attackAI as AttackLightningChainAI).InitLightningChain(0, null);
                ReportSkillEffect();
                SkillEffectOver();
                break;
            case SkillSpecialEffect.Bounce:
            case SkillSpecialEffect.Penetrate:
                PlayFlyEffect();
                ReportSkillEffect();
                SkillEffectOver();
                break;
            case SkillSpecialEffect.Follow:     //矢群一次性发出
                PlayMultiFlyEffect();
                ReportSkillEffect();
                SkillEffectOver();
                break;
            case SkillSpecialEffect.Ground:         //消失AI立刻结束
                PlayFlyEffect(posTarget);
                ReportSkillEffect();
                SkillEffectOver();
                break;
        }

        return true;
    }

    void PlayFlyEffect()
    {
        EffectData ef = EffectController.PlayEffect(effectId, myActor, EffectPlayType.FLIGHT);
        if (ef != null)
        {
            // The returned attack AI is kept so the plain flight case can poll whether the bullet
            // is still running.
            attackAI = ef.ShootBullet(myActor, GetOneTarget(), this);
        }
    }

    void PlayMultiFlyEffect()
    {
        // One bullet per target, up to targetNum. Here a targetNum of zero fires nothing, and only
        // the last bullet's AI is kept.
        GetTargetList();
        if (targetActorList == null) return;
        for (int i = 0; i < skillEffectTempVO.targetNum && i < targetActorList.Count; i++)
        {
            ActorAIBase target = targetActorList[i];
            EffectData ef = EffectController.PlayEffect(effectId, myActor, EffectPlayType.FLIGHT);
            if (ef != null)
            {
                attackAI = ef.ShootBullet(myActor, target, this);
            }
        }
    }

    void PlayFlyEffect(Vector3 pos)
    {
        // The bullet starts from the given ground point rather than from the caster, and aims at
        // the attack target.
        EffectData ef = EffectController.PlayEffectFly(effectId, pos);
        if (ef != null)
        {
            attackAI = ef.ShootBullet(myActor, myActor.attackTarget, this);
        }
    }

    bool UpdatePlaceEffect()
    {
        // Same timing pattern as the release stage; the visual is placed at posTarget with the
        // caster's rotation.
        if (skillEffectTime < placeEffectTime)
        {
            return true;
        }
        placeEffectPlay = false;
        UpdateSkillEffectTime(placeEffectTime);
        if (canPlayShow)
        {
        	TDDebug.LogEffect("SkillEffect: Place " + effectId + " Time=" + Time.time);

            EffectController.PlayEffectPlace(effectId, posTarget, myActor.transform.rotation);
        }
        return false;
    }

    public void ProcessingMultiShot()
    {
        // Fires one bullet per gathered target; a targetNum of zero means no cap. The bullet AIs
        // are not kept, so nothing waits on them.
        GetTargetList();
        if (targetActorList == null) return; 
        int count = 0;
        foreach (ActorAIBase one in targetActorList)
        {
            EffectData ef = EffectController.PlayEffect(effectId, myActor, EffectPlayType.FLIGHT);
            if (ef != null)
            {
                ef.ShootBullet(myActor, one, this);
            }
            count++;
            if (skillEffectTempVO.targetNum > 0)
            {
                if (count >= skillEffectTempVO.targetNum) break;
            }
        }
    }

    public bool UpdateSkillDamage()
    {
        // Tick n fires once the clock reaches GetTime(startTime + n × interval), and at most one
        // tick runs per call. With amount 3 the effect ends after tick 2. With amount 0 it ends
        // after the first tick.
        if (skillEffectTime >= StaticDataCenter.GetTime(skillEffectTempVO.startTime + effectCount * ef1IntervalTime))
        {
            ProcessSkillEffect();
            effectCount++;
            if (effectCount >= effectTotalCount || effectTotalCount == 0)      //效果发送次数完成
            {
                SkillEffectOver();
                // Battle tips show the summed damage, and only for active skills that dealt some.
                if (skillTotalDamage > 0 && skillType == SkillType.Active)  //技能造成伤害
                {
                    if (LevelManagerBattle.battlePanel != null)
                        LevelManagerBattle.battlePanel.ShowBattleTips(skillTotalDamage, posTarget);
                }
                return false;
            }
        }
        return true;
    }

    public void ProcessSkillEffect()
    {
        // Every application counts once in the report before dispatch; types with no case here
        // only add to that count.
        ReportSkillEffect();
        switch ((SkillEffectPoint)skillEffectTempVO.type)
        {
            case SkillEffectPoint.Damage:
            case SkillEffectPoint.GroundDamage:
            case SkillEffectPoint.PercentDamage:    //百分比伤害
                ProcessingDamage();
                break;

            case SkillEffectPoint.Cure:
            case SkillEffectPoint.GroundCure:
                ProcessingCure();
                break;

            case SkillEffectPoint.Vampire:
                ProcessingVampire();
                break;

            case SkillEffectPoint.Counterattack:
                ProcessingCounterattack();
                break;


            case SkillEffectPoint.Summon:
            case SkillEffectPoint.SummonShadow:
                ProcessingSummon(true);
                break;

            case SkillEffectPoint.Buff:
                ProcessingBuff();
                break;

            case SkillEffectPoint.Aura:
                ProcessingAura();
                break;

            case SkillEffectPoint.ChangeId:
                ProcessingChangeId();
                break;

            case SkillEffectPoint.Revive:
                ProcessingRevive();
                break;

            case SkillEffectPoint.Taunt:
                ProcessingTaunt();
                break;
        }

    }

    // 将技能效果的伤害、治疗及buff信息填入提示字符串中
    public void SkillEffectTip(ref string ret)
    {
        // Appends to the caller's text with a two-space gap, and starts from empty when given
        // null.
        if (ret == null) ret = string.Empty;
        else ret += "  ";
        BuffTemplateVO buffTempVO;
        //显示特效上的数值
        switch ((SkillEffectPoint)skillEffectTempVO.type)
        {
            // 伤害
            case SkillEffectPoint.Damage:
            case SkillEffectPoint.GroundDamage:
                ret += StormLocalization.Get("pve_damage") + GetTotalDamage();
                break;
            // 百分比伤害
            case SkillEffectPoint.PercentDamage:
                ret += StormLocalization.Get("pve_damage") + skillEffectTempVO.percentValue / 100 + "%";
                break;
            // 治疗
            case SkillEffectPoint.Cure:
            case SkillEffectPoint.GroundCure:
                ret += StormLocalization.Get("pve_cure") + GetTotalCure();
                break;            

            default:                
                break;
        }
        if (skillEffectTempVO.buffId > 0)
        {
            if (ret == null) ret = string.Empty;
            else ret += "  ";
            // buff
            buffTempVO = BuffTemplateVODataCenter.GetTemplateVO(skillEffectTempVO.buffId, true);
            // The buff line is worked out from the caster's attack cut to an int.
            ret += BuffInfo.BuffTip(buffTempVO, (int)myActor.actorInfo.attack);
        }        

    }
    //----技能总伤害/治疗------begin
    // 总伤害
    public int GetTotalDamage()
    {
        // An estimate made with the caster as the target. A zero tick count is treated as one, in
        // line with UpdateSkillDamage.
        if (effectTotalCount > 0)
            return (int)(GetDamage(myActor) * effectTotalCount);
        return (int)GetDamage(myActor);
    }
    // 伤害
    public float GetDamage(ActorAIBase target)
    {
        // Flat damage is the caster's attack, cut to an int, times the percent plus the fixed
        // number.
        if (skillEffectTempVO.type == (int)SkillEffectPoint.Damage || skillEffectTempVO.type == (int)SkillEffectPoint.GroundDamage)
            return (int)myActor.actorInfo.attack * StaticDataCenter.GetPercent(skillEffectTempVO.percentValue) + skillEffectTempVO.numberValue;
        if (skillEffectTempVO.type == (int)SkillEffectPoint.PercentDamage)
        {
            // Percent damage is taken from the target's current hp, plus the fixed number. Actors
            // with a boss monster template take only the fixed number.
            MonsterTemplateVO monsterTempVO = MonsterTemplateVODataCenter.GetTemplateVO(target.actorInfo.myId, true);
            if (monsterTempVO == null || monsterTempVO.boss <= 0)
                return (long)target.actorInfo.curHp * StaticDataCenter.GetPercent(skillEffectTempVO.percentValue) + skillEffectTempVO.numberValue;
            else
                return skillEffectTempVO.numberValue;            
        }
        return 0;
    }
    // 总治疗
    public int GetTotalCure()
    {
        // The cure is cut to an int before being multiplied by the tick count.
        if (effectTotalCount > 0)
            return (int)GetCure() * effectTotalCount;
        return (int)GetCure();
    }
    // 治疗
    public float GetCure()
    {
        // Cure uses the same attack-based formula as flat damage; any other type gives zero.
        if (skillEffectTempVO.type == (int)SkillEffectPoint.Cure || skillEffectTempVO.type == (int)SkillEffectPoint.GroundCure)
            return (int)myActor.actorInfo.attack * StaticDataCenter.GetPercent(skillEffectTempVO.percentValue) + skillEffectTempVO.numberValue;
        return 0;
    }
    //---技能总伤害/治疗---------end

    public int CalculateSkillDamage(ActorAIBase actorTo)
    {
        //播放攻击技能音
        AudioMgr.PlaySound(skillCtrlTempVO.hitSoundID);
        // The target computes its own damage from this effect. Any buff is then added on every
        // hit, so it is reapplied each tick.
        int ret = actorTo.CalculateSkillDamage(myActor, this);
        if (skillEffectTempVO.buffId > 0)     //有buff加成
        {
            actorTo.buffManager.AddBuff(this);
        }
        return ret;
    }

    public void ProcessingDamage()
    {
        // The camera shakes only on the first tick. Damage goes to each gathered target up to
        // targetNum (zero means all) and is summed for the battle tips.
        GetTargetList();
        if (targetActorList == null) return;
        if (effectCount == 0)    //第一段才震
        {
            CameraMoveEffect.ShakeCamera(skillCtrlTempVO);
        }
        int count = 0;
        foreach (ActorAIBase one in targetActorList)
        {
            if (myActor != null)
            {
                {
                    skillTotalDamage += CalculateSkillDamage(one);
                }
            }
            count++;
            if (skillEffectTempVO.targetNum > 0)
            {
                if (count >= skillEffectTempVO.targetNum) break;
            }
        }

    }

    public void ProcessingCure()
    {
        // Picks wounded, untempted allies. Up to targetNum are taken outright, or every one when
        // targetNum is zero.
        GetTargetList();
        int count = skillEffectTempVO.targetNum;
        foreach (ActorAIBase one in targetActorList)
        {
            if (one == null || !one.IsAvaliable()) continue;
            if (one.actorInfo.curHp >= one.actorInfo.maxHp) continue;
            if (one.isTempted > 0) continue;                        //被诱惑的队友不加血
            if (count > 0 || skillEffectTempVO.targetNum == 0)
            {
                sureCure.Add(one);
                count--;
            }
            else
            {
                // Once the picks are full, a candidate replaces the first pick with a higher hp
                // ratio. The ratios are compared by cross-multiplying: 30/100 against a pick at
                // 80/100 gives 3000 < 8000, so it replaces that pick.
                for (int i = 0; i < sureCure.Count; i++)
                {
                    if (one.actorInfo.curHp * sureCure[i].actorInfo.maxHp < one.actorInfo.maxHp * sureCure[i].actorInfo.curHp)
                    {
                        sureCure[i] = one;
                        break;
                    }
                }
            }
        }
        if (sureCure.Count > 0)
        {
            // A single cure value is worked out once and given to every pick; the shared list is
            // then emptied for the next caller.
            int value = (int)((int)myActor.actorInfo.attack * StaticDataCenter.GetPercent(skillEffectTempVO.percentValue) + skillEffectTempVO.numberValue);
            foreach (ActorAIBase one in sureCure)
            {
                one.CalculateCure(value, this);
            }
        }
        sureCure.Clear();
    }

    public void ProcessingVampire()
    {
        // Heals the caster by the attack-based value alone, whatever damage was dealt.
        int value = (int)((int)myActor.actorInfo.attack * StaticDataCenter.GetPercent(skillEffectTempVO.percentValue) + skillEffectTempVO.numberValue);
        myActor.CalculateCure(value, this);
    }

    public void ProcessingCounterattack()
    {
        // Strikes back at whoever last attacked the caster, through the normal damage and buff
        // path.
        if (myActor.lastAttackFrom != null)
        {
            CalculateSkillDamage(myActor.lastAttackFrom);
        }
    }
    
    public void ProcessingSummon(bool show)
    {
        // Active summons appear at posTarget and passive ones at a random point within the cast
        // radius. Nothing is created unless the normal battle level manager exists.
        ReportHit();
        if (LevelManagerBattle.instance != null)
        {
            if (skillType == SkillType.Active)
            {
                LevelManagerBattle.instance.CreateSummon(skillEffectTempVO, posTarget, myActor);
            }
            else
            {
                LevelManagerBattle.instance.CreateSummon(skillEffectTempVO, GetRandomPosInTargetRange(), myActor);
            }
        }
        if (skillEffectTempVO.buffId > 0)     //召唤也可以产生buff
        {
            // The summon's buff goes to the caster, not to the summoned unit.
            myActor.buffManager.AddBuff(this);
        }
    }

    public void ProcessingBuff()
    {
        // Targets are counted, and capped by targetNum, only when a buff id is set; with no buff
        // id, nothing happens.
        GetTargetList();
        if (targetActorList == null) return;
        int count = 0;
        foreach (ActorAIBase one in targetActorList)
        {
            if (skillEffectTempVO.buffId > 0)
            {
                one.buffManager.AddBuff(this);
                count++;
                ReportHit();
                if (skillEffectTempVO.targetNum > 0)
                {
                    if (count >= skillEffectTempVO.targetNum) return;
                }
            }
        }
    }

    public void ProcessingAura()
    {
        // Same target and cap rules as ProcessingBuff.
        GetTargetList();
        if (targetActorList == null) return;
        int count = 0;
        foreach (ActorAIBase one in targetActorList)
        {
            if (skillEffectTempVO.buffId > 0)
            {
                one.buffManager.AddBuff(this);
                count++;
                ReportHit();
                if (skillEffectTempVO.targetNum > 0)
                {
                    if (count >= skillEffectTempVO.targetNum) return;
                }
            }
        }
    }

    public void ProcessingChangeId()
    {

    }

    public void ProcessingRevive()
    {
        // Sets non-null targets to the Reborn state, up to targetNum (zero means all).
        GetTargetList();
        if (targetActorList == null) return;
        int count = 0;
        for (int i = 0; i < targetActorList.Count; i++)
        {
            if (targetActorList[i] != null)
            {
                targetActorList[i].ChangeState(ActorStatus.Reborn);
                count++;
                ReportHit();
                if (skillEffectTempVO.targetNum > 0)
                {
                    if (count >= skillEffectTempVO.targetNum) return;
                }
            }
        }
    }

    /// <summary>
    /// 眩晕敌方单位
    /// </summary>
    public void ProcessingTaunt()
    {
        // Skips actors that already cannot attack. The others are stunned with a value of 0 and
        // made to attack the caster, up to targetNum (zero means all).
        GetTargetList();
        if (targetActorList == null) return;
        int count = 0;
        foreach (ActorAIBase one in targetActorList)
        {
            if (!one.CannotAttack())     //无法攻击的就不眩晕了
            {
                one.BeDizziness(0);
                one.SetAttackTarget(myActor);
                count++;
                ReportHit();
                if (skillEffectTempVO.targetNum > 0)
                {
                    if (count >= skillEffectTempVO.targetNum) return;
                }
            }
        }
    }

    /// <summary>
    /// 正向附加加成（buff满足条件视为成功）
    /// </summary>
    /// <param name="target"></param>
    /// <returns></returns>
    public float CheckSkillPositive(ActorAIBase target)
    {
        // Returns a multiplier that defaults to 1. Buff conditions give 1 plus the percent scaled
        // by the stack count, so two stacks double the value passed to GetPercent. Hp conditions
        // return the percent alone once hp is at or below the given share of max hp.
        switch ((SkillAddEffectPoint)skillTempVO.positive)
        {
            case SkillAddEffectPoint.MyBuff:
                int stackCount = myActor.buffManager.HasBuff(skillTempVO.positiveCondition);
                if (stackCount > 0)
                {
                    return 1.0f + StaticDataCenter.GetPercent(skillTempVO.positiveValue * stackCount);
                }
                break;
            case SkillAddEffectPoint.MyHpPercent:
                if (myActor.actorInfo != null)
                {
                    if (myActor.actorInfo.curHp <= myActor.actorInfo.maxHp * StaticDataCenter.GetPercent(skillTempVO.positiveCondition))
                        return StaticDataCenter.GetPercent(skillTempVO.positiveValue);
                }
                break;
            case SkillAddEffectPoint.TargetBuff:
                stackCount = target.buffManager.HasBuff(skillTempVO.positiveCondition);
                if (stackCount > 0)
                {
                    return 1.0f + StaticDataCenter.GetPercent(skillTempVO.positiveValue * stackCount);
                }
                break;
            case SkillAddEffectPoint.TargetHpPercent:
                if (target.actorInfo != null)
                {
                    if (target.actorInfo.curHp <= target.actorInfo.maxHp * StaticDataCenter.GetPercent(skillTempVO.positiveCondition))
                        return StaticDataCenter.GetPercent(skillTempVO.positiveValue);
                }
                break;
        }
        return 1.0f;
    }

    /// <summary>
    /// 负向附加加成（buff满足条件视为失败）
    /// </summary>
    /// <param name="target"></param>
    /// <returns></returns>
    public float CheckSkillNegative(ActorAIBase target)
    {
        // Same rules as CheckSkillPositive, but read from the negative fields of the skill
        // template.
        switch ((SkillAddEffectPoint)skillTempVO.negative)
        {
            case SkillAddEffectPoint.MyBuff:
                int stackCount = myActor.buffManager.HasBuff(skillTempVO.negativeCondition);
                if (stackCount > 0)
                {
                    return 1.0f + StaticDataCenter.GetPercent(skillTempVO.negativeValue * stackCount);
                }
                break;
            case SkillAddEffectPoint.MyHpPercent:
                if (myActor.actorInfo != null)
                {
                    if (myActor.actorInfo.curHp <= myActor.actorInfo.maxHp * StaticDataCenter.GetPercent(skillTempVO.negativeCondition))
                        return StaticDataCenter.GetPercent(skillTempVO.negativeValue);
                }
                break;
            case SkillAddEffectPoint.TargetBuff:
                stackCount = target.buffManager.HasBuff(skillTempVO.negativeCondition);
                if (stackCount > 0)
                {
                    return 1.0f + StaticDataCenter.GetPercent(skillTempVO.negativeValue * stackCount);
                }
                break;
            case SkillAddEffectPoint.TargetHpPercent:
                if (target.actorInfo != null)
                {
                    if (target.actorInfo.curHp <= target.actorInfo.maxHp * StaticDataCenter.GetPercent(skillTempVO.negativeCondition))
                        return StaticDataCenter.GetPercent(skillTempVO.negativeValue);
                }
                break;
        }
        return 1.0f;
    }

    /// <summary>
    /// Every report method quietly does nothing when no report record was obtained for this
    /// activation.
    /// </summary>
    public void ReportType(short type)
    {
        if (report == null) return;
        report.type = type;
    }

    public void ReportSkillEffect()
    {
        if (report == null) return;
        report.effectCount += 1;
    }

    /// <summary>
    /// A crit adds to both the crit count and the hit count, and the value is added to the running
    /// total.
    /// </summary>
    public void ReportHit(bool isCrit, bool isParry, int value)
    {
        if (report == null) return;
        if (isCrit) report.hitCritCount += 1;
        report.hitCount += 1;
        report.totalValue += value;
    }

    /// <summary>
    /// Used for outcomes with no value, such as buffs, summons, revives and taunts.
    /// </summary>
    public void ReportHit()
    {
        if (report == null) return;
        report.hitCount += 1;
    }
}
