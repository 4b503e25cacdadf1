/*
 * Drives a monster that walks a path. InitData loads its template and scaled stats, InitPath
 * places it on a Pathfinding route, and the state methods move it along the route, send it after
 * heroes found by LookingForHero and GetNewTarget, and bring it back to the route through
 * AssaultBack. Walking past the path's end, or reaching an end point, calls Escape, which damages
 * an end point and fades the monster out. Death plays effects and sounds, and UpdateDisappear then
 * destroys the monster and checks win or loss. Portals hide the monster and move it at portal
 * speed until it leaves, then place it at the far portal.
 */
using UnityEngine;
using System.Collections.Generic;

public class EnemyAI : ActorAIBase
{
	public MonsterTemplateVO enemyTemp;
    public Pathfinding pathFinding;

    // 已经走过多少
    public float curPathDistance;

    // 下一个位置
    Vector3 nextPathPosition;

	// 在地图上进度 0 - 100
	int percentDistanceOnPath;

    // BOSS烟雾转场特效
    private EffectData bossSmokeEffect;

    /// <summary>
    /// isInPortal is true only while a portal transfer with positive transfer time is under way;
    /// UpdateMove then uses portalSpeed in place of moveSpeed.
    /// </summary>
    bool isInPortal;
    float portalSpeed;
    /// <summary>
    /// Taken per monster id from WaveRecord; its reportActor becomes report, and ReportDie writes
    /// lifetime figures into it.
    /// </summary>
    public WarReportMonster reportMonster;

    public override void Release()
    {
        // Stops the boss smoke effect started in InitAtt; the field is nulled so a later InitAtt
        // can start it again.
        pathFinding = null;

        if (bossSmokeEffect != null)
        {
            bossSmokeEffect.Stop();
            bossSmokeEffect = null;
        }

        base.Release();
    }

    public void Init(int monsterId)
    {
        InitData(monsterId);
        // enemyTemp stays null when InitData found no template, and then no asset is loaded.
        if (enemyTemp != null)
        {
            LoadActorAsset(enemyTemp.model);
        }
    }


    protected override void InitData(int actorId)
    {
        base.InitData(actorId);

        enemyTemp = StaticDataCenter.GetMonsterTemplate(actorId);
        if (enemyTemp == null)
        {

            Debug.LogError(string.Format("monster id = {0}不存在", actorId));
            // This early return also skips the stat, skill and buff setup below.
            return;
        }

        isBoss = enemyTemp.boss > 0;

        reportMonster = WaveRecord.GetMonster(actorId);
        report = reportMonster.reportActor;

        // Stats are filled before skill and buff setup, which both receive this actor.
        BuildActorInfo();

        // Reuses an existing SkillAIBoss component or adds one.
        skillAI = gameObject.GetComponent<SkillAIBoss>();
        if (skillAI == null)
            skillAI = gameObject.AddComponent<SkillAIBoss>();

        skillAI.InitSkillData(this);
        buffManager.InitBuffMgr(this);
        
    }

    // 初始化地图对象
    public void InitPath(int pathId, float pathDist, Vector3 curPos)
    {
        // The Pathfinding object is created on first use and reused when the monster is placed on
        // a path again.
        if (pathFinding == null)
        {
            pathFinding = new Pathfinding();
        }

        pathFinding.SetPath(pathId, pathDist, curPos);

        InitMyPositionFromPathFinding();
    }

    // 根据之前的设置初始化位置和朝向
    public void InitMyPositionFromPathFinding()
    {
        transform.position = pathFinding.myPosition;

        // This sets progress directly, so it can move curPathDistance down, unlike MoveOnPath.
        curPathDistance = pathFinding.myDistance;

        transform.LookAt(pathFinding.nextPosition);

		// Resets the percent mark without firing triggers; for example, 450 of a 1500 path gives
		// 30, and later triggers fire only above 30.
		percentDistanceOnPath = (int)(curPathDistance * 100 / pathFinding.pathLength);
    }

    // 在地图上走
    private bool MoveOnPath(float speed)
    {
        pathFinding.MoveOnPath(speed);
        transform.position = pathFinding.myPosition;
        // Progress only rises here, so stepping back along the route never lowers curPathDistance.
        if (curPathDistance < pathFinding.myDistance)
        {
            curPathDistance = pathFinding.myDistance;
        }
        LookTo(pathFinding.nextPosition);
        CheckMovePathPercent();

        // Walking past the path's end counts as escaping toward the nearest end point; returning
        // false keeps UpdateMove from checking portals.
        if (curPathDistance > pathFinding.pathLength)
        {
			Escape(null);
            return false;
        }
        return true;
    }

    // 脱离当前位置 走回自己的地图路径
    public void BackToMyPath()
    {
        // Path progress is worked out again from the current position after a detour toward a
        // hero.
        pathFinding.BackToPath(transform.position, curPathDistance);
        if (curPathDistance < pathFinding.myDistance)
        {
            curPathDistance = pathFinding.myDistance;
        }
		CheckMovePathPercent();
    }

    // 出传送点  飞到对面传送点 (记录速度)
    public void EndPortal()
    {
        pathFinding.MoveToEndPortal();
        InitMyPositionFromPathFinding();
        isInPortal = false;
    }

    /// <summary>
    /// A transfer time of zero or less jumps to the far portal at once; otherwise the monster turns
    /// invisible for that time while UpdateMove carries it at portalSpeed.
    /// </summary>
    public void CheckStartPortal()
    {
        isInPortal = pathFinding.IsInPortal();
        if (isInPortal)
        {
            pathFinding.myPathMark.ShowStartEffect();
            if (pathFinding.myPathMark.transferTime <= 0)
            {
                EndPortal();
            }
            else
            {
                portalSpeed = pathFinding.myPathMark.GetPortalSpeed();
                SetInvisible(true, pathFinding.myPathMark.transferTime);
                UpdateHpSlider();
            }
        }
    }

	public override int GetDistanceOnPath(ActorAIBase target)
	{
		// The target is ignored; this is the remaining path length, truncated to int.
		return (int)(pathFinding.pathLength - curPathDistance);
	}

    public float RemainPathDistance()
    {
        if (pathFinding != null)
        {
            return pathFinding.pathLength - curPathDistance;
        }
        // A monster with no path reports the largest float, so it never seems closer to the end
        // than one that has a path.
        return float.MaxValue;
    }
	
	/// <summary>
	/// Fires OnPathPercent once for each whole percent crossed, stopping at the first trigger that
	/// plays; for example, going from 10 to 13 tries 11, 12 and 13, and if 12 plays then 13 is
	/// skipped, yet the mark still becomes 13.
	/// </summary>
	private void CheckMovePathPercent()
	{
		int percentDistance = (int)(curPathDistance*100 / pathFinding.pathLength);
		if (percentDistanceOnPath < percentDistance)
		{
			while (percentDistanceOnPath < percentDistance)
			{
				percentDistanceOnPath++;
                if (skillAI.CheckAndPlayPassiveTigger(SkillTriggerConditions.OnPathPercent, percentDistanceOnPath))
				{
                    break;
				}
			}
			percentDistanceOnPath = percentDistance;
		}
	}

	protected void BuildActorInfo()
	{
		if (enemyTemp == null)
		{
			return;
		}

		if (string.IsNullOrEmpty(enemyTemp.nameID))
		{
			// Uses the raw monster name when there is no localization id; each stat is written to
			// both actorInfo and its backup copy.
			actorInfoBackUp.name = actorInfo.name = enemyTemp.monsterName;
		}
		else
		{
			actorInfoBackUp.name = actorInfo.name = StormLocalization.Get(enemyTemp.nameID);
		}
        actorInfoBackUp.myId = actorInfo.myId = enemyTemp.monsterID;

        SetType(enemyTemp.monsterType, enemyTemp.target);

		actorInfoBackUp.camp = actorInfo.camp = CampType.Camp_Monster;
        actorInfoBackUp.moveSpeed = actorInfo.moveSpeed = enemyTemp.moveSpeed;

        actorInfoBackUp.warning = actorInfo.warning = enemyTemp.warning;
        actorInfoBackUp.range = actorInfo.range = enemyTemp.range;
        actorInfoBackUp.colliderRadius = actorInfo.colliderRadius = enemyTemp.colliderRadius;

        long hp = enemyTemp.hp;
        // The ratio is a percentage, computed in long to avoid overflow: hp 5000 at ratio 150
        // gives 7500.
        hp = hp * LevelManagerBattle.enemyHpRatio / 100;
        actorInfoBackUp.curHp = actorInfoBackUp.maxHp = actorInfo.curHp = actorInfo.maxHp = hp;

        long attack = enemyTemp.attack;
		// Attack is scaled the same way, then cast to int.
		attack = attack * LevelManagerBattle.enemyAttackRatio / 100;
		actorInfoBackUp.attack = actorInfo.attack = (int)attack;

        actorInfoBackUp.attackCd = actorInfo.attackCd = StaticDataCenter.GetTime(enemyTemp.attackSpeed);
        actorInfoBackUp.armor = actorInfo.armor = enemyTemp.armor;
        actorInfoBackUp.magicResistance = actorInfo.magicResistance = enemyTemp.magicResistance;
        actorInfoBackUp.hit = actorInfo.hit = enemyTemp.hit;
        actorInfoBackUp.dodge = actorInfo.dodge = enemyTemp.dodge;
        actorInfoBackUp.crit = actorInfo.crit = enemyTemp.crit;
        actorInfoBackUp.critDamage = actorInfo.critDamage = enemyTemp.critDamage;
        actorInfoBackUp.tenacity = actorInfo.tenacity = enemyTemp.tenacity;
        actorInfoBackUp.block = actorInfo.block = enemyTemp.block;
        actorInfoBackUp.blockValue = actorInfo.blockValue = enemyTemp.blockValue;

        actorInfoBackUp.storm = actorInfo.storm = enemyTemp.storm;

        actorInfoBackUp.taunt = actorInfo.taunt = enemyTemp.taunt;
        actorInfoBackUp.tauntPriority = actorInfo.tauntPriority = enemyTemp.tauntPriority;

        keyTime1 = StaticDataCenter.GetFrameTime(enemyTemp.keyFrame1);
        keyTime2 = StaticDataCenter.GetFrameTime(enemyTemp.keyFrame2);
        keyTime3 = StaticDataCenter.GetFrameTime(enemyTemp.keyFrame3);

		attackEffect1 = enemyTemp.attackEffects1;
		attackEffect2 = enemyTemp.attackEffects2;
		attackEffect3 = enemyTemp.attackEffects3;

		soundAttack = enemyTemp.gongji;

        // Scale is given in ten-thousandths, and 0 means unscaled: an enlarge of 12000 gives 1.2,
        // which also scales actor height.
        float modelScaleNum = enemyTemp.enlarge == 0 ? 10000 : enemyTemp.enlarge;
		modelScale = modelScaleNum / 10000.0f;
        actorHeight = modelScale*enemyTemp.high;
        actorSize = enemyTemp.colliderRadius;
        // Clears the status timers for dizziness, silence, invisibility and tempting.
        isDizziness = isSilence = isInvisible = isTempted = 0f;
    }

	protected override void InitAtt()
    {
		CreateShadow(0);

        // The boss smoke and effect 50000 play only when a boss spawns during a fight.
        if (isBoss && LevelManagerBattle.IsFighting())
        {
            if (bossSmokeEffect == null)
                bossSmokeEffect = EffectController.PlayEffect(60003, this, EffectPlayType.RELEASE);
            EffectController.PlayEffectRelease(50000, Vector3.zero);
        }

        // Monsters spawned during a fight start walking; others wait in Idle.
        if (LevelManagerBattle.IsFighting())
            ChangeState(ActorStatus.Move);
        else
            ChangeState(ActorStatus.Idle);

        if (LevelManagerBattle.battlePanel != null)
        {
            if(isBoss)
            {
                // Registers this monster as the battle's boss and fills the boss panel with its
                // max HP and template data.
                LevelManagerBattle.instance.bossAI = this;
                LevelManagerBattle.battlePanel.InitBossInfo(actorInfo.maxHp, enemyTemp.blood, enemyTemp.nameID, enemyTemp.boss);
            }
            UpdateHpSlider();
        }

        base.InitAtt();
    }

    protected override void InitEffect()
    {
        base.InitEffect();

        // Preloads the skill effects and the three attack effects the template names.
        skillAI.PreloadEffect();
        EffectController.PreloadEffect(this, enemyTemp.attackEffects1);
        EffectController.PreloadEffect(this, enemyTemp.attackEffects2);
        EffectController.PreloadEffect(this, enemyTemp.attackEffects3);
    }

    #region  状态脚本

    protected override void EnterBorn()
    {
        base.EnterBorn();

        stateDuration = actorAnim.PlayAni(AniType.ChuSheng01, 1.0f);
    }
    protected override void UpdateBorn()
    {
        if (stateTimer >= stateDuration)
        {
            ChangeState(ActorStatus.Move);
        }
    }
    protected override void QuitBorn()
    {

    }

    protected override void EnterMove()
    {
        // A tempted monster stops moving and idles instead.
        if(isTempted > 0)
        {
            // 怪物移动被魅惑停止
            ChangeState(ActorStatus.Idle);
            return;
        }
        actorAnim.PlayAni(AniType.PaoBu01, 1.0f);
    }
    protected override void UpdateMove()
    {
        // During a portal transfer the monster ignores heroes; once the path leaves the portal, it
        // turns visible and is placed at the far end.
        if (isInPortal)
        {
            MoveOnPath(portalSpeed);
            if (!pathFinding.IsInPortal())
			{
                SetInvisible(false, 30);
                EndPortal();
                UpdateHpSlider();
			}
        }
        else
        {
            // The monster only walks when LookingForHero found no target, and it only checks
            // portals when that step did not end in an escape.
            if (!LookingForHero() && MoveOnPath(actorInfo.moveSpeed))
            {
                CheckStartPortal();
            }
        }
    }

    protected override void EnterMovePos()
    {
        actorAnim.PlayAni(AniType.PaoBu01, 1.0f);
    }
    protected override void UpdateMovePos()
    {
        // MoveTo returns true on reaching the slot chosen by LookingForHero, which starts the
        // assault; a lost target sends the monster back to its path.
        if (CheckTargetAvailable(0))
        {
            LookTo(nextStepPos);
            if (MoveTo(nextStepPos))
            {
                ChangeState(ActorStatus.Assault);
            }
        }
        else
            ChangeState(ActorStatus.AssaultBack);
    }

    protected override void EnterAssault()
    {
        actorAnim.PlayAni(AniType.PaoBu01, 1.0f);
    }

    protected override void UpdateAssault()
    {
        if (CheckTargetAvailable(0))
        {

            // Only melee monsters chase a target that is out of range; a ranged one only turns to
            // face it and then attacks.
            if (!IsTargetInAttackRange() && isMelee)
            {
                MoveTo(attackTarget.transform.position);
                LookTo(attackTarget.transform.position);
            }
            else
                if (!IsTargetInAttackDirection())
                {
                    LookTo(attackTarget.transform.position);
                }
                else
                {
                    ChangeState(ActorStatus.Attack);
                }
        }
        else
            ChangeState(ActorStatus.AssaultBack);
    }
    protected override void QuitAssault()
    {

    }

    protected override void EnterAssaultBack()
    {
        // Rejoins the path at once and resumes walking, without playing its own animation.
        BackToMyPath();
        ChangeState(ActorStatus.Move);
    }

    protected override void EnterIdle()
    {
        stateDuration = actorAnim.PlayAni(AniType.ZhanDouDaiJi01, 1.0f);
    }
    protected override void UpdateIdle()
    {
        if (isInvisible > 0)
        {
            // 怪物进入传送点 等待传送时 不寻找英雄修改到对面
            return;
        }
        LookingForHero();
    }

    protected override void EnterAttackIdle()
    {
        actorAnim.PlayAni(AniType.ZhanDouDaiJi01, 1.0f);
    }

    protected override void UpdateAttackIdle()
    {
        // When the cooldown ends, NextAttack picks the next state.
        if (!IsAttackInCD())
        {
            NextAttack();
        }
    }
    protected override void NextAttack()
    {
        // Keeps the current target if it is still valid; otherwise LookingForHero changes state
        // itself, and if it finds no one the monster returns to its path.
        if (CheckTargetAvailable(0))
        {
            if (IsTargetInAttackRange() && IsTargetInAttackDirection())
                ChangeState(ActorStatus.Attack);
            else
                ChangeState(ActorStatus.Assault);
        }
        else if (!LookingForHero())
            ChangeState(ActorStatus.AssaultBack);

    }
    protected override void EnterCastSkill()
    {
        // skillAnimCD 0 plays at normal length, a positive value fits the animation into that
        // time, and a negative value sets the duration directly: -2 lasts 2 seconds.
        if (skillAnimCD == 0)
            stateDuration = actorAnim.PlayAni(skillAnimType, 1.0f);
        else if (skillAnimCD > 0)
            stateDuration = actorAnim.PlayAniInTime(skillAnimType, skillAnimCD);
        else stateDuration = -skillAnimCD;
    }
    protected override void UpdateCastSkill()
    {
        // With a negative skillAnimCD the timer is held at 0 while the skill is casting, so the
        // duration counts only after casting ends.
        if (skillAnimCD < 0 && isCastingSkill)
        {
            stateTimer = 0;
        }
        if (stateTimer > stateDuration)
        {
            ChangeState(ActorStatus.AttackIdle);
        }
    }
    protected override void QuitCastSkill()
    {

    }

    protected override void EnterWin()
    {
        stateDuration = actorAnim.PlayAni(AniType.ZhanDouDaiJi01, 1.0f);
    }
    protected override void UpdateWin()
    {
        // Asks for Win again each time the idle animation length passes.
        if (stateTimer > stateDuration)
        {
            ChangeState(ActorStatus.Win);
        }
    }

    protected override void EnterDie()
    {
        base.EnterDie();

        //播放动画
        if (actorAnim != null && actorAnim.myAnimation != null )
        {
			// SiWang02 is used only when IsProbability passes and the model has that clip;
			// otherwise SiWang01 plays.
			if(IsProbability(3000) && actorAnim.myAnimation.GetClip(AniType.SiWang02.ToString()) != null)
			{
				stateDuration = actorAnim.PlayAni(AniType.SiWang02, 1.0f);
			}
			else
			{
                stateDuration = actorAnim.PlayAni(AniType.SiWang01, 1.0f);
            }
        }

        // 播放快速消失粒子
        var data = EffectController.PlayEffect(enemyTemp.dieEffect, this, EffectPlayType.RELEASE);

        // Only a boss whose die effect actually played starts the two-stage boss effect and hides
        // the boss panel.
        if (isBoss && data != null)
        {
            // 最后BOSS死时 有两段死亡效果
            LevelManagerBattle.BossDieEffect(true);
            LevelManagerBattle.battlePanel.HideBossInfo();
        }

        // Random.Range with ints excludes the upper bound, so sound 22 to 25 plays.
        AudioMgr.PlaySound(22 + Random.Range(0, 4));

        Clear();
        LevelManagerBattle.EnemyKilled();
    }
    protected override void UpdateDie()
    {
        if (isBoss && LevelManagerBattle.isPlayBossDieEffect)
        {
            // The boss effect weight falls from 1 to 0 over one second: at 0.25 seconds it is
            // 0.75.
            LevelManagerBattle.SetBossDieEffect(1 - stateTimer / 1.0f);
            if (stateTimer >= 1.0f)
            {
                LevelManagerBattle.BossDieEffect(false);
            }
        }

        if (stateTimer >= stateDuration)
        {
            ChangeState(ActorStatus.Disappear);
        }
    }
    protected override void QuitDie()
    {
        if(isBoss)
        {
            LevelManagerBattle.BossDieEffect(false);
        }
        // Die is expected to end only in Disappear; any other next state is logged as an error.
        if (curState != ActorStatus.Disappear)
            Debug.LogError(string.Format("{0} QuitDie to {1}.", this.name, curState));
    }

    protected override void UpdateDisappear()
    {
        // Alpha falls from 1 to 0 over stateDuration: a duration of 2 and timer 0.5 give 0.75.
        this.SetAlpha((stateDuration - stateTimer) / stateDuration);
        if (stateTimer > stateDuration)
        {
            LevelManagerBattle.DestoryMonster(this);
            // The monster is removed before win or loss is checked, so the check sees it gone.
            LevelManagerBattle.CheckWinLose();
        }
    }
    
    public void ReachEndPoint(EndPointAI epAI)
	{
        TDDebug.LogAI(actorInfo.name  + " ReachEndPoint" , DebugLevel.Info);
		attackTarget = epAI;
        ChangeState(ActorStatus.ReachEnd);
	}
    protected override void EnterReachEnd()
    {
        // The hit keyframe is clamped to the animation length so the escape happens before the
        // animation ends.
        stateDuration = actorAnim.PlayAni(AniType.GongJi01, 1.0f);
        attackKeyframeTime = keyTime1;

        if (attackKeyframeTime > stateDuration)
        {
            attackKeyframeTime = stateDuration;
        }
        attackCasted = false;
    }
    protected override void UpdateReachEnd()
    {
        if(attackTarget != null )
        {
            LookTo(attackTarget.transform.position);
        }

        // attackCasted makes Escape run once, at the keyframe.
        if (!attackCasted && stateTimer >= attackKeyframeTime)
        {
            attackCasted = true;
			Escape(attackTarget as EndPointAI);
        }
    }
    protected override void QuitReachEnd()
    {
        // Clears the target only if it is an end point, so a hero target set elsewhere stays.
        if(attackTarget as EndPointAI != null)
        {
            attackTarget = null;
        }
    }

    //逃脱的执行方法
    private void Escape(EndPointAI epAI)
	{
		TDDebug.LogAI(actorInfo.name  + " Escape " + epAI , DebugLevel.Info);
		// A null end point, as passed by MoveOnPath, is replaced by the closest one.
		if (epAI == null)
		{
			epAI = LevelManagerBattle.FindClosestEndPoint(transform.position);
		}
        // The monster gets away if there is no end point or the end point survived the hit; when
        // the hit destroys it, PlayOnHurt has already reported the loss, and this monster calls
        // WinLose(true).
        if (epAI == null || epAI.PlayOnHurt(enemyTemp.damage))
        {
            // 播放怪物逃离粒子
            var data = EffectController.PlayEffect(70023, this, EffectPlayType.RELEASE);
			data.Ejection();

            UpdateHpSlider();

            stateDuration = actorAnim.PlayAni(AniType.SiWang01, 1.0f);
            ChangeState(ActorStatus.Disappear);
            Clear();

            // Escaped monsters are counted in enemyDiedNum along with killed ones.
            LevelManagerBattle.instance.enemyDiedNum += 1;
        }
        else
        {
            WinLose(true);
        }
    }

    public bool LookingForHero()
	{
		// A monster with target type None never engages and stays on its path.
		if(targetType == SearchTargetType.None)
			return false;
		if (!CheckTargetAvailable(0) && !GetNewTarget())
        {
            return false;
        }

        // Against a hero, EnemyPositioning is asked for a free spot within the combined collider
        // radius plus attack range; if it finds one, the monster walks there first.
        if (attackTarget.isCampHero)
        {
            posingData = PathfindingCenter.EnemyPositioning(attackTarget.dataList, attackTarget.transform.position,
                transform.position, actorInfo.colliderRadius, attackTarget.actorInfo.colliderRadius + actorInfo.range);
            if (posingData != null)
            {
                nextStepPos = posingData.pos;
                ChangeState(ActorStatus.MovePos);
                return true;
            }
        }

        if (IsTargetInAttackRange() && IsTargetInAttackDirection())
            ChangeState(ActorStatus.Attack);
        else
            ChangeState(ActorStatus.Assault);
        // Returns true whenever a target exists, after this method has already changed state.
        return true;
    }

    public bool GetNewTarget()
    {
        List<ActorAIBase> pathList = GetOpponentList();

        if (pathList.Count == 0)
            return false;

        ActorAIBase targetHero = null;

        int priory = 0;
		int newPriory = 0;
        foreach (ActorAIBase opponent in pathList)
        {
            // Only attackable opponents that do not need a road edge to be crossed are candidates.
            if (CanAttack(opponent) && !PathfindingCenter.IsCrossRoadEdge(transform.position, opponent.transform.position))
            {
                newPriory = GetTargetPriority(opponent);
                // The strict comparison keeps the first opponent among equal priorities:
                // priorities 2, 5, 5 pick the second opponent.
                if (targetHero == null || priory < newPriory)
                {
					priory = newPriory;
                    targetHero = opponent;
                }
            }
		}
        if (targetHero == null)
            return false;

        SetAttackTarget(targetHero);
        return true;
    }

    #endregion

    public override void ChangeStateToCastSkill(AniType type, int blackTime, float animCD)
	{
		// The animation settings are stored even for a dead monster, but the state changes only
		// while it is alive.
		skillAnimType = type;
        skillAnimCD = animCD;
		if (IsAlive())
		{
			ChangeState(ActorStatus.CastSkill);
		}
	}
    /// <summary>
    /// Records lifetime: ta adds up total time, tl keeps the longest and ts the shortest.
    /// </summary>
    public override void ReportDie()
    {
        report.dieCount++;
        // Increments the death count and converts the time since birthTime with
        // WaveRecord.GetShortTime.
        short reportTime = WaveRecord.GetShortTime(Time.time - birthTime);
        reportMonster.ta += reportTime;
        if (reportMonster.tl < reportTime)
        {
            reportMonster.tl = reportTime;
        }
        if (reportMonster.ts > reportTime)
        {
            reportMonster.ts = reportTime;
        }
    }
}
