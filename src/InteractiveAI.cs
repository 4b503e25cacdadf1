/*****************************************************************
文件名：InteractiveAI.cs
描述：场景互动效果AI，可被玩家任何单位、怪物攻击
日期: 2014-07-11
*****************************************************************/

using System.Collections.Generic;

public class InteractiveAI : ActorAIBase
{
	/// <summary>
	/// InitData loads this template by id. It drives the effects, cooldown, trigger type, trigger
	/// condition and use limit.
	/// </summary>
	public SceneInteractiveTemplateVO sceneInteractiveTemp;
	
	/// <summary>
	/// Casts since the last Clear, compared with triggerTimes in UpdateTriggerCast.
	/// </summary>
	private int castedTimes;
	/// <summary>
	/// cdEffect shows during cooldown and chuFaEffect when ready. Each is created once and then
	/// replayed.
	/// </summary>
	private EffectData cdEffect;
	private EffectData chuFaEffect;

	/// <summary>
	/// Values compared against sceneInteractiveTemp.triggerType.
	/// </summary>
	public const int TriggerClick = 1;
	public const int TriggerQTE = 2;
	public const int TriggerCondition = 3;

	/// <summary>
	/// Found among the children in InitData. The skill is played at its position in
	/// EnterTriggerCast.
	/// </summary>
	private InteractiveSkillPoint releaseSkillPoint;
	
	public InteractiveAI()
	{
	}
	
	#region 初始化
	
	public void Init(int id)
	{
		// The flag is set before InitData.
		isInteractive = true;
		
		InitData(id);
		if (sceneInteractiveTemp != null)
		{
			InitAtt();
		}
	}
	
	protected override void InitData(int actorId)
	{
		base.InitData(actorId);
		
		sceneInteractiveTemp = StaticDataCenter.GetSceneInteractiveTemplate(actorId);
		
		releaseSkillPoint = gameObject.GetComponentInChildren<InteractiveSkillPoint>();
		// Zeroed so the object sits exactly on its parent.
		transform.localPosition = UnityEngine.Vector3.zero;
		
		actorInfoBackUp.name = actorInfo.name = sceneInteractiveTemp.sceneID.ToString();
		actorInfoBackUp.myId = actorInfo.myId = sceneInteractiveTemp.sceneID;
		// Fixed 1 hp, WEAK camp and zero speed. warning holds castRange and serves as the alert
		// radius in IsInTargetAlertRange.
		actorInfoBackUp.maxHp = actorInfo.maxHp = 1;
		actorInfoBackUp.curHp = actorInfo.curHp = 1;
		actorInfoBackUp.camp = actorInfo.camp = CampType.WEAK;
		actorInfoBackUp.moveSpeed = actorInfo.moveSpeed = 0;
		actorInfoBackUp.warning = actorInfo.warning = sceneInteractiveTemp.castRange;
		
		// Reuses an existing SkillAIInteractive or adds one.
		skillAI = gameObject.GetComponent<SkillAIInteractive>();
		if (skillAI == null)
		{
			skillAI = gameObject.AddComponent<SkillAIInteractive>();
		}
		skillAI.InitSkillData(this);
	}
	
	protected override void InitAtt()
	{
		// BeginIsAbled 0 starts with the cooldown look, and any other value starts with the ready
		// look.
		if (sceneInteractiveTemp.BeginIsAbled == 0)
		{
			PlayCDEffect();
		}
		else
		{
			PlayReadyEffect();
		}
		
		castedTimes = 0;
		// Update does nothing while canUpdate is false.
		canUpdate = false;
		
		ChangeState(ActorStatus.Born);

		base.InitAtt();
	}

	public void PlayCDEffect()
	{
		// Stops the ready effect first, so the two looks don't show together.
		if (chuFaEffect != null)
		{
			chuFaEffect.Stop();
		}

		if (cdEffect == null)
		{
			cdEffect = EffectController.PlayEffect(sceneInteractiveTemp.effect1, this, EffectPlayType.RELEASE);
		}
		else
		{
			cdEffect.PlayEffect();
		}
	}

	public void PlayReadyEffect()
	{
		// Stops the cooldown effect first, mirroring PlayCDEffect.
		if (cdEffect != null)
		{
			cdEffect.Stop();
		}

		if (chuFaEffect == null)
		{
			chuFaEffect = EffectController.PlayEffect(sceneInteractiveTemp.effect2, this, EffectPlayType.RELEASE);
		}
		else
		{
			chuFaEffect.PlayEffect();
		}
	}
	#endregion
	
	#region 公共接口
	
	public void StartBattle()
	{
		// Only 1 starts ready; any other value runs a cooldown first.
		if (sceneInteractiveTemp.BeginIsAbled == 1)
		{
			ChangeState(ActorStatus.TriggerReady);
		}
		else
		{
			ChangeState(ActorStatus.TriggerCD);
		}
	}
	
	/// <summary>
	/// Stops both effects, resets the cast count and returns to Born with updates off.
	/// UpdateTriggerCast calls it once the use limit is reached.
	/// </summary>
	public override void Clear()
	{
		if (cdEffect != null)
		{
			cdEffect.Stop();
		}
		if (chuFaEffect != null)
		{
			chuFaEffect.Stop();
		}

		castedTimes = 0;
		canUpdate = false;
		ChangeState(ActorStatus.Born);
	}
	
	#endregion
	
	#region 每经过一个单位时间检测一下状态变更（暂定）
	
	protected override void Update()
	{
		if (canUpdate)
		{
			// Timers freeze during a skill screen effect, but states and skills still update.
			if (!LevelManagerBattle.inCastSkillScreenEffect)
			{
				UpdateTimer();
			}

			UpdateState();
			UpdateSkill();
		}
	}
	
	protected override void EnterTriggerCD()
	{
		PlayCDEffect();

		// Template cooldown converted through StaticDataCenter.GetTime.
		stateDuration = StaticDataCenter.GetTime(sceneInteractiveTemp.cooldown);
	}
	
	protected override void UpdateTriggerCD()
	{
		if (stateTimer >= stateDuration)
		{
			ChangeState(ActorStatus.TriggerReady);
		}
	}
	
	protected override void EnterTriggerReady()
	{
		PlayReadyEffect();
	}
	
	protected override void UpdateTriggerReady()
	{
		// Only condition triggers poll here. Click triggers wait for OnMouseClickEvent.
		if (sceneInteractiveTemp.triggerType == TriggerCondition)
		{
			UpdateConditionTrigger();
		}
	}
	
	protected override void EnterTriggerCast()
	{
		// Counted before the skill plays, at releaseSkillPoint's position.
		++castedTimes;
		
		skillAI.PlaySkill(releaseSkillPoint.transform.position);

		if (chuFaEffect != null)
		{
			chuFaEffect.Stop();
		}
		if (cdEffect != null)
		{
			cdEffect.Stop();
		}

		// Cast state lasts the template's effectLastTime.
		stateDuration = StaticDataCenter.GetTime(sceneInteractiveTemp.effectLastTime);
	}
	
	protected override void UpdateTriggerCast()
	{
		if (stateTimer > stateDuration)
		{
			// triggerTimes 0 means unlimited. With 2, the first cast leaves castedTimes at 1 and
			// goes to cooldown, and the second cast calls Clear.
			if (sceneInteractiveTemp.triggerTimes == 0 || sceneInteractiveTemp.triggerTimes > castedTimes)
			{
				ChangeState(ActorStatus.TriggerCD);
			}
			else
			{
				Clear();
			}
		}
	}

	/// <summary>
	/// 条件满足自动触发互动技能
	/// </summary>
	private void UpdateConditionTrigger()
	{
		// Each case tests one condition, and an unknown condition never triggers.
		bool canTrigger = false;
		switch ((SceneInteractiveTriggerConditions)sceneInteractiveTemp.triggerCondition)
		{
			case SceneInteractiveTriggerConditions.OnHaveAI:
			{
				if (IsHaveMonsterAround())
				{
					canTrigger = true;
				}
			}
			break;
	
			case SceneInteractiveTriggerConditions.OnHavePlayer:
			{
				if (IsHaveHeroAround())
				{
					canTrigger = true;
				}
			}
			break;

			case SceneInteractiveTriggerConditions.OnHaveAIOrPlayer:
			{
				if (IsHaveHeroAround() || IsHaveMonsterAround())
				{
					canTrigger = true;
				}
			}
			break;
	
			case SceneInteractiveTriggerConditions.OnHaveAIAndPlayer:
			{
				if (IsHaveHeroAround() && IsHaveMonsterAround())
				{
					canTrigger = true;
				}
			}
			break;
			
			case SceneInteractiveTriggerConditions.OnHaveAICastMagic:
			{
				if (IsHaveMonsterCastSkill())
				{
					canTrigger = true;
				}
			}
			break;
			
			case SceneInteractiveTriggerConditions.OnHavePlayerCastMagic:
			{
				if (IsHaveHeroCastSkill())
				{
					canTrigger = true;
				}
			}
			break;
			
			case SceneInteractiveTriggerConditions.OnHaveAIOrPlayerCastMagic:
			{
				if (IsHaveMonsterCastSkill() || IsHaveHeroCastSkill())
				{
					canTrigger = true;
				}
			}
			break;
			
			case SceneInteractiveTriggerConditions.OnHaveAIAndPlayerCastMagic:
			{
				if (IsHaveMonsterCastSkill() && IsHaveHeroCastSkill())
				{
					canTrigger = true;
				}
			}
			break;
	
			default:
			{
			}
			break;
		}
		
		if (canTrigger)
		{
			ChangeState(ActorStatus.TriggerCast);
		}
	}
	
	private bool IsInTargetAlertRange(ActorAIBase actor)
	{
		UnityEngine.Vector3 targetPos = transform.position - actor.transform.position;
		// The alert radius is warning plus the target's collider radius, compared squared against
		// the full 3D distance. For example, 200 + 50 gives 250, so the target must be strictly
		// closer than 250.
		int realWarning = actorInfo.warning + (int)(actor.actorInfo.colliderRadius);
		if (realWarning * realWarning > targetPos.sqrMagnitude)
		{
			return true;
		}
		return false;
	}

	private bool IsHaveMonsterAround()
	{
		// True as soon as any enemy is within the alert range.
		List<ActorAIBase> list = LevelManagerBattle.GetEnemyList();
		foreach (ActorAIBase actor in list)
		{
			if (IsInTargetAlertRange(actor))
			{
				return true;
			}
		}
		return false;
	}
	
	private bool IsHaveHeroAround()
	{
		List<ActorAIBase> list = LevelManagerBattle.GetHeroList();
		foreach (ActorAIBase actor in list)
		{
			if (IsInTargetAlertRange(actor))
			{
				return true;
			}
		}
		return false;
	}
	
	private bool IsTargetCastSkill(ActorAIBase actor)
	{
		// Casting checks ignore distance; any caster anywhere counts.
		return actor.IsInCastSkillState();
	}
	
	private bool IsHaveMonsterCastSkill()
	{
		List<ActorAIBase> list = LevelManagerBattle.GetEnemyList();
		foreach (ActorAIBase actor in list)
		{
			if (IsTargetCastSkill(actor))
			{
				return true;
			}
		}
		return false;
	}
	
	private bool IsHaveHeroCastSkill()
	{
		List<ActorAIBase> list = LevelManagerBattle.GetHeroList();
		foreach (ActorAIBase actor in list)
		{
			if (IsTargetCastSkill(actor))
			{
				return true;
			}
		}
		return false;
	}
	
	//触发时机为点击的情况
	private void OnMouseClickEvent()
	{
		// A click casts only on click-type triggers in the ready state.
		if (sceneInteractiveTemp.triggerType == TriggerClick)
		{
			if (curState == ActorStatus.TriggerReady)
			{
				ChangeState(ActorStatus.TriggerCast);
			}
		}
	}
	
	#endregion
	
	//统计相关
	public override WarReportSkill GetSkillReport(int skillId)
	{
		return WaveRecord.GetInteractSkill(skillId);
	}
}
