/*****************************************************************
	文件名: HeroAI.cs
	描述: 冰封王座英雄AI脚本
	日期: 2014-07-11
*****************************************************************/

using System.Collections.Generic;
using Debug = UnityEngine.Debug;
using Time = UnityEngine.Time;
using Vector3 = UnityEngine.Vector3;
using Object = UnityEngine.Object;

public class HeroAI : NpcAI
{
	/// <summary>
	/// Extra radius, in world units, that a non-forced move target may lie beyond the hero's mobile
	/// radius before it is rejected. UpdateGrave also uses it as the grave effect's drift speed in
	/// units per second.
	/// </summary>
	private const int MOVE_RANGE_TOLERANCE = 100;

	/// <summary>
	/// Copied from the server record's traitLv in BuildActorInfo.
	/// </summary>
	public int dataStars;
	public List<HeroSkill> heroSkillList;
	public TowerCtrl towerCtrl;
	public ArtifactDataInfo heroArtifact;

	/// <summary>
	/// Only HideGraveFire releases this effect and sets it back to null.
	/// </summary>
	protected EffectData graveEffect;	//坟墓火焰特效
	protected UnityEngine.GameObject graveTipGo;	//复活倒计时提示GO

	/// <summary>
	/// Seconds left until rebirth. EnterDie sets it from actorInfo.rebornTime divided by 1000.
	/// UpdateRebornTime lowers it by Time.deltaTime each frame through both the Die and Grave
	/// states.
	/// </summary>
	protected float rebornTimer;
	/// <summary>
	/// Offset added to towerPos to place the rebirth countdown tip above the tower.
	/// </summary>
	public static UnityEngine.Vector3 POS_GRAVE_FIRE = new UnityEngine.Vector3(0, 150, 0);

	public override void Release()
	{
		// Also drops the grave effect and countdown tip, so neither outlives the hero.
		base.Release();
		HideGraveFire();
	}

	protected override void BuildActorInfo()
	{
		BuildActorInfoBase();

		HeroAttributeBean heroAtt = null;
		// In a club battle, stats come only from ClubBattleDataCenter keyed by playerKey, and a
		// zero key is an error.
		if (Main.IsInClubPveBattle())
		{
			if (playerKey == 0)
			{
				Debug.LogError("BuildActorInfoFromClub: roleKey=0 in club battle.");
				return;
			}
			ClubHeroHelpInfo info = ClubBattleDataCenter.GetHeroInfo(playerKey);
			if (null == info)
			{
				Debug.LogError("BuildActorInfoFromClub has no ClubHeroHelpInfo for roleKey=" + playerKey);
				return;
			}
			heroAtt = info.heroDetailed;
		}
		else
		{
			// Outside club battles, playerKey 0 reads guide data and the local role's key reads
			// the player's own hero. Any other key reads help info. Missing data logs an error and
			// returns before any stat is set.
			if (playerKey == 0)
			{
				heroAtt = GuideHeroDatas.GetHeroServerData(heroTemp.heroID);
			}
			else if (playerKey == RoleDataCenter.roleInfoData.roleInfoBean.roleKey)
			{
				HeroData heroData = HeroDataCenter.GetHeroDataByHeroId(heroTemp.heroID);
				if (heroData != null)
				{
					heroAtt = heroData.heroServerData;
				}
			}
			else
			{
				HeroHelpInfo helpInfo = HeroDataCenter.GetHeroHelpInfoByHeroId(heroTemp.heroID);
				if (helpInfo != null)
				{
					heroAtt = helpInfo.heroDetailed;
				}
			}

			if (heroAtt == null)
			{
				Debug.LogError("BuildActorInfo has no HeroServerData for playerKey= " + playerKey + " heroID=" + heroTemp.heroID);
				return;
			}
		}
		BuildActorInfo(heroAtt);

		// Looked up by the server record's key; InitArtifact reads it later.
		heroArtifact = ArtifactDataCenter.GetArtifactOnHero(heroAtt.key);
	}

	protected override void InitArtifact()
	{
		// Grade above the artifact template's basic grade, or 0 without an artifact. For example,
		// grade 5 on a template with basicgrade 3 gives 2. It is assigned before the base call
		// runs.
		heroArtifactGrade = heroArtifact == null ? 0 : heroArtifact.artifactBagInfo.artifactGrade - heroArtifact.artifactTempVO.basicgrade;
		base.InitArtifact();
	}

	private void BuildActorInfo(HeroAttributeBean heroServerData)
	{
		dataStars = (int)heroServerData.traitLv;

		heroSkillList = heroServerData.heroSkillList;

		// Every stat is written with the same value to both actorInfo and actorInfoBackUp.
		actorInfoBackUp.maxHp = actorInfo.maxHp = (int)heroServerData.hp;
		actorInfoBackUp.curHp = actorInfo.curHp = (int)heroServerData.hp;
		actorInfoBackUp.attack = actorInfo.attack = heroServerData.attack;
		// Server attackSpeed is turned into a cooldown through StaticDataCenter.GetTime.
		actorInfoBackUp.attackCd = actorInfo.attackCd = StaticDataCenter.GetTime((int)heroServerData.attackSpeed);
		actorInfoBackUp.armor = actorInfo.armor = heroServerData.armor;
		actorInfoBackUp.magicResistance = actorInfo.magicResistance = heroServerData.magicResistance;
		actorInfoBackUp.hit = actorInfo.hit = heroServerData.hit;
		actorInfoBackUp.dodge = actorInfo.dodge = heroServerData.dodge;
		actorInfoBackUp.crit = actorInfo.crit = heroServerData.crit;
		actorInfoBackUp.critDamage = actorInfo.critDamage = heroServerData.critDamage;
		actorInfoBackUp.tenacity = actorInfo.tenacity = heroServerData.tenacity;
		actorInfoBackUp.block = actorInfo.block = heroServerData.block;
		actorInfoBackUp.storm = actorInfo.storm = heroServerData.storm;
		actorInfoBackUp.realDamage = actorInfo.realDamage = heroServerData.realDamage;
		actorInfoBackUp.realAvoid = actorInfo.realAvoid = heroServerData.realAvoid;
		actorInfoBackUp.blockValue = actorInfo.blockValue = heroTemp.blockValue;
		
		// Template scale is in 1/10000 units, and 0 means 10000. For example, 12000 gives
		// modelScale 1.2 and actorHeight 1.2 times heroTemp.high.
		float scale = heroTemp.scale == 0 ? 10000 : heroTemp.scale;
		modelScale = scale / 10000.0f;
		actorHeight = modelScale * heroTemp.high;
	}

	protected override void InitAttMore()
	{
		// Requires a parent transform; the hero may or may not sit under a TowerCtrl.
		towerCtrl = gameObject.transform.parent.GetComponent<TowerCtrl>();
		if (towerCtrl != null)
		{
			towerCtrl.ResourceLoaded();
			towerPos = towerCtrl.transform.position;
			towerCtrl.GetGuardPosition(ref guardPosition);
			// Yaw in degrees from the tower toward the guard point.
			guardAngle = UnityEngine.Quaternion.LookRotation(guardPosition - towerPos).eulerAngles.y;
		}
		else
		{
			// Without a tower, the hero's own position becomes both the guard point and the anchor
			// for move range and the grave countdown.
			guardPosition = towerPos = transform.position;
		}

		// Skill ordering and registration happen only for heroes active in the hierarchy.
		if (gameObject.activeInHierarchy)
		{
			skillAI.CalculateSkillOrder(this);
			LevelManagerBattle.instance.AddHeroSkill(skillAI as SkillAIHero);
		}
	}

	public override bool CanUseSkill(int skillId)
	{
		// Non-positive ids never match. Otherwise the result is true only if heroSkillList holds
		// that id.
		if (skillId <= 0)
		{
			return false;
		}

		foreach (HeroSkill skill in heroSkillList)
		{
			if (skill.skillId == skillId)
			{
				return true;
			}
		}
		return false;
	}

	public override void StartBattle()
	{
		// Melee heroes are sent to their guard point with force set. Force clamps the point into
		// the mobile range without a sound. A failure only logs.
		if (isMelee && !SetAssemblePos(guardPosition, true))
		{
			Debug.LogError("Wave:" + Main.waveID + " Tower:" + towerCtrl.towerID + " guardPosition is illegal: " + guardPosition);
		}

		base.StartBattle();

		// The report stores the tower id, or -1 when there is no tower.
		if (reportHero != null)
		{
			if (towerCtrl != null)
			{
				reportHero.towerIndex = (short)towerCtrl.towerID;
			}
			else
			{
				reportHero.towerIndex = -1;
			}
		}
	}

	#region 死亡和复活相关

	protected void ShowGraveFire()
	{
		// The tracked effect starts at the hero and then drifts toward the tower in UpdateGrave.
		// The second effect is not kept.
		graveEffect = EffectController.PlayEffect(50002, this, EffectPlayType.RELEASE);
		if (graveEffect != null)
		{
			graveEffect.transform.position = transform.position;
		}
		EffectController.PlayEffect(36, this, EffectPlayType.RELEASE);
	}

	public void HideGraveFire()
	{
		// 隐藏倒计时
		if (graveTipGo != null)
		{
			BattleTipsMgr.instance.HideRebornTime(graveTipGo);
			graveTipGo = null;
		}

		//光效
		if (graveEffect != null)
		{
			graveEffect.Release();
			graveEffect = null;
		}
	}

	protected override void EnterReborn()
	{
		// Re-initialises with the same key and id before the base reborn logic.
		Init(playerKey, actorInfo.myId);

		pathFindingList.Clear();
		// The path is reset to a single point, so the reborn hero heads back to its guard spot.
		pathFindingList.Add(guardPosition);

		base.EnterReborn();
	}

	protected override void EnterDie()
	{
		base.EnterDie();
		rebornTimer = actorInfo.rebornTime / 1000;
	}

	protected override void UpdateDie()
	{
		UpdateRebornTime();	//显示倒计时

		// The countdown keeps running during Die. Once Die's duration passes, the hero enters
		// Grave.
		if (stateTimer > stateDuration)
		{
			ChangeState(ActorStatus.Grave);
		}
	}

	private void UpdateRebornTime()
	{
		rebornTimer -= Time.deltaTime;

		// 显示倒计时
		if (BattleTipsMgr.instance != null)
		{
			// The shown number is (int)(rebornTimer + 1), so 2.3 s shows 3 and 0.4 s shows 1. The
			// returned tip object is passed back each frame.
			graveTipGo = BattleTipsMgr.instance.ShowRebornTime(towerPos + POS_GRAVE_FIRE, (int)(rebornTimer + 1), graveTipGo);
		}
	}

	protected override void EnterGrave()
	{
		HideActorObject();
		// Grave lasts whatever is left of the countdown after Die.
		stateDuration = rebornTimer;

		ShowGraveFire();
	}

	protected override void UpdateGrave()
	{
		UpdateRebornTime();	//显示倒计时

		// Rebirth is checked before the effect moves, so the last frame skips the drift.
		if (rebornTimer <= 0)
		{
			ChangeState(ActorStatus.Reborn);
			return;
		}

		// 光效动态侧影
		if (graveEffect != null)
		{
			graveEffect.transform.position = Vector3.MoveTowards(graveEffect.transform.position, towerPos, MOVE_RANGE_TOLERANCE * Time.deltaTime);
		}
	}

	protected override void QuitGrave()
	{
		// The flag is set as the grave ends, and the effects are cleared.
		isReborn = true;
		HideGraveFire();
	}

	#endregion

	//强制英雄移动到指定点
	public bool SetAssemblePos(Vector3 newGuardPos, bool force)
	{
		// Flattened onto the ground plane before the range check.
		newGuardPos.y = 0;
		if (isMelee)
		{
			// CheckPointInMoveRange may pull newGuardPos onto the range circle through ref.
			if (CheckPointInMoveRange(ref newGuardPos, force))
			{
				if (pathFindingList.Count > 0) pathFindingList.Clear();
				// The path is recomputed from the current position. guardPosition changes only
				// when pathfinding succeeds.
				if (PathfindingCenter.CalculatePath(transform.position, newGuardPos, pathFindingList) == EmPathfindingError.emPathfindingError_OK)
				{
					guardPosition = newGuardPos;
					if (!force)
					{
						// Only non-forced, player-issued moves play the move sound.
						AudioMgr.PlaySound(heroTemp.yidong);
					}

					// Switches to Move only when available, outside a skill screen effect and not
					// dizzy. Otherwise the new guard point and path are kept and the state is
					// unchanged.
					if (IsAvaliable() && !isInSkillCastScreenEffect && isDizziness <= 0)
					{
						ChangeState(ActorStatus.Move);
					}
					return true;
				}
				else
				{
					UIPopTipsManager.PopText(StormLocalization.Get("Battle_Error2"));
				}
			}
			else
			{
				UIPopTipsManager.PopText(StormLocalization.Get("Battle_Error3"));
			}
		}
		// Non-melee heroes return false without a tip.
		return false;
	}

	private bool CheckPointInMoveRange(ref Vector3 pos, bool force)
	{
		// Distance is measured on the XZ plane. A point outside the radius is moved onto the
		// circle's edge. With force it is then accepted; without force it is accepted only within
		// radius plus tolerance. For example, with mobile 300 a point 350 away is clamped to 300
		// and accepted (350 ≤ 400), but at 450 it is rejected.
		int mobileRadius = heroTemp.mobile;

		var dirX = pos.x - towerPos.x;
		var dirZ = pos.z - towerPos.z;
		var disSqr = dirX * dirX + dirZ * dirZ;
		if (disSqr > mobileRadius * mobileRadius)
		{
			var dir = pos - towerPos;
			dir = dir.normalized * mobileRadius;
			pos = towerPos + dir;

			if (force)
			{
				return true;
			}

			mobileRadius += MOVE_RANGE_TOLERANCE;
			if (disSqr > mobileRadius * mobileRadius)
			{
				return false;
			}
		}
		return true;
	}

	public void OnMouseClickEvent()
	{
		if (towerCtrl != null)
		{
			// The tower is recorded as the clicked tower and then receives the click.
			InputManager.clickTower = towerCtrl;
			towerCtrl.OnMouseClickEvent();
		}
	}
}
