/*
 * Runs one fighter in a turn-based PvP replay as a timed state machine: Update advances a scaled
 * state timer and runs the current state's update, and ChangeState moves between the Enter and
 * Update methods of each state. The level manager feeds each round's results through InitRound and
 * PlayRound. PlayRound stores damage and cure totals, and the attack or skill states later apply
 * them to this actor and to enemyActorAI at animation keyframes, then call NextRound. isActionEnd
 * reports when a sequence has finished. enemyActorAI must be set before any round plays, since
 * PlayRound writes to it unconditionally.
 */
using UnityEngine;
using System.Collections.Generic;
public class PvpActorAI : ActorAIBase
{
	public const float FUHUO_EFFECT_WAIT_TIME = 1f;
	/// <summary>
	/// Copied into both actorInfo and its backup in InitData.
	/// </summary>
	public const float ACTOR_MOVE_SPEED = 800f;

	/// <summary>
	/// Normal-attack smoke and keyframe times are divided by this, so a keyframe 0.9 s into the
	/// clip fires at 0.5 s.
	/// </summary>
	public const float ANIM_ATTACK_SPEED = 1.8f;
	public const float ANIM_DIE_SPEED = 1.5f;
	public const float ANIM_HURT_SPEED = 1.8f;

	/// <summary>
	/// Stages held in skillEffectPlaying; UpdateCastSkill moves through PREACTION, BLACK, ATTACK
	/// and OVER in that order.
	/// </summary>
	public const int EFFECT_PLAYING_NONE = 0;
	public const int EFFECT_PLAYING_PREACTION = 1;
	public const int EFFECT_PLAYING_BLACK = 2;
	public const int EFFECT_PLAYING_ATTACK = 3;
	public const int EFFECT_PLAYING_OVER = 5;

	public HeroTemplateVO heroTemp;		//英雄模板
	public PvpShowTemplateVO pvpShowTemp;	//对战秀模板

	public PvpActorAI enemyActorAI;			//对手AI
	
	/// <summary>
	/// Length of the black-screen phase, counted from skillEffectStartTime; EnterCastSkill
	/// overwrites it.
	/// </summary>
	private float skillEffectTime = 0.05f;	// 施法动画播放特效时间

	private long curHp;
	private long maxHp;
	public int curMp;

	/// <summary>
	/// Round totals stored by PlayRound and applied later, either all at once by ShowAttackDamage
	/// or split across skill keyframes; PlayHurt adds damage to hp, so damage lowers hp only when
	/// negative.
	/// </summary>
	private long roundMyDamage;
	private long roundMyCure;
	private long roundEnemyDamage;
	private long roundEnemyCure;

	/// <summary>
	/// Bit flags tested against AttackTypePVP values.
	/// </summary>
	private int roundType;
	/// <summary>
	/// Raised on each EnterCastSkill to pick the skill clip, and reset by StopRound.
	/// </summary>
	public int skillIndex;			// 释放技能索引
	private int skillComboNum;
	private long skillTotalDamage;

	private bool isMyRound;			// 是否是我的回合
	private bool isLastHit;			// 是否是最后一击
	public bool isActionEnd;		// 一次普通动作攻击或死亡结束

	/// <summary>
	/// Starts at -1 so the first InitRound or PlayRound always runs StopRound.
	/// </summary>
	private int roundNumber;		// 回合数
	private Vector3 thisFightPos;	// 战斗开始位置

	/// <summary>
	/// Multiplies every state-timer step, so it also scales all state durations.
	/// </summary>
	private float myTimeScale = 1f;				// 角色的速度系数

	/// <summary>
	/// Seconds into the state at which the smoke spawns; 0 means none, or already spawned.
	/// </summary>
	private float showSmoke1Time;			// 释放烟雾1的时间
	private float showSmoke2Time;			// 释放烟雾2的时间

	private int skillShowId;		//技能采用显示Id
	/// <summary>
	/// Queue of pending hit times; each hit removes the front entry.
	/// </summary>
	private List<float> skillKeyTime = new List<float>();	// 按键顺序

	/// <summary>
	/// Raised on each win and shown on the panel; EnterLose resets only the panel display, not this
	/// field.
	/// </summary>
	private int killNum;			// 连斩次数
	private int skillEffectPlaying;	// 技能播放状况
	private float skillEffectStartTime;
	private float skillShakeTime;	// 震动时间

	private Transform transDamage;	// 伤害特效
	
	private ArtifactDataInfo heroArtifact;				// 英雄神器
	/// <summary>
	/// Counts every comma-separated keyFrame entry, including empty ones; a value of 1 marks a
	/// single-hit skill, which also gets a placed impact effect.
	/// </summary>
	private float skillKeyNum;		// 技能关键帧数量

	/// <summary>
	/// Z offset given to each new buff effect, so stacked effects sit apart; it grows even when the
	/// effect fails to spawn.
	/// </summary>
	private int buffLayer;			// buff层数

	// Buff添加
	private Dictionary<int, EffectData> dictBuff;

	// 初始化
	public void Init(bool me, HeroTemplateVO hero, Vector3 fightPoint, long hp, int mp)
	{
		isCampHero = me;
		// Set before InitData, which reads heroTemp.
		heroTemp = hero;
		thisFightPos = fightPoint;
		curMp = mp;

		// Both start at the given hp, so the actor enters the fight at full health.
		maxHp = curHp = hp;
		isActionEnd = false;

		InitData(hero.heroID);

		// 加载资源
		if (heroTemp != null)
		{
			LoadActorAsset(heroTemp.model);
		}
	}

	// 初始化数据
	protected override void InitData(int actorId)
	{
		// The base runs first, then this override fills in the PvP-specific fields.
		base.InitData(actorId);

		//攻击图和技能
		if (heroTemp.attackSkillPVP1 > 0)
		{
			// pvpShowTemp ends up holding the last configured attack template; EnterAttack reloads
			// it before use.
			pvpShowTemp = PvpShowTemplateVODataCenter.GetTemplateVO(heroTemp.attackSkillPVP1, true);
			attackEffect1 = pvpShowTemp.effectId;
		}
		else
		{
			attackEffect1 = 0;
		}
		if (heroTemp.attackSkillPVP2 > 0)
		{
			pvpShowTemp = PvpShowTemplateVODataCenter.GetTemplateVO(heroTemp.attackSkillPVP2, true);
			attackEffect2 = pvpShowTemp.effectId;
		}
		else
		{
			attackEffect2 = 0;
		}
		if (heroTemp.attackSkillPVP3 > 0)
		{
			pvpShowTemp = PvpShowTemplateVODataCenter.GetTemplateVO(heroTemp.attackSkillPVP3, true);
			attackEffect3 = pvpShowTemp.effectId;
		}
		else
		{
			attackEffect3 = 0;
		}

		killNum = 0;		// 连斩次数
		attackIndex = 0;
		skillIndex = 0;
		skillComboNum = 0;
		skillTotalDamage = 0;

		roundNumber = -1;
		buffLayer = 0;
		
		transDamage = transform;

		actorInfoBackUp.myId = actorInfo.myId = heroTemp.heroID;
		actorInfoBackUp.moveSpeed = actorInfo.moveSpeed = ACTOR_MOVE_SPEED;

		// Height sits 50 units below the template value.
		actorHeight = heroTemp.high - 50;
		actorSize = heroTemp.colliderRadius;

		// 神器
		if (isCampHero)
		{
			// For the own side, the artifact grade is the bag grade minus the template's base
			// grade, for example 7 - 3 = 4; with no artifact it is 0.
			if (HeroDataCenter.GetHeroDataByHeroId(heroTemp.heroID) != null)
			{
				heroArtifact = ArtifactDataCenter.GetArtifactOnHero(HeroDataCenter.GetHeroDataByHeroId(heroTemp.heroID).heroServerData.key);
			}

			heroArtifactGrade = (heroArtifact == null) ? 0 : (heroArtifact.artifactBagInfo.artifactGrade - heroArtifact.artifactTempVO.basicgrade);
		}
		else
		{
			// Enemy grades come from the PvP enemy hero bean, where an artifactId of 0 means no
			// artifact.
			HeroBean hero = PvpDataCenter.GetEnemyHeroBeanByHeroKey(heroTemp.heroID);

			if (hero.artifactId != 0)
			{
				heroArtifactGrade = hero.artifactGrade - ArtifactTemplateVODataCenter.GetTemplateVO(hero.artifactId, true).basicgrade;
			}
			else
			{
				heroArtifactGrade = 0;
			}
		}
	}

	// 神器
	protected override void InitArtifact()
	{
		base.InitArtifact();
	}

	// 初始化Actor属性
	protected override void InitAtt()
	{
		// GetComponentsInChildren includes the root, so the whole hierarchy moves to the side's
		// layer.
		Transform[] trans = gameObject.GetComponentsInChildren<Transform>();
		int lyr = isCampHero ? LayerMask.NameToLayer("Hero") : LayerMask.NameToLayer("Enemy");

		for (int i = 0; i < trans.Length; i++)
		{
			trans[i].gameObject.layer = lyr;
		}

		CreateShadow(-100);

		// Enters Idle before base.InitAtt runs.
		ChangeState(ActorStatus.Idle);

		base.InitAtt();
	}

	// 预加载技能特效
	void PreloadSkillEffect(int showId)
	{
		// This local shadows the field, so preloading leaves pvpShowTemp untouched; ids with no
		// template are skipped.
		PvpShowTemplateVO pvpShowTemp = PvpShowTemplateVODataCenter.GetTemplateVO(showId, false);

		if (pvpShowTemp != null)
		{
			EffectController.PreloadEffect(this, pvpShowTemp.effectId);
		}
	}

	// 初始化特效资源
	protected override void InitEffect()
	{
		base.InitEffect();

		//预加载技能
		PreloadSkillEffect(heroTemp.pvpShowId1);
		PreloadSkillEffect(heroTemp.pvpShowId2);
		PreloadSkillEffect(heroTemp.pvpShowId3);

		// Attack effect ids may be 0 when an attack slot is not configured.
		EffectController.PreloadEffect(this, attackEffect1);
		EffectController.PreloadEffect(this, attackEffect2);
		EffectController.PreloadEffect(this, attackEffect3);
	}

	protected override void Update()
	{
		if (canUpdate)
		{
			// The timer advances before the state update, so each state check sees this frame's
			// time.
			UpdateTimer();
			UpdateState();
		}
	}

	// 刷新计时器
	protected override void UpdateTimer()
	{
		stateTimer += Time.deltaTime * myTimeScale;
	}

	// 胜利失败
	public override void WinLose(bool isWin)
	{
		if (isWin)
		{
			ChangeState(ActorStatus.Win);
		}
		else
		{
			// A losing actor that is already dead goes straight to Lose; otherwise it plays the
			// death first.
			if (curState == ActorStatus.Die)
			{
				ChangeState(ActorStatus.Lose);
			}
			else
			{
				ChangeState(ActorStatus.Die);
			}
		}
	}

	// 进入胜利状态
	protected override void EnterWin()
	{
		killNum++;
		LevelManagerPVP.pvpPanel.SetHeroKillCombo(isCampHero, killNum);

		//播放动作
		actorAnim.PlayAni(AniType.ZhanDouDaiJi01, 1f);
	}

	// 是否失败
	public bool InLoseState()
	{
		return curState == ActorStatus.Lose;
	}

	// 进入失败状态
	protected override void EnterLose()
	{
		// Stays false until UpdateLose finishes the one-second wait.
		isActionEnd = false;

		LevelManagerPVP.pvpPanel.SetHeroKillCombo(isCampHero, 0);

		// 播特效
		EffectData loseEffect = EffectController.PlayEffect(36, this, EffectPlayType.RELEASE);

		// 更换特效的GameObject的Layer
		if (loseEffect != null)
		{
			// The effect is put on the same layer as its side's actor.
			if (isCampHero)
			{
				loseEffect.gameObject.layer = LayerMask.NameToLayer("Hero");
			}
			else
			{
				loseEffect.gameObject.layer = LayerMask.NameToLayer("Enemy");
			}
		}

		stateDuration = 1f;
	}

	// 刷新失败状态
	protected override void UpdateLose()
	{
		if (stateTimer > stateDuration)
		{
			// The switch to LoseIdle makes this branch run only once before the next battle is
			// requested.
			isActionEnd = true;

			ChangeState(ActorStatus.LoseIdle);

			LevelManagerPVP.instance.NextBattle(isCampHero);
		}
	}

	// 进入失败状态等待
	protected override void EnterLoseIdle()
	{

	}

	#region 状态: 等待状态

	// 进入等待状态
	protected override void EnterIdle()
	{
		actorAnim.PlayAni(AniType.ZhanDouDaiJi01, 1f);
	}

	// 刷新等待状态
	protected override void UpdateIdle()
	{
		// Waits until the battle has begun and the model has loaded, then runs to the start
		// position.
		if (LevelManagerPVP.instance.IsInBattle() && IsResourceLoaded())
		{
			ChangeState(ActorStatus.Move);
			LevelManagerPVP.instance.ShowMyBuff(this);
		}
	}

	#endregion

	#region 状态: 移动状态

	// 进入移动状态
	protected override void EnterMove()
	{
		actorAnim.PlayAni(AniType.PaoBu01, 1f);
	}

	// 刷新移动状态
	protected override void UpdateMove()
	{
		// && short-circuits, so MoveTo runs only on frames where LookTo reports the actor is
		// facing the target.
		if (LookTo(thisFightPos) && MoveTo(thisFightPos))
		{
			ChangeState(ActorStatus.AttackIdle);
			isActionEnd = true;

			LevelManagerPVP.instance.StartGame();
		}
	}

	#endregion

	#region 状态: 被击

	// 进入被击状态
	protected override void EnterBeHurt()
	{
		isActionEnd = false;
		// The state lasts as long as the clip at ANIM_HURT_SPEED.
		stateDuration = actorAnim.PlayAni(AniType.BeiJi01, ANIM_HURT_SPEED);
	}

	// 刷新被击状态
	protected override void UpdateBeHurt()
	{
		if (stateTimer >= stateDuration)
		{
			ChangeState(ActorStatus.AttackIdle);
			isActionEnd = true;

			// Hands control back to the level manager once the hurt clip ends.
			LevelManagerPVP.instance.NextRound();
		}
	}

	#endregion

	#region 状态: 攻击等待

	// 进入攻击等待状态
	protected override void EnterAttackIdle()
	{
		actorAnim.PlayAni(AniType.ZhanDouDaiJi01, 1f);
	}

	#endregion

	#region 状态：死亡状态

	// 进入死亡状态
	protected override void EnterDie()
	{
		isActionEnd = false;
		stateDuration = actorAnim.PlayAni(AniType.SiWang01, ANIM_DIE_SPEED);
	}

	// 刷新死亡状态
	protected override void UpdateDie()
	{
		if (stateTimer >= stateDuration)
		{
			// isReborn is set by AddBuff for one buff type; the flag is consumed here, and
			// UpdateReborn later calls NextRound instead.
			if (isReborn)
			{
				isReborn = false;
				ChangeState(ActorStatus.Reborn);
			}
			else
			{
				isActionEnd = true;
				
				LevelManagerPVP.instance.NextRound();
			}
		}
	}

	#endregion

	#region 状态：重生状态

	// 进入重生状态
	protected override void EnterReborn()
	{
		EffectController.PlayEffect(6, this, EffectPlayType.RELEASE);

		// The revive lasts a fixed one second before the actor returns to AttackIdle.
		stateDuration = 1f;
	}

	// 刷新重生状态
	protected override void UpdateReborn()
	{
		if (stateTimer >= stateDuration)
		{
			ChangeState(ActorStatus.AttackIdle);
			isActionEnd = true;

			LevelManagerPVP.instance.NextRound();
		}
	}

	#endregion

	#region 状态: 普通攻击状态

	// 进入普通攻击状态
	protected override void EnterAttack()
	{
		isActionEnd = false;

		// 选择攻击动作
		if (attackIndex == 0)
		{
			skillAnimType = AniType.GongJi01_PVP;
			skillShowId = heroTemp.attackSkillPVP1;
			
			if (heroTemp.attackSkillPVP2 > 0)
			{
				attackIndex = 1;
			}
		}
		else if (attackIndex == 1)
		{
			skillAnimType = AniType.GongJi02_PVP;
			skillShowId = heroTemp.attackSkillPVP2;

			if (heroTemp.attackSkillPVP3 > 0)
			{
				attackIndex = 2;
			}
			else
			{
				attackIndex = 0;
			}
		}
		else
		{
			skillAnimType = AniType.GongJi03_PVP;
			skillShowId = heroTemp.attackSkillPVP3;

			attackIndex = 0;
		}

		// 播放动作
		stateDuration = actorAnim.PlayAni(skillAnimType, ANIM_ATTACK_SPEED);

		// 读取PVP配置
		pvpShowTemp = PvpShowTemplateVODataCenter.GetTemplateVO(skillShowId, true);

		// 烟雾效果
		if (pvpShowTemp != null)
		{
			// Frame times are scaled to the sped-up clip.
			showSmoke1Time = StaticDataCenter.GetFrameTime(pvpShowTemp.smokeFrame1) / ANIM_ATTACK_SPEED;
			showSmoke2Time = StaticDataCenter.GetFrameTime(pvpShowTemp.smokeFrame2) / ANIM_ATTACK_SPEED;
		}
		else
		{
			showSmoke1Time = showSmoke2Time = 0;
		}

		// 关键帧
		if (pvpShowTemp != null)
		{
			// Here keyFrame must hold one integer, unlike the comma list used by skills.
			attackKeyframeTime = StaticDataCenter.GetFrameTime(int.Parse(pvpShowTemp.keyFrame)) / ANIM_ATTACK_SPEED;
		}
		else
		{
			// With no template, the hit lands halfway through the clip.
			attackKeyframeTime = stateDuration * 0.5f;
		}

		// The clamp lets the hit fire before the state can end.
		if (attackKeyframeTime > stateDuration)
		{
			attackKeyframeTime = stateDuration;
		}

		if (pvpShowTemp != null)
		{
			attackEffects = pvpShowTemp.effectId;
		}
		else
		{
			attackEffects = 0;
		}

		if (attackEffects > 0)
		{
			EffectController.PlayEffect(attackEffects, this, EffectPlayType.RELEASE);
		}

		// Cleared so UpdateAttack fires the hit once.
		attackCasted = false;
	}

	// 刷新普通攻击状态
	protected override void UpdateAttack()
	{
		// 刷新烟雾效果
		UpdateSmokeEffect();

		// 如果动作到攻击关键帧就
		if (!attackCasted && stateTimer >= attackKeyframeTime)
		{
			// Normal attacks are single hits, so every hit counts as the last.
			isLastHit = true;

			LevelManagerPVP.instance.CheckAddBuff();
			attackCasted = true;
			// 播放声音音效
			AudioMgr.PlaySound(heroTemp.gongji);

			// 发射特效
			if (attackEffects > 0)
			{
				// When a bullet spawns, the damage waits for a later ShowAttackDamage call, which
				// clears attackBullet.
				attackBullet = EffectController.PlayEffect(attackEffects, this, EffectPlayType.FLIGHT);

				if (attackBullet != null)
				{
					attackBullet.ShootBulletPVP(this, enemyActorAI);
				}
				else
				{
					EffectController.PlayEffectPlace(attackEffects, enemyActorAI.transform.position, Quaternion.identity);
				}
			}

			// 中途动作切换到待机, 适用于1段攻击动作
			if (attackBullet == null)
			{
				ShowAttackDamage(attackEffects);
			}
		}
		// 动作时间完成就变回等待状态
		else if (stateTimer >= stateDuration)
		{
			ChangeState(ActorStatus.AttackIdle);

			// While a bullet is still in flight, ending the action is left to ShowAttackDamage.
			if (attackBullet == null)
			{
				isActionEnd = true;

				LevelManagerPVP.instance.NextRound();
			}
		}
	}

	// 刷新普通攻击伤害
	public void ShowAttackDamage(int effectId)
	{
		if (attackBullet != null)
		{
			// A pending bullet marks the end of the action and is forgotten.
			isActionEnd = true;
			attackBullet = null;
		}

		// Self damage or cure is shown only when nonzero; the enemy below is always hit, and with
		// zero values only hp clamping takes effect.
		if (roundMyDamage != 0 || roundMyCure != 0)	
		{
			PlayHurt(0, roundMyDamage, roundMyCure, effectId, isLastHit);
		}

		RefreshHeroInfo();

		enemyActorAI.PlayHurt(roundType, roundEnemyDamage, roundEnemyCure, effectId, isLastHit);
		enemyActorAI.RefreshHeroInfo();

		LevelManagerPVP.instance.NextRound();
	}

	// 刷新烟雾效果
	public void UpdateSmokeEffect()
	{
		// Each smoke fires once; zeroing its time marks it done. The times are nonzero only when
		// pvpShowTemp was loaded.
		if (showSmoke1Time > 0f && stateTimer >= showSmoke1Time)
		{
			showSmoke1Time = 0f;
			EffectController.PlayEffect(pvpShowTemp.smokeEffectId1, this, EffectPlayType.RELEASE);
		}

		if (showSmoke2Time > 0f && stateTimer >= showSmoke2Time)
		{
			showSmoke2Time = 0f;
			EffectController.PlayEffect(pvpShowTemp.smokeEffectId2, this, EffectPlayType.RELEASE);
		}
	}

	// 退出普通攻击状态
	protected override void QuitAttack()
	{
		
	}

	#endregion

	#region 状态: 连招攻击状态（十字缠绕、烈火灼心）

	// 进入连招攻击状态
	protected override void EnterCastSkill()
	{
		isActionEnd = false;

		// 选择攻击动作
		skillIndex++;

		// The index is raised before the choice, so the third and any later cast in a round all
		// use the third skill.
		if (skillIndex == 1)
		{
			skillAnimType = AniType.JiNeng01_PVP;
			skillShowId = heroTemp.pvpShowId1;
		}
		else if (skillIndex == 2)
		{
			skillAnimType = AniType.JiNeng02_PVP;
			skillShowId = heroTemp.pvpShowId2;
		}
		else
		{
			skillAnimType = AniType.JiNeng03_PVP;
			skillShowId = heroTemp.pvpShowId3;
		}

		// 技能播放事件
		stateDuration = actorAnim.PlayAni(skillAnimType, 1f);
		// The queue is cleared before refilling, so hits from an earlier cast cannot leak into
		// this one.
		skillKeyTime.Clear();
		
		// 读取pvp配置
		pvpShowTemp = PvpShowTemplateVODataCenter.GetTemplateVO(skillShowId, true);

		// 施法特效
		if (pvpShowTemp != null)
		{
			attackEffects = pvpShowTemp.effectId;

			skillEffectTime = StaticDataCenter.GetFrameTime(pvpShowTemp.blackFrame);
			skillEffectStartTime = StaticDataCenter.GetFrameTime(pvpShowTemp.zhuangbilityFrame);
			skillShakeTime = StaticDataCenter.GetFrameTime(pvpShowTemp.shockFrame);

			AudioMgr.PlaySound(pvpShowTemp.soundID);

			showSmoke1Time = StaticDataCenter.GetFrameTime(pvpShowTemp.smokeFrame1);
			showSmoke2Time = StaticDataCenter.GetFrameTime(pvpShowTemp.smokeFrame2);

			// "10,20,30" gives three hits; "10," gives skillKeyNum 2 but only one queued hit.
			string[] skillTime = pvpShowTemp.keyFrame.Split(',');

			skillKeyNum = skillTime.Length;

			for (int i = 0; i < skillKeyNum; i++)
			{
				if (skillTime[i] != string.Empty)
				{
					float time = StaticDataCenter.GetFrameTime(int.Parse(skillTime[i]));
					skillKeyTime.Add(time);
				}
			}
			
			EffectController.PlayEffect(attackEffects, this, EffectPlayType.RELEASE);
		}
		else
		{
			showSmoke1Time = showSmoke2Time = 0;
			attackEffects = 0;
			skillEffectTime = 0;
			skillEffectStartTime = 0;
			skillShakeTime = 0;
			// Without a template there is one hit at the clip's midpoint.
			skillKeyTime.Add(stateDuration * 0.5f);
		}

		skillEffectPlaying = EFFECT_PLAYING_PREACTION;
	}

	// 刷新连招攻击状态
	protected override void UpdateCastSkill()
	{
		// 刷新烟雾效果
		UpdateSmokeEffect();

		// 刷新圣域时间
		if (skillEffectPlaying == EFFECT_PLAYING_PREACTION && stateTimer >= skillEffectStartTime)
		{
			// The blocks below are checked in order, so several stages can advance in the same
			// frame once their times have passed.
			EffectController.PlayEffectRelease(50003, transform.position);
			LevelManagerPVP.instance.CastSkillScreenEffects(this, true);
			skillEffectPlaying = EFFECT_PLAYING_BLACK;
		}

		// 播放圣域时间结束
		if (skillEffectPlaying == EFFECT_PLAYING_BLACK && stateTimer > skillEffectTime + skillEffectStartTime)
		{
			LevelManagerPVP.instance.CastSkillScreenEffects(this, false);
			// 发射子弹
			EffectController.PlayEffect(attackEffects, this, EffectPlayType.FLIGHT);
			skillEffectPlaying = EFFECT_PLAYING_ATTACK;
		}

		// 技能播放完成
		if (skillEffectPlaying == EFFECT_PLAYING_ATTACK)
		{
			// 动作中的震动
			if (skillShakeTime > 0f && stateTimer >= skillShakeTime && pvpShowTemp != null)
			{
				skillShakeTime = 0f;
				CameraMoveEffect.ShakeCamera(pvpShowTemp);
			}

			// Only the front time is checked, so at most one hit lands per frame.
			if (skillKeyTime.Count > 0)
			{
				if (stateTimer > skillKeyTime[0])
				{
					isLastHit = skillKeyTime.Count == 1;

					if (skillKeyNum == 1)
					{
						EffectController.PlayEffectPlace(attackEffects, enemyActorAI.transform.position, Quaternion.identity);
					}

					// Each hit takes the remaining total divided by the remaining hits, and the
					// last hit takes what is left: -100 over 3 hits gives -33, then -67/2 = -33,
					// then -34.
					long enemeyDamage = roundEnemyDamage / skillKeyTime.Count;
					roundEnemyDamage -= enemeyDamage;
					skillTotalDamage += enemeyDamage;
					long enemyCure = roundEnemyCure / skillKeyTime.Count;
					roundEnemyCure -= enemyCure;
					enemyActorAI.PlayHurt(roundType, enemeyDamage, enemyCure, attackEffects, isLastHit);
					enemyActorAI.RefreshHeroInfo();

					// Self effects are split the same way, but only when present.
					if (roundMyDamage != 0 || roundMyCure != 0)
					{
						long myDamage = roundMyDamage / skillKeyTime.Count;
						roundMyDamage -= myDamage;
						long myCure = roundMyCure / skillKeyTime.Count;
						roundMyCure -= myCure;

						PlayHurt(0, myDamage, myCure, attackEffects, isLastHit);
						RefreshHeroInfo();
					}

					if (pvpShowTemp != null)
					{
						if (pvpShowTemp.hitSoundID != 0)
						{
							AudioMgr.PlaySound(pvpShowTemp.hitSoundID);
						}
					}

					skillComboNum++;
					LevelManagerPVP.pvpPanel.SetHeroSkillCombo(skillComboNum);
					skillKeyTime.RemoveAt(0);
				}
			}
			else
			{
				// An empty queue means every hit has landed; the total is shown negated on the
				// last skill round.
				LevelManagerPVP.instance.CheckAddBuff();
				skillEffectPlaying = EFFECT_PLAYING_OVER;

				if (LevelManagerPVP.instance.IsLastSkillRound())
				{
					LevelManagerPVP.pvpPanel.ShowSkillDamage(-skillTotalDamage);
				}
			}
		}

		// 技能播放完毕
		if (skillEffectPlaying == EFFECT_PLAYING_OVER && stateTimer >= stateDuration)
		{
			ChangeState(ActorStatus.AttackIdle);

			isActionEnd = true;
			LevelManagerPVP.instance.NextRound();
		}
	}

	// 退出技能状态
	protected override void QuitCastSkill()
	{
		// Turns the screen effect off even when the state is left during the black phase.
		LevelManagerPVP.instance.CastSkillScreenEffects(this, false);
	}

	#endregion

	// 停止自己的动作
	public void StopMyAction()
	{
		// Only the animation freezes; stateTimer keeps running, so state timing is unaffected.
		actorAnim.ChangeCurAniSpeed(0);
	}

	// 继续自己的动作
	public void ContinueMyActoin()
	{
		actorAnim.ChangeCurAniSpeed(1);
	}

	// 刷新英雄信息 
	public void RefreshHeroInfo()
	{
		LevelManagerPVP.pvpPanel.SetHeroInfo(isCampHero, curHp, maxHp, curMp, heroTemp.pvpAnger);
	}

	// 结束回合
	public void StopRound()
	{
		// The panel combo is cleared only when a combo was shown.
		if (skillComboNum != 0)
		{
			LevelManagerPVP.pvpPanel.SetHeroSkillCombo(0);
		}

		skillIndex = 0;
		skillTotalDamage = 0;
		skillComboNum = 0;
		isMyRound = false;
		isLastHit = false;
	}

    // 初始化回合
	public void InitRound(PVPRoundInfo roundInfo)
	{
		// A new round number, or the first round, resets the per-round counters.
		if (roundNumber != roundInfo.round || roundNumber == -1)
		{
			roundNumber = roundInfo.round;
			StopRound();
		}

		isMyRound = true;
		// Here the myCurehp field is taken as this actor's current hp, and the enemy's hp and mp
		// are set the same way.
		curHp = roundInfo.myCurehp;
		maxHp = roundInfo.mymaxhp;
		curMp = roundInfo.mymp;

		RefreshHeroInfo();

		enemyActorAI.curHp = roundInfo.enemyCurehp;
		enemyActorAI.maxHp = roundInfo.enemymaxhp;
		enemyActorAI.curMp = roundInfo.enemymp;

		enemyActorAI.RefreshHeroInfo();
	}

    // 播放回合
	public bool PlayRound(PVPRoundInfo roundInfo)
	{
		if (roundNumber != roundInfo.round || roundNumber == -1)
		{
			roundNumber = roundInfo.round;
			StopRound();
		}

		isMyRound = true;
		// Unlike InitRound, curHp is not set here; it changes only through PlayHurt.
		roundType = roundInfo.attackType;
		maxHp = roundInfo.mymaxhp;
		curMp = roundInfo.mymp;

		enemyActorAI.curMp = roundInfo.enemymp;

		// 触发技能受伤
        if ((roundType & (int)AttackTypePVP.SkillGushang) != 0)
        {
			// A SkillGushang round applies its results at once, with no animation, and moves
			// straight to the next round.
			if (roundInfo.myDamagehp != 0 || roundInfo.myCurehp != 0)
			{
				PlayHurt(0, roundInfo.myDamagehp, roundInfo.myCurehp, 0);
			}

			RefreshHeroInfo();

			if (roundInfo.enemyDamagehp != 0 || roundInfo.enemyCurehp != 0)
			{
				enemyActorAI.PlayHurt(roundType, roundInfo.enemyDamagehp, roundInfo.enemyCurehp, 0);
			}

			enemyActorAI.RefreshHeroInfo();
			LevelManagerPVP.instance.CheckAddBuff();
			LevelManagerPVP.instance.NextRound();
        }
        else
        {
			// Kept for the attack or skill state to apply at its keyframes.
			roundMyDamage = roundInfo.myDamagehp;
			roundMyCure = roundInfo.myCurehp;

			roundEnemyDamage = roundInfo.enemyDamagehp;
			roundEnemyCure = roundInfo.enemyCurehp;

			if ((roundType & (int)AttackTypePVP.Skill) != 0)
			{
				ChangeState(ActorStatus.CastSkill);
				RefreshHeroInfo();
			}
			else
			{
				ChangeState(ActorStatus.Attack);
				// Returns true only when a normal attack starts; skill and immediate rounds return
				// false.
				return true;
			}
        }

		return false;
	}

    // 播放受伤
	public void PlayHurt(int type, long damage, long cure, int effectId, bool lastHit = true)
	{
		// Damage and cure are summed into hp, then clamped to 0..maxHp: 500 with -120 and +30
		// gives 410.
		curHp += damage + cure;

		if (curHp < 0)
		{
			curHp = 0;
		}
		else if (curHp > maxHp)
		{
			curHp = maxHp;
		}

		// 觉醒技能
		if ((type & (int)AttackTypePVP.SkillJuexing) != 0)
		{
			BattleTipsMgr.instance.ShowDodge(transDamage.position + damageTipOffset);
		}

		// 不管觉醒或技能结算治疗
		if (cure != 0)
		{
			BattleTipsMgr.instance.ShowCure(transDamage.position + damageTipOffset, cure);
			PlayHealEffect(effectId);
		}

		// 伤害不为0
		if (damage != 0)
		{
			// 暴击
			if ((type & (int)AttackTypePVP.Crit) != 0)
			{
				BattleTipsMgr.instance.ShowCrit(transDamage.position + damageTipOffset, damage);
			}
			// 格挡
			else if ((type & (int)AttackTypePVP.Parry) != 0)
			{
				BattleTipsMgr.instance.ShowParry(transDamage.position + damageTipOffset, damage);
			}
			// 技能伤害
			else if ((type & (int)AttackTypePVP.Skill) != 0 || (type & (int)AttackTypePVP.SkillGushang) != 0)
			{
				BattleTipsMgr.instance.ShowDamageSkill(transDamage.position + damageTipOffset, damage);
			}
			// 伤害
			else
			{
				BattleTipsMgr.instance.ShowDamage(transDamage.position + damageTipOffset, damage);
			}

			// Death needs the last hit, so earlier hits of a multi-hit skill that reach 0 hp do
			// not kill. The actor whose round it is never switches to BeHurt.
			if (lastHit && curHp == 0)
			{
				ChangeState(ActorStatus.Die);
			}
			else if (!isMyRound)
			{
				ChangeState(ActorStatus.BeHurt);
			}

			PlayHitEffect(effectId);
		}
	}

    // 清空对战员
	public override void Clear()
	{
		base.Clear();
		// Buff effects are released and the opponent reference is dropped.
		ReleaseDictBuff();

		enemyActorAI = null;
	}

    // 添加buff
	public void AddBuff(int buffId)
	{
		// The dictionary is created on first use, and a buff already present is ignored.
		if (dictBuff == null)
		{
			dictBuff = new Dictionary<int, EffectData>();
		}

		if (dictBuff.ContainsKey(buffId))
		{
			return;
		}

		PvPBUFFTemplateVO template = PvPBUFFTemplateVODataCenter.GetTemplateVO(buffId, true);

		// A buff with no showId does nothing, not even set the revive flag.
		if (template != null && template.showId != 0)
		{
			if (template.type == 50)
			{
				isReborn = true;
			}

			EffectData buffEffect = EffectController.PlayEffect(template.showId, this, EffectPlayType.RELEASE);

			// If the effect fails to spawn, the buff is not recorded, so the same id can be added
			// again later.
			if (buffEffect != null)
			{
				dictBuff.Add(buffId, buffEffect);

				buffEffect.transform.localPosition = new Vector3(0, 0, buffLayer);
			}

			buffLayer++;
		}
	}

    // 移除buff
	public void RemoveBuff(int buffId)
	{
		// Removing before any buff was added is logged and ignored.
		if (dictBuff == null)
		{
			Debug.LogError("dictBuff is null in RemoveBuff.");
			return;
		}

		if (dictBuff.ContainsKey(buffId))
		{
			dictBuff[buffId].Release();
			dictBuff.Remove(buffId);
		}
	}

    // 释放全部buff
	public void ReleaseDictBuff()
	{
		// Every effect is released and the dictionary is set to null, so AddBuff builds a new one.
		if (dictBuff != null)
		{
			foreach(var item in dictBuff)
			{
				item.Value.Release();
			}

			dictBuff.Clear();
			dictBuff = null;
		}
	}
}
