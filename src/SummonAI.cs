/*
 * Controls a creature summoned by a skill effect. InitSummonData must run before Init, because
 * building stats reads the summoner and the percent ratio stored there. Stats combine the monster
 * template with the summoner's backed-up stats, and a state machine then idles, chases enemies,
 * walks melee summons back to their birth point and fades the creature out. A lifetime countdown,
 * or the summoner's death when the effect asks for it, forces Disappear without the Die state.
 */
using UnityEngine;
using System.Collections.Generic;

public class SummonAI : ActorAIBase{
    public MonsterTemplateVO summonTemp;
    /// <summary>
    /// True while UpdateTimer's countdown is active. InitAtt sets it, and death or expiry clears it
    /// so that expiry happens only once.
    /// </summary>
    bool destroy = false;           //生存时间是否到了
    bool destroyFollowSummoner = false;//随召唤者死亡
    Vector3 brithPos;     //记录出生点用于攻击后退
    public NpcAI summoner;
    /// <summary>
    /// Remaining life in seconds, counted down in UpdateTimer.
    /// </summary>
    float lifeTime;
    /// <summary>
    /// Share of the summoner's backed-up hp, attack, armor and magic resistance added to the
    /// template values.
    /// </summary>
    float attRatio;
    public WarReportMonster reportMonster;

    /// <summary>
    /// Must precede Init: BuildActorInfo reads summoner and attRatio. The summon starts at
    /// posBirth, facing the same way as the summoner.
    /// </summary>
    public void InitSummonData(SkillEffectTemplateVO skillEffectTempVO, Vector3 posBirth, NpcAI summoner) {
        lifeTime = StaticDataCenter.GetTime(skillEffectTempVO.duration);
        this.summoner = summoner;
        attRatio = StaticDataCenter.GetPercent(skillEffectTempVO.percentValue);

        destroyFollowSummoner = skillEffectTempVO.type == 13;

        brithPos = posBirth;
        transform.position = posBirth;
        transform.rotation = summoner.transform.rotation;
    }

    /// 传参为怪物数据模板
    public void Init(int monsterId) {
        InitData(monsterId);

       
        if (summonTemp != null)
        {
            LoadActorAsset(summonTemp.model);
        }
    }
    protected override void InitData(int actorId) {
        base.InitData(actorId);
        summonTemp = StaticDataCenter.GetMonsterTemplate(actorId);

        // The war report entry is fetched per monster ID before stats are built; ReportDie updates
        // it.
        reportMonster = WaveRecord.GetSummon(actorId);
        report = reportMonster.reportActor;

        BuildActorInfo();

        skillAI = gameObject.GetComponent<SkillAIBoss>();
        if (skillAI == null) {
            skillAI = gameObject.AddComponent<SkillAIBoss>();
        }
        skillAI.InitSkillData(this);

        buffManager.InitBuffMgr(this);
    }
    protected void BuildActorInfoBase() {
        actorInfoBackUp.name = actorInfo.name = summonTemp.monsterName;
        actorInfoBackUp.myId = actorInfo.myId = summonTemp.monsterID;
        SetType(summonTemp.monsterType,3);
        actorInfoBackUp.camp = actorInfo.camp = CampType.Camp1;

        actorInfoBackUp.moveSpeed = actorInfo.moveSpeed = summonTemp.moveSpeed;
        actorInfoBackUp.mobile = actorInfo.mobile = summonTemp.warning;
        actorInfoBackUp.warning = actorInfo.warning = summonTemp.warning;
        actorInfoBackUp.range = actorInfo.range = summonTemp.range;
        actorInfoBackUp.colliderRadius = actorInfo.colliderRadius = summonTemp.colliderRadius;
        actorInfoBackUp.taunt = actorInfo.taunt = summonTemp.taunt;
        actorInfoBackUp.tauntPriority = actorInfo.tauntPriority = summonTemp.tauntPriority;

        actorInfoBackUp.attackCd = actorInfo.attackCd = StaticDataCenter.GetTime(summonTemp.attackSpeed);

        keyTime1 = StaticDataCenter.GetFrameTime(summonTemp.keyFrame1);
        keyTime2 = StaticDataCenter.GetFrameTime(summonTemp.keyFrame2);
        keyTime3 = StaticDataCenter.GetFrameTime(summonTemp.keyFrame3);
        attackEffect1 = summonTemp.attackEffects1;
        attackEffect2 = summonTemp.attackEffects2;
        attackEffect3 = summonTemp.attackEffects3;
        soundAttack = summonTemp.gongji;

        actorHeight = summonTemp.high;
        actorSize = summonTemp.colliderRadius;
        isDizziness = isSilence = isInvisible = isTempted = 0f;
    }
    protected void BuildActorInfo() {
        BuildActorInfoBase();

        // For example, template hp 1000 with a summoner max hp of 5000 and an attRatio of 0.2
        // gives 1000 + 1000 = 2000; attack, armor and magic resistance follow the same formula.
        actorInfoBackUp.curHp = actorInfoBackUp.maxHp = actorInfo.curHp = actorInfo.maxHp = (long)(summonTemp.hp + (long)summoner.actorInfoBackUp.maxHp * attRatio);
        actorInfoBackUp.attack = actorInfo.attack = (int)(summonTemp.attack + (int)summoner.actorInfoBackUp.attack * attRatio);
        actorInfoBackUp.armor = actorInfo.armor = (int)(summonTemp.armor + (int)summoner.actorInfoBackUp.armor * attRatio);
        actorInfoBackUp.magicResistance = actorInfo.magicResistance = (int)(summonTemp.magicResistance + (int)summoner.actorInfoBackUp.magicResistance * attRatio);

        // These stats add the summoner's full values, without scaling by attRatio.
        actorInfoBackUp.hit = actorInfo.hit = summonTemp.hit + summoner.actorInfoBackUp.hit;
        actorInfoBackUp.dodge = actorInfo.dodge = summonTemp.dodge + summoner.actorInfoBackUp.dodge;
        actorInfoBackUp.crit = actorInfo.crit = summonTemp.crit + summoner.actorInfoBackUp.crit;
        actorInfoBackUp.critDamage = actorInfo.critDamage = summonTemp.critDamage + summoner.actorInfoBackUp.critDamage;
        actorInfoBackUp.tenacity = actorInfo.tenacity = summonTemp.tenacity + summoner.actorInfoBackUp.tenacity;
        actorInfoBackUp.block = actorInfo.block = summonTemp.block + summoner.actorInfoBackUp.block;
        actorInfoBackUp.blockValue = actorInfo.blockValue = summonTemp.blockValue + summoner.actorInfoBackUp.blockValue;
        actorInfoBackUp.storm = actorInfo.storm = summonTemp.storm + summoner.actorInfoBackUp.storm;
    }

    protected override void InitAtt() {
        CreateShadow(0);
        // The summon starts in Born and arms the lifetime countdown.
        ChangeState(ActorStatus.Born);

        destroy = true;
        UpdateHpSlider();
        base.InitAtt();
    }

    protected override void InitEffect() {
        base.InitEffect();
        skillAI.PreloadEffect();
        EffectController.PreloadEffect(this, summonTemp.attackEffects1);
        EffectController.PreloadEffect(this, summonTemp.attackEffects2);
        EffectController.PreloadEffect(this, summonTemp.attackEffects3);
    }
    
    protected override void InitArtifact() {
        // Artifact grade counted above the summoner artifact's basic grade, or 0 when the summoner
        // has none.
        heroArtifactGrade = summoner.heroArtifact == null ? 0 : summoner.heroArtifact.artifactBagInfo.artifactGrade - summoner.heroArtifact.artifactTempVO.basicgrade;
        base.InitArtifact();
    }
    /// 出生
    protected override void EnterBorn() {
        base.EnterBorn();
        stateDuration = actorAnim.PlayAni(AniType.ChuSheng01, 1);
    }
    protected override void UpdateBorn() {
        if (stateTimer >= stateDuration) {
            ChangeState(ActorStatus.Idle);
        }
    }

    /// 待机
    protected override void EnterIdle()
    {
        stateDuration = actorAnim.PlayAni(AniType.DaiJi01, 1);
    }
    protected override void UpdateIdle()
    {
        // Stays idle until LookingForEnemy finds a target and changes state.
        LookingForEnemy();
    }

    /// 突击
    protected override void EnterAssault()
    {
        actorAnim.PlayAni(AniType.PaoBu01, 1);
    }
    protected override void UpdateAssault()
    {
        // Moves toward the target every frame. A melee summon drops a target outside its mobile
        // range around the birth point, and a ranged summon drops one outside its attack range.
        if (CheckTargetAvailable())
        {
            MoveTo(attackTarget.transform.position);
            LookTo(attackTarget.transform.position);
            if (isMelee)
            {
                if (!IsTargetInMobileRange(attackTarget, brithPos))
                {
                    RemoveAttackTarget();
                }
                else if (IsTargetInAttackRange() && IsTargetInAttackDirection())
                {
                    ChangeState(ActorStatus.Attack);
                }
            }
            else
            {
                if (!IsTargetInAttackRange())
                {
                    RemoveAttackTarget();
                }
                else if (!IsTargetInAttackDirection())
                {
                    LookTo(attackTarget.transform.position);
                }
                else
                {
                    ChangeState(ActorStatus.Attack);
                }
            }
        }
        // If a target is still held, this frame is done; otherwise the summon searches again, and
        // melee summons walk home while ranged ones idle.
        if (attackTarget != null)
        {
            return;
        }

        if (!LookingForEnemy())
        {
            if (isMelee)
            {
                ChangeState(ActorStatus.AssaultBack);
            }
            else
            {
                ChangeState(ActorStatus.Idle);
            }
        }
    }
    protected override void QuitAssault()
    {
    }

    /// 后退
    protected override void EnterAssaultBack()
    {
        actorAnim.PlayAni(AniType.PaoBu01, 1);
    }
    protected override void UpdateAssaultBack()
    {
        // Walks back to the birth point unless a new enemy turns up, in which case it attacks or
        // charges.
        if (!LookingForEnemy())
        {
            LookTo(brithPos);
            if (MoveTo(brithPos))
            {
                ChangeState(ActorStatus.Idle);
            }
        }else{
            AttackOrAssault();
        }
    }
    protected override void QuitAssaultBack()
    {
    }

    protected override void EnterAttackIdle() {
        actorAnim.PlayAni(AniType.ZhanDouDaiJi01, 1);
    }
    protected override void UpdateAttackIdle() {
        if (!IsAttackInCD()) {
            NextAttack();
        }
    }
    
    protected override void NextAttack() {
        // After the cooldown the summon re-engages, finds a new target, or walks home if none is
        // found.
        if (CheckTargetAvailable()) {
            if (IsTargetInAttackRange() && IsTargetInAttackDirection()) {
                ChangeState(ActorStatus.Attack);
            } else {
                ChangeState(ActorStatus.Assault);
            }
        } else if (!LookingForEnemy()) {
            ChangeState(ActorStatus.AssaultBack);
        }else{
            AttackOrAssault();
        }
    }

    protected override void EnterDie() {
        base.EnterDie();
        stateDuration = actorAnim.PlayAni(AniType.SiWang01, 1);
        // Stops the countdown so that expiry cannot fire after death.
        destroy = false;
        Clear();
    }
    protected override void UpdateDie() {
        if (stateTimer >= stateDuration) {
            ChangeState(ActorStatus.Disappear);
        }
    }

    protected override void EnterDisappear() {
        base.EnterDisappear();
        ClearAttacker();
    }
    protected override void UpdateDisappear() {
        SetAlpha((stateDuration - stateTimer) / stateDuration);
        if (stateTimer > stateDuration) {
            // Removal goes through LevelManagerBattle once the fade is complete.
            LevelManagerBattle.DestoryMonster(this);
        }
    }

    protected override void UpdateTimer() {
        base.UpdateTimer();
        // A follow-summoner summon vanishes as soon as its summoner is not alive; while the
        // summoner lives, it still expires on lifeTime like any other summon. In both cases hp is
        // zeroed and the state jumps to Disappear; for example, a 5 s lifetime at 0.02 s frames
        // ends after about 250 frames.
        if (destroy) {
            if (destroyFollowSummoner && !summoner.IsAlive()) {
                destroy = false;
                actorInfo.curHp = 0;
                ChangeState(ActorStatus.Disappear);
            } else {
                lifeTime -= Time.deltaTime;
                if (lifeTime <= 0) {
                    destroy = false;
                    actorInfo.curHp = 0;
                    ChangeState(ActorStatus.Disappear);
                }
            }
        }
    }

    #region 寻找攻击目标
    public bool LookingForEnemy() {
        // A summon with zero attack never takes a target.
        if(actorInfo.attack == 0){
            return false;
        }
        if (CheckTargetAvailable() || GetNewTarget()) {
            return AttackOrAssault();
        }
        return false;
    }
    //寻找攻击目标
    public bool GetNewTarget() {
        List<ActorAIBase> enemyList;
        // Hero-camp summons target the battle's enemy list and the others target the hero list.
        // The highest priority wins, and ties keep the earlier actor.
        if (isCampHero) {
            enemyList = LevelManagerBattle.GetEnemyList();
        } else {
            enemyList = LevelManagerBattle.GetHeroList();
        }
        if (enemyList.Count == 0) {
            return false;
        }
        ActorAIBase targetActor = null;
        int max = 0, p;
        foreach (ActorAIBase ai in enemyList) {
            if (!CanAttack(ai)) {
                continue;
            }
            p = GetTargetPriority(ai);
            if (targetActor == null || max < p) {
                max = p;
                targetActor = ai;
            }
        }
        if (targetActor == null) {
            return false;
        }
        SetAttackTarget(targetActor);
        return true;
    }
    //判断目标是否处于警戒范围 在警戒范围中冲锋 否则返回待机或寻找路径点
    public bool AttackOrAssault() {
        // Requires attackTarget to be set. In range and facing means Attack. Otherwise, inside
        // alert range, a ranged summon always charges and a melee summon charges only while the
        // target is within mobile range of the birth point; anything else drops the target and
        // returns false.
        if (IsTargetInAttackRange() && IsTargetInAttackDirection()) {
            ChangeState(ActorStatus.Attack);
            return true;
        }
        if (IsTargetInAlertRange(attackTarget)) {
            if (isMelee) {
                if (IsTargetInMobileRange(attackTarget, brithPos)) {
                    ChangeState(ActorStatus.Assault);
                    return true;
                }
            } else {
                ChangeState(ActorStatus.Assault);
                return true;
            }
        }
        RemoveAttackTarget();
        return false;
    }
    #endregion

    public override void ReportDie() {
        report.dieCount++;
        // Adds liveTime to ta, raises tl to it when larger and lowers ts to it when smaller.
        short liveTime = WaveRecord.GetShortTime(Time.time - birthTime);

        reportMonster.ta += liveTime;
        if (reportMonster.tl < liveTime) {
            reportMonster.tl = liveTime;
        }
        if (reportMonster.ts > liveTime) {
            reportMonster.ts = liveTime;
        }
    }
}
