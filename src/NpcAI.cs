/*
 * Runs a battle hero actor as a state machine. Init stores the owner key, copies template stats
 * into actorInfo and its backup, attaches a hero skill AI and loads the model; InitAtt then picks
 * the first state from the battle phase. Idle and AttackIdle poll for targets, and LookingForEnemy
 * hands off to Attack or Assault. Melee actors follow waypoints in pathFindingList and walk back
 * to guardPosition when they lose a target. JiNeng01 skill casts also run a screen effect timed by
 * blackScreenTime, and a finished death animation is reported to LevelManagerBattle.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class NpcAI : ActorAIBase
{
	public const float IDLE_DURATION = 6f;

	private const float GUARD_RANGE = 10f;

	public long playerKey;

	public HeroTemplateVO heroTemp;

	public ArtifactDataInfo heroArtifact;

	/// <summary>
	/// Waypoints filled by PathfindingCenter.CalculatePath in EnterAssaultBack, NextAttack and
	/// AttackOrAssault, and consumed from the front by MoveByPathFinding.
	/// </summary>
	protected List<Vector3> pathFindingList = new List<Vector3>();

	/// <summary>
	/// Set together with guardPosition in InitAttMore; melee chase limits in CanAttack,
	/// UpdateAssault and AttackOrAssault are measured from here.
	/// </summary>
	public Vector3 towerPos;

	/// <summary>
	/// True from a JiNeng01 cast until stateTimer passes blackScreenTime or the CastSkill state is
	/// left; both exits hide the screen effect.
	/// </summary>
	protected bool isInSkillCastScreenEffect;

	protected float blackScreenTime;

	protected WeaponPoint weaponPoint;

	public WarReportHero reportHero;

	/// <summary>
	/// Facing applied in StartBattle when the actor is not moving.
	/// </summary>
	public float guardAngle = -180f;

	public void Init(long roleKey, int heroId)
	{
		playerKey = roleKey;
		// InitData fills heroTemp, so it must run first; if the template lookup gives null, no
		// model is loaded.
		InitData(heroId);
		if (heroTemp != null)
		{
			LoadActorAsset(heroTemp.model);
		}
	}

	protected override void InitData(int actorId)
	{
		base.InitData(actorId);
		heroTemp = StaticDataCenter.GetHeroTemplate(actorId);
		BuildActorInfo();
		buffManager.InitBuffMgr(this);
		if (skillAI == null)
		{
			// Reuses a SkillAIHero already on the GameObject and adds one only if none exists, so
			// repeated initialisation does not stack components.
			skillAI = base.gameObject.GetComponent<SkillAIHero>();
			if (skillAI == null)
			{
				skillAI = base.gameObject.AddComponent<SkillAIHero>();
			}
		}
		skillAI.InitSkillData(this);
	}

	protected override void InitArtifact()
	{
		base.InitArtifact();
	}

	protected virtual void BuildActorInfo()
	{
		BuildActorInfoBase();
		if (isNpc)
		{
			// NPC stats are scaled by percentage ratios, widened to long before multiplying; for
			// example hp 5000 with ratio 150 gives 5000*150/100 = 7500, with integer division
			// truncating.
			long scaled = heroTemp.hp;
			scaled = scaled * LevelManagerBattle.enemyHpRatio / 100;
			// Current and backup copies get the same value, and current hp starts at max.
			actorInfoBackUp.curHp = (actorInfoBackUp.maxHp = (actorInfo.curHp = (actorInfo.maxHp = scaled)));
			scaled = heroTemp.attack;
			scaled = scaled * LevelManagerBattle.enemyAttackRatio / 100;
			actorInfoBackUp.attack = (actorInfo.attack = (int)scaled);
		}
		else
		{
			actorInfoBackUp.maxHp = (actorInfo.maxHp = heroTemp.hp);
			actorInfoBackUp.curHp = (actorInfo.curHp = heroTemp.hp);
			actorInfoBackUp.attack = (actorInfo.attack = heroTemp.attack);
		}
		// attackSpeed is converted to a cooldown time by StaticDataCenter.GetTime.
		actorInfoBackUp.attackCd = (actorInfo.attackCd = StaticDataCenter.GetTime(heroTemp.attackSpeed));
		actorInfoBackUp.armor = (actorInfo.armor = heroTemp.armor);
		actorInfoBackUp.magicResistance = (actorInfo.magicResistance = heroTemp.magicResistance);
		actorInfoBackUp.hit = (actorInfo.hit = heroTemp.hit);
		actorInfoBackUp.dodge = (actorInfo.dodge = heroTemp.dodge);
		actorInfoBackUp.crit = (actorInfo.crit = heroTemp.crit);
		actorInfoBackUp.critDamage = (actorInfo.critDamage = heroTemp.critDamage);
		actorInfoBackUp.tenacity = (actorInfo.tenacity = heroTemp.tenacity);
		actorInfoBackUp.block = (actorInfo.block = heroTemp.block);
		actorInfoBackUp.blockValue = (actorInfo.blockValue = heroTemp.blockValue);
		actorInfoBackUp.storm = (actorInfo.storm = heroTemp.storm);
		// Scale is stored in units of 1/10000, and 0 means 1.0; for example scale 12000 gives 1.2,
		// and high 200 then gives actorHeight 240, replacing the unscaled height set in
		// BuildActorInfoBase.
		modelScale = (float)((heroTemp.scale != 0) ? heroTemp.scale : 10000) / 10000f;
		actorHeight = modelScale * (float)heroTemp.high;
	}

	protected void BuildActorInfoBase()
	{
		actorInfoBackUp.myId = (actorInfo.myId = heroTemp.heroID);
		actorHeight = heroTemp.high;
		actorSize = heroTemp.colliderRadius;
		// Resets the four status timers to zero so a rebuilt actor starts with none of them
		// active.
		isDizziness = (isSilence = (isInvisible = (isTempted = 0f)));
		keyTime1 = StaticDataCenter.GetFrameTime(heroTemp.keyFrame1);
		keyTime2 = StaticDataCenter.GetFrameTime(heroTemp.keyFrame2);
		keyTime3 = StaticDataCenter.GetFrameTime(heroTemp.keyFrame3);
		attackEffect1 = heroTemp.attackEffects1;
		attackEffect2 = heroTemp.attackEffects2;
		attackEffect3 = heroTemp.attackEffects3;
		soundAttack = heroTemp.gongji;
		heroArtifactGrade = 0;
		// In club PvE battles, player heroes show the role name looked up by playerKey; NPCs and
		// every other mode use the localized template name.
		if (Main.IsInClubPveBattle() && !isNpc)
		{
			actorInfoBackUp.name = (actorInfo.name = ClubBattleDataCenter.GetHeroRoleName(playerKey));
		}
		else
		{
			actorInfoBackUp.name = (actorInfo.name = StormLocalization.Get(heroTemp.nameType));
		}
		SetType(heroTemp.heroType);
		actorInfoBackUp.camp = (actorInfo.camp = CampType.Red);
		actorInfoBackUp.moveSpeed = (actorInfo.moveSpeed = heroTemp.moveSpeed);
		// Config check that only logs: melee warning range must exceed attack range, ranged
		// warning range must not exceed it, and the values are applied either way.
		if (isMelee)
		{
			if ((float)heroTemp.warning <= (float)heroTemp.range)
			{
				Debug.LogError("Melee Hero(" + StormLocalization.Get(heroTemp.nameType) + ") Warning Range <= Attack Range, HeroID=" + heroTemp.heroID);
			}
		}
		else if ((float)heroTemp.warning > (float)heroTemp.range)
		{
			Debug.LogError("Range Hero(" + StormLocalization.Get(heroTemp.nameType) + ") Warning Range > Attack Range, HeroID=" + heroTemp.heroID);
		}
		actorInfoBackUp.warning = (actorInfo.warning = heroTemp.warning);
		actorInfoBackUp.range = (actorInfo.range = heroTemp.range);
		actorInfoBackUp.mobile = (actorInfo.mobile = heroTemp.mobile);
		actorInfoBackUp.colliderRadius = (actorInfo.colliderRadius = heroTemp.colliderRadius);
		actorInfoBackUp.killMana = (actorInfo.killMana = heroTemp.kill);
		actorInfoBackUp.rebornTime = (actorInfo.rebornTime = heroTemp.resurrection);
		actorInfoBackUp.taunt = (actorInfo.taunt = heroTemp.taunt);
		actorInfoBackUp.tauntPriority = (actorInfo.tauntPriority = heroTemp.tauntPriority);
	}

	protected override void InitAtt()
	{
		// Nothing happens until the model resource has loaded.
		if (!(resObject == null))
		{
			CreateShadow();
			base.transform.rotation = Quaternion.AngleAxis(180f, Vector3.up);
			// Skipped on reborn, so a reborn actor keeps its original guard position and towerPos.
			if (!isReborn)
			{
				InitAttMore();
			}
			UpdateHpSlider();
			// The loaded-actor counter rises before base.InitAtt runs, and only while isInited is
			// false.
			if (!isInited)
			{
				LevelManagerBattle.actorLoaded++;
			}
			base.InitAtt();
			// The first state follows the battle phase: ended calls WinLose, formation plays the
			// birth sequence with effect 34, fighting calls StartBattle, and otherwise curState is
			// set to Idle without calling EnterIdle.
			if (LevelManagerBattle.IsEnd())
			{
				WinLose(LevelManagerBattle.isBattleWin);
			}
			else if (LevelManagerBattle.IsFormation())
			{
				ChangeState(ActorStatus.Born);
				EffectController.PlayEffect(34, this, EffectPlayType.RELEASE);
			}
			else if (LevelManagerBattle.IsFighting())
			{
				StartBattle();
			}
			else
			{
				curState = ActorStatus.Idle;
			}
		}
	}

	protected virtual void InitAttMore()
	{
		guardPosition = (towerPos = base.transform.position);
	}

	protected override void InitEffect()
	{
		base.InitEffect();
		skillAI.PreloadEffect();
		EffectController.PreloadEffect(this, heroTemp.attackEffects1);
		EffectController.PreloadEffect(this, heroTemp.attackEffects2);
		EffectController.PreloadEffect(this, heroTemp.attackEffects3);
	}

	public virtual void StartBattle()
	{
		// Links this actor to its report record by owner key and hero id before any fighting.
		reportHero = WaveRecord.GetHero(playerKey, heroTemp.heroID);
		base.report = reportHero.reportActor;
		// A moving actor, such as a reborn one walking back, keeps its path; all others turn to
		// guardAngle and go idle.
		if (curState != ActorStatus.Move)
		{
			FaceToAngle(guardAngle);
			ChangeState(ActorStatus.Idle);
		}
		skillAI.CheckAndPlayPassiveTigger(SkillTriggerConditions.Always);
	}

	protected override void EnterBorn()
	{
		base.EnterBorn();
		GetPoint(EffectPoint.Weapon);
		// The weapon stays hidden during the birth animation unless showOnBorn is set; UpdateBorn
		// shows it again when the animation length in stateDuration has passed.
		weaponPoint = transWeapon.GetComponent<WeaponPoint>();
		if (weaponPoint != null && !weaponPoint.showOnBorn)
		{
			transWeapon.gameObject.SetActive(value: false);
		}
		stateDuration = actorAnim.PlayAni(AniType.ChuSheng01);
	}

	protected override void UpdateBorn()
	{
		if (stateTimer >= stateDuration)
		{
			if (transWeapon != null)
			{
				transWeapon.gameObject.SetActive(value: true);
			}
			ChangeState(ActorStatus.Idle);
		}
	}

	protected override void EnterReborn()
	{
		EffectController.PlayEffect(34, this, EffectPlayType.RELEASE);
		// A reborn actor skips the birth animation and goes straight to Move; UpdateMove switches
		// to Idle once the path is used up.
		ChangeState(ActorStatus.Move);
	}

	protected override void EnterIdle()
	{
		if (LevelManagerBattle.IsFighting())
		{
			actorAnim.PlayAni(AniType.ZhanDouDaiJi01);
		}
		else
		{
			FaceToCamera();
			actorAnim.PlayAni(AniType.DaiJi01);
		}
		// Same value as IDLE_DURATION: idle animations are refreshed every 6 seconds.
		stateDuration = 6f;
	}

	protected override void UpdateIdle()
	{
		// Invisible actors do not search. A found target changes state through LookingForEnemy and
		// skips the timer. Otherwise, every 6 s during formation, DaiJi01 switches to
		// XiuXianDaiJi01 for that clip's length, and the next cycle's EnterIdle restores the
		// normal idle.
		if (!(isInvisible > 0f) && !LookingForEnemy() && stateTimer >= stateDuration)
		{
			stateTimer = 0f;
			if (actorAnim.GetCurAniType() == AniType.DaiJi01 && LevelManagerBattle.IsFormation())
			{
				stateDuration = actorAnim.PlayAni(AniType.XiuXianDaiJi01);
			}
			else
			{
				EnterIdle();
			}
		}
	}

	protected override void EnterAttackIdle()
	{
		actorAnim.PlayAni(AniType.ZhanDouDaiJi01);
	}

	protected override void UpdateAttackIdle()
	{
		if (attackTarget != null)
		{
			LookTo(attackTarget.transform.position);
		}
		// Waits out the attack cooldown, then NextAttack decides between attacking, chasing or
		// searching.
		if (!IsAttackInCD())
		{
			NextAttack();
		}
	}

	protected override void EnterMove()
	{
		actorAnim.PlayAni(AniType.PaoBu01);
		// Melee locking is off while moving and restored in QuitMove.
		isMeleeCanLock = false;
		RemoveMeleeAttacker();
	}

	protected override void UpdateMove()
	{
		// True only once the path is used up, or at once for ranged actors; false while stunned.
		if (MoveByPathFinding())
		{
			ChangeState(ActorStatus.Idle);
		}
	}

	protected override void QuitMove()
	{
		isMeleeCanLock = true;
	}

	protected override void EnterAssault()
	{
		actorAnim.PlayAni(AniType.PaoBu01);
	}

	protected override void UpdateAssault()
	{
		if (CheckTargetAvailable())
		{
			if (isMelee)
			{
				// Melee actors chase only while the target stays within mobile range of towerPos;
				// ranged actors never move and drop a target that leaves attack range.
				if (!IsTargetInMobileRange(attackTarget, towerPos))
				{
					RemoveAttackTarget();
				}
				else if (!IsTargetInAttackRange())
				{
					LookTo(attackTarget.transform.position);
					MoveTo(attackTarget.transform.position);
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
			else if (!IsTargetInAttackRange())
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
		// Runs after the branch above, so a target dropped this frame sends melee actors back to
		// their guard position and ranged actors to Idle.
		if (attackTarget == null)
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

	protected override void EnterAssaultBack()
	{
		// The return path is computed once on entry; UpdateAssaultBack searches for enemies only
		// after the last waypoint is reached.
		PathfindingCenter.CalculatePath(base.transform.position, guardPosition, pathFindingList);
		actorAnim.PlayAni(AniType.PaoBu01);
	}

	protected override void UpdateAssaultBack()
	{
		if (MoveByPathFinding() && !LookingForEnemy())
		{
			ChangeState(ActorStatus.Idle);
		}
	}

	protected override void EnterCastSkill()
	{
		// skillAnimCD encodes timing: 0 plays the clip at natural length, a positive value fits
		// the clip to that time, and a negative value fixes the duration to its magnitude, for
		// example -2 gives 2 seconds.
		if (skillAnimCD == 0f)
		{
			stateDuration = actorAnim.PlayAni(skillAnimType);
		}
		else if (skillAnimCD > 0f)
		{
			stateDuration = actorAnim.PlayAniInTime(skillAnimType, skillAnimCD);
		}
		else
		{
			stateDuration = 0f - skillAnimCD;
		}
		if (skillAnimType == AniType.JiNeng01)
		{
			AudioMgr.PlaySound(heroTemp.jineng);
		}
	}

	protected override void UpdateCastSkill()
	{
		if (attackTarget != null)
		{
			LookTo(attackTarget.transform.position);
		}
		if (isInSkillCastScreenEffect)
		{
			// stateTimer is not reset here, so the later duration check still counts from entering
			// the state.
			if (stateTimer > blackScreenTime)
			{
				skillAnimType = AniType.None;
				isInSkillCastScreenEffect = false;
				LevelManagerBattle.instance.CastSkillScreenEffects(this, show: false);
			}
		}
		else
		{
			// With a negative skillAnimCD the timer is held at zero while isCastingSkill is set,
			// so the state lasts until that flag clears.
			if (skillAnimCD < 0f && isCastingSkill)
			{
				stateTimer = 0f;
			}
			if (stateTimer > stateDuration)
			{
				ChangeState(ActorStatus.AttackIdle);
			}
		}
	}

	protected override void QuitCastSkill()
	{
		// Leaving the cast early still hides the screen effect.
		if (isInSkillCastScreenEffect)
		{
			skillAnimType = AniType.None;
			isInSkillCastScreenEffect = false;
			LevelManagerBattle.instance.CastSkillScreenEffects(this, show: false);
		}
	}

	protected override void EnterDie()
	{
		base.EnterDie();
		stateDuration = actorAnim.PlayAni(AniType.SiWang01);
		AudioMgr.PlaySound(heroTemp.siwang);
		Clear();
	}

	protected override void UpdateDie()
	{
		if (stateTimer > stateDuration)
		{
			// The manager is told of the death only after the death animation has finished.
			ChangeState(ActorStatus.Disappear);
			LevelManagerBattle.NPCDead(this);
		}
	}

	private bool InGuardPosition()
	{
		Vector3 vector = base.transform.position - guardPosition;
		// Horizontal distance only, compared squared: 100 is GUARD_RANGE squared, so an offset of
		// (6, y, 8) gives 36+64 = 100 and counts as inside.
		return vector.x * vector.x + vector.z * vector.z <= 100f;
	}

	public bool LookingForEnemy()
	{
		// Keeps the current target if it is still valid, otherwise picks a new one; returns true
		// only when the state changed to Attack or Assault.
		if (!CheckTargetAvailable() && !GetNewTarget())
		{
			return false;
		}
		return AttackOrAssault();
	}

	public bool GetNewTarget()
	{
		ActorAIBase best = null;
		List<ActorAIBase> enemyList = LevelManagerBattle.GetEnemyList();
		if (enemyList.Count == 0)
		{
			return false;
		}
		int bestPriority = 0;
		int priority = 0;
		// The highest GetTargetPriority wins and ties keep the earlier enemy, because the
		// comparison is strict; the first attackable enemy is taken whatever its priority.
		foreach (ActorAIBase current in enemyList)
		{
			if (CanAttack(current))
			{
				priority = GetTargetPriority(current);
				if (best == null || bestPriority < priority)
				{
					bestPriority = priority;
					best = current;
				}
			}
		}
		if (best == null)
		{
			return false;
		}
		SetAttackTarget(best);
		// The chosen enemy targets this actor back if its own CanAttack allows it.
		if (best.CanAttack(this))
		{
			best.SetAttackTarget(this);
		}
		return true;
	}

	protected override void NextAttack()
	{
		if (CheckTargetAvailable())
		{
			if (IsTargetInAttackRange() && IsTargetInAttackDirection())
			{
				ChangeState(ActorStatus.Attack);
				return;
			}
			// Melee actors get a path before Assault; ranged actors enter Assault without one and
			// either attack or drop the target there.
			if (isMelee)
			{
				PathfindingCenter.CalculatePath(base.transform.position, attackTarget.transform.position, pathFindingList);
			}
			ChangeState(ActorStatus.Assault);
		}
		else
		{
			// With no valid target, melee actors outside the guard radius walk back before
			// searching again.
			if (isMelee && !InGuardPosition())
			{
				ChangeState(ActorStatus.AssaultBack);
			}
			else if (!LookingForEnemy())
			{
				ChangeState(ActorStatus.Idle);
			}
		}
	}

	public override void ChangeStateToCastSkill(AniType type, int blackTime, float animCD)
	{
		if (!IsAlive())
		{
			return;
		}
		// JiNeng01 always starts a cast, even during another one, and adds screen effect 50001 at
		// the actor's position; other skill types are ignored while already casting.
		if (type == AniType.JiNeng01)
		{
			blackScreenTime = StaticDataCenter.GetTime(blackTime);
			skillAnimType = type;
			skillAnimCD = animCD;
			ChangeState(ActorStatus.CastSkill);
			isInSkillCastScreenEffect = true;
			EffectData effectData = EffectController.PlayEffectRelease(50001, base.transform.position);
			LevelManagerBattle.instance.CastSkillScreenEffects(this, show: true);
			LevelManagerBattle.instance.SetCastSkillEffects(effectData.transform);
		}
		else if (curState != ActorStatus.CastSkill)
		{
			skillAnimType = type;
			skillAnimCD = animCD;
			ChangeState(ActorStatus.CastSkill);
		}
	}

	public bool MoveByPathFinding()
	{
		if (isDizziness > 0f)
		{
			return false;
		}
		// Walks one waypoint at a time and removes it on arrival; while stunned it neither moves
		// nor reports arrival.
		if (isMelee && pathFindingList.Count > 0)
		{
			LookTo(pathFindingList[0]);
			if (MoveTo(pathFindingList[0]))
			{
				pathFindingList.RemoveAt(0);
			}
			return false;
		}
		return true;
	}

	public override bool CanAttack(ActorAIBase targetActor)
	{
		if (targetActor == null || !targetActor.IsAvaliable())
		{
			return false;
		}
		if (!IsTargetInAlertRange(targetActor))
		{
			return false;
		}
		if (isMelee && !IsTargetInMobileRange(targetActor, towerPos))
		{
			return false;
		}
		// A target is rejected once its tauntCount reaches its taunt value; for example taunt 3
		// with tauntCount 3 fails.
		if (targetActor.tauntCount >= targetActor.actorInfo.taunt)
		{
			return false;
		}
		return true;
	}

	public bool AttackOrAssault()
	{
		if (IsTargetInAttackRange() && IsTargetInAttackDirection())
		{
			ChangeState(ActorStatus.Attack);
			return true;
		}
		// Ranged actors within alert range assault straight away; melee actors also need mobile
		// range and a successful path, otherwise the target is removed and false is returned.
		if (IsTargetInAlertRange(attackTarget))
		{
			if (isMelee)
			{
				if (IsTargetInMobileRange(attackTarget, towerPos))
				{
					EmPathfindingError emPathfindingError = PathfindingCenter.CalculatePath(base.transform.position, attackTarget.transform.position, pathFindingList);
					if (emPathfindingError == EmPathfindingError.Successful)
					{
						ChangeState(ActorStatus.Assault);
						return true;
					}
				}
			}
			else
			{
				ChangeState(ActorStatus.Assault);
				return true;
			}
		}
		RemoveAttackTarget();
		return false;
	}
}
