/*
 * Runs one skill for one battle actor. SetSkillInfo loads the skill and PVE control rows, converts
 * cooldown, mana and animation time, and builds up to three SkillEffectAI objects. Callers then
 * poll UpdateSkill each frame to tick the cooldown and the effects. They cast with
 * StartSkillEffects once CanCast allows, and ask CheckPassiveSkillTrigger when events happen.
 * CDTime is the shared state: StartSkillEffects and StartSkillCD set it to skillCooldown,
 * UpdateSkill counts it down to exactly 0, and both CanCast and passive triggers wait for 0.
 */
using UnityEngine;
using System.Collections.Generic;

public class SkillManager {
	
	public SkillTemplateVO skillTempVO;			//技能策劃模板表
	public SkillPVEControlTemplateVO skillCtrlTempVO;	//技能AI模板表

	/// <summary>
	/// Null when the skill row's effect ID is 0 or less or has no effect record; every method
	/// checks each slot for null.
	/// </summary>
	public SkillEffectAI skillEffectAI1;		//技能效果AI1
	public SkillEffectAI skillEffectAI2;		//技能效果AI2
	public SkillEffectAI skillEffectAI3;		//技能效果AI3

	/// <summary>
	/// Converted by StaticDataCenter.GetMana from the table's consume value; CanCast compares it
	/// with current battle mana.
	/// </summary>
	public int consumeMana;			//消耗能量

	public float animationCD;		//发技能动作的时间
	public float skillCooldown;/// 槽CD读条时间 
	/// <summary>
	/// UpdateSkill clamps it to exactly 0, which is the value CanCast tests for.
	/// </summary>
	public float CDTime;			//读条时间（IsActiveSkill为假时生效，为真时只起格子颜色为红色作用）

	public ActorAIBase myActor;

	public Vector3 effectPostion1;	//特效位置一
	public Vector3 effectPostion2;	//特效位置二
	public Vector3 effectPostion3;	//特效位置三

	/// <summary>
	/// 1 at rest; while cooling it is CDTime / skillCooldown, e.g. 0.9 after 1 of 10 seconds.
	/// </summary>
	public float activeSkillCDPercent;	//正在释放的技能CD进度，红色表示(0,1]，其它颜色表示【0，1]，用于显示技能槽的内容

	public SkillTriggerConditions triggerType;		
	/// <summary>
	/// Counts successful passive triggers since SetSkillInfo. The two HP-threshold conditions fire
	/// only while it is 0, so they fire at most once per setup.
	/// </summary>
	private int triggerCount;		
	/// <summary>
	/// Time.frameCount of the last trigger, used to block a second trigger in the same frame.
	/// </summary>
	private int triggerFrameCount;

	/// <summary>
	/// Fixed at construction and handed to every SkillEffectAI this manager builds.
	/// </summary>
	private SkillType skillType;

   /// <summary>
   /// Fetched from the actor on the first StartSkillEffects and kept; its castCount counts
   /// successful casts.
   /// </summary>
   public WarReportSkill report;

    public SkillManager(SkillType skillT)
    {
        skillType = skillT;
    }

	/// <summary>
	/// Must run before the other methods use the templates. A missing skill or control record logs
	/// an error and returns early, leaving cooldown, mana, trigger and effect fields as they were.
	/// A missing skill record also leaves skillTempVO null, which stops the cooldown tick in
	/// UpdateSkill.
	/// </summary>
	public void SetSkillInfo(int skillId, ActorAIBase actor, int level = 1)
	{
		myActor = actor;

		skillTempVO = SkillTemplateVODataCenter.GetTemplateVO(skillId, true);
		if( skillTempVO == null )
		{
			Debug.LogError("SkillTemplateVO 中沒有skillId=" + skillId + " 的記錄");
			return;
		}
		skillCtrlTempVO = SkillPVEControlTemplateVODataCenter.GetTemplateVO(skillId, true);
		if( skillCtrlTempVO == null )
		{
			Debug.LogError("SkillPVEControlTemplateVO 中沒有skillId=" + skillId + " 的記錄");
			return;
		}

		// Raw table values are converted before they are stored; CDTime 0 with percent 1 marks the
		// skill as ready.
		skillCooldown = StaticDataCenter.GetTime(skillTempVO.cooldown);
		CDTime = 0;
		activeSkillCDPercent = 1;
		consumeMana = StaticDataCenter.GetMana(skillTempVO.consume);
		animationCD = StaticDataCenter.GetTime(skillTempVO.NeedAction);

		triggerType = (SkillTriggerConditions)skillTempVO.triggerCondition;
		triggerCount = 0;

        // Only the first effect that initialises gets canPlayShow true. With effect 1 ID 0 and
        // effect 2 valid, effect 2 gets true and effect 3 false.
        bool canPlayShow = true;
        if (InitSkillEffect(skillTempVO.skillEffectId1, actor, ref skillEffectAI1, canPlayShow))
        {
            canPlayShow = false;
        }
        if (InitSkillEffect(skillTempVO.skillEffectId2, actor, ref skillEffectAI2, canPlayShow))
        {
            canPlayShow = false;
        }
        InitSkillEffect(skillTempVO.skillEffectId3, actor, ref skillEffectAI3, canPlayShow);
	}

	/// <summary>
	/// Needs skillTempVO and skillCtrlTempVO already set, because both are passed to the new
	/// effect. Returns true only when the effect was built. For an ID of 0 or less, or a missing
	/// record (which also logs), effectAI is set to null.
	/// </summary>
	public bool InitSkillEffect(int effectId, ActorAIBase actor, ref SkillEffectAI effectAI, bool canPlayShow)
	{
		if( effectId > 0 )
		{
			SkillEffectTemplateVO skillEffectVo = SkillEffectTemplateVODataCenter.GetTemplateVO(effectId, true);
			if (skillEffectVo != null)
			{
				effectAI = new SkillEffectAI(this.skillType, canPlayShow);
				effectAI.InitSkillEffect(skillEffectVo, actor, skillTempVO, skillCtrlTempVO);
				
				return true;
			}

			Debug.LogError("SkillEffectTemplateVO 中沒有effectId="+effectId+" 的記錄");
		}

		effectAI = null;
		return false;
	}

	/// <summary>
	/// True when any of the three effects reports a summon; empty slots are skipped.
	/// </summary>
	public bool IsSummon()
	{
		if (skillEffectAI1 != null && skillEffectAI1.IsSummon())
		{
			return true;
		}

		if (skillEffectAI2 != null && skillEffectAI2.IsSummon())
		{
			return true;
		}

		if (skillEffectAI3 != null && skillEffectAI3.IsSummon())
		{
			return true;
		}

		return false;
	}

	//技能被动触发
	public bool CheckPassiveSkillTrigger(SkillTriggerConditions curTiggerType, int param, ActorAIBase skillActor)	
	{
		// A skill answers only its own trigger condition.
		if (this.triggerType != curTiggerType)
		{
			return false;
		}

		// Nothing fires while the skill is cooling down, or if it already triggered in this same
		// frame.
		if (this.CDTime > 0 || this.triggerFrameCount == Time.frameCount)
		{
			return false;
		}

		bool canTrigger = false;

		//特殊处理一类被动技能触发逻辑
       if (this.triggerType == SkillTriggerConditions.OnSomeOneHpNotEnough)
       {
           // Fires if at least one friend is within effect 1's castRadius, below max HP and alive;
           // this branch needs skillEffectAI1 to be set.
           List<ActorAIBase> friends = skillActor.GetFriendList();
           foreach (ActorAIBase actor in friends)
             {
                 // Squared distance is compared with squared radius, which avoids a square root:
                 // radius 3 allows distance up to 3, compared as 9.
                 if (Vector3.SqrMagnitude(skillActor.transform.position - actor.transform.position) > (this.skillEffectAI1.skillEffectTempVO.castRadius * this.skillEffectAI1.skillEffectTempVO.castRadius))
                 {
                     continue;
                 }

                 if (actor.actorInfo.maxHp == actor.actorInfo.curHp)
                 {
                     continue;
                 }

				 if (!actor.IsAlive())
				 {
					 continue;
				 }

                 canTrigger = true;
							 break;
             }
       }
       else if (this.triggerType == SkillTriggerConditions.OnHppercent)
         {
            
			// Fires only before the first trigger, when own HP is below maxHp times the percent.
			// For example, a percent of 0.3 on 1000 max HP fires under 300.
			if (this.triggerCount == 0 && skillActor.actorInfo.maxHp * StaticDataCenter.GetPercent(this.skillTempVO.triggerParam) > skillActor.actorInfo.curHp)
             {
                 canTrigger = true;
             }

					
         }
       else if (this.triggerType == SkillTriggerConditions.BeHpPercent)
       {

           // The same one-time threshold, tested on the current attack target, which must exist
           // and be available.
           if (this.triggerCount == 0 && skillActor.attackTarget!=null && skillActor.attackTarget.IsAvaliable() && skillActor.attackTarget.actorInfo.maxHp * StaticDataCenter.GetPercent(this.skillTempVO.triggerParam) > skillActor.attackTarget.actorInfo.curHp)
           {
               canTrigger = true;
           }


       }
       else if (this.triggerType == SkillTriggerConditions.OnCastSkill || this.triggerType == SkillTriggerConditions.BeforeSkill)
		{
			canTrigger = this.skillTempVO.triggerParam == param;
		}
		else if (this.triggerType == SkillTriggerConditions.OnPathPercent)
		{
			// Integer division: triggerParam 2500 gives 25, so params 0, 25, 50, 75 and 100 fire.
			// A triggerParam below 100 gives 0, and the % then throws DivideByZeroException.
			int percent = this.skillTempVO.triggerParam / 100;
			canTrigger = (param % percent) == 0;
		}
		else if (this.triggerType == SkillTriggerConditions.OnDie)
		{
			// OnDie and every other condition pass triggerParam to ActorAIBase.IsProbability as a
			// chance.
			canTrigger = ActorAIBase.IsProbability(this.skillTempVO.triggerParam);
		}
		else
		{
			canTrigger = ActorAIBase.IsProbability(this.skillTempVO.triggerParam);
		}

		if (canTrigger)
		{
			// Recording the count and frame arms the once-only and same-frame checks above.
			this.triggerCount += 1;
			this.triggerFrameCount = Time.frameCount;
		}

		return canTrigger;
	}

	//技能开始
	public bool StartSkillEffects(Vector3 pos)
	{
        // The report is fetched once and reused for later casts.
        if (report == null)
        {
            report = myActor.GetSkillReport(skillTempVO.skillId);
        }

        bool isActive;
        isActive = false;
		// All three effects are activated, even after one has succeeded; any success counts as a
		// cast.
		if (this.skillEffectAI1 != null) 
		{
            if (this.skillEffectAI1.ActiveSkillEffect(pos, report))
            {
                isActive = true;
            }
		}

        if (this.skillEffectAI2 != null)
        {
           if (this.skillEffectAI2.ActiveSkillEffect(pos, report))
           {
               isActive = true;
           }
        }

        if (this.skillEffectAI3 != null)
        {
            if (this.skillEffectAI3.ActiveSkillEffect(pos, report))
            {
                isActive = true;
            }
        }

        // On success the cast is counted and the cooldown restarts. For camp heroes or interactive
        // actors only, the skill's consume value is also taken from battle mana.
        if (isActive)
        {
            report.castCount++;

            this.CDTime = this.skillCooldown;
			if (myActor.isCampHero || myActor.isInteractive)
			{
				LevelManagerBattle.ChangeMana(-skillTempVO.consume);
			}
        }

		return isActive;
	}

	/// <summary>
	/// Starts the cooldown without activating effects or spending mana.
	/// </summary>
	public void StartSkillCD()
	{
		this.CDTime = this.skillCooldown;
	}

	public bool CanCast()
	{
		// The exact 0 test works because UpdateSkill clamps CDTime to 0 and SetSkillInfo starts it
		// there.
		return CDTime == 0 && consumeMana <= LevelManagerBattle.CurrentMana();
	}

	public string SkillTip()
	{
		// Starts null and each present effect adds to it by ref, so with no effects the result is
		// null.
		string descTemp = null;
		if (skillEffectAI1 != null)
			this.skillEffectAI1.SkillEffectTip(ref descTemp);
		if (skillEffectAI2 != null)
			this.skillEffectAI2.SkillEffectTip(ref descTemp);
		if (skillEffectAI3 != null)
			this.skillEffectAI3.SkillEffectTip(ref descTemp);

		return descTemp;
	}

	public int SkillDamage()
	{
		// Sum of GetTotalDamage over the present effects, or 0 when there are none.
		int dam = 0;
		if (skillEffectAI1 != null)
			dam += this.skillEffectAI1.GetTotalDamage();
		if (skillEffectAI2 != null)
			dam += this.skillEffectAI2.GetTotalDamage();
		if (skillEffectAI3 != null)
			dam += this.skillEffectAI3.GetTotalDamage();
		
		return dam;
	}

	public bool UpdateSkill(float cdSpeed)
	{
		// The cooldown ticks only while LevelManagerBattle.CanCastSkill() allows it, and not at
		// all if SetSkillInfo failed to load skillTempVO.
		if (CDTime > 0 && this.skillTempVO != null)
		{
			if (LevelManagerBattle.CanCastSkill())
			{
				// cdSpeed scales the tick: a 10 s cooldown with cdSpeed 2 and a 0.5 s frame loses
				// 1 s, leaving the percent at 0.9.
				CDTime -= Time.deltaTime * cdSpeed;
				// A table cooldown of 0 or less keeps the percent at 1 instead of dividing by
				// skillCooldown.
				if (skillTempVO.cooldown > 0)
				{
					activeSkillCDPercent = CDTime / skillCooldown;
				}
				else
				{
					activeSkillCDPercent = 1;
				}
				// Clamps to exactly 0 so that CanCast's equality test passes.
				if (CDTime <= 0)
				{
					CDTime = 0;
					activeSkillCDPercent = 1;
				}
			}
		}

		// Effects update on every call, whether cooling or not. Each one is updated even after
		// another reports active, and the result is true if any is still active.
		bool active = false;
		if (skillEffectAI1 != null)
        {
            if (skillEffectAI1.UpdateSkillEffect())
                active = true;
        }
		if (skillEffectAI2 != null)
        {
            if (skillEffectAI2.UpdateSkillEffect())
                active = true;
        }
		if (skillEffectAI3 != null)
        {
            if (skillEffectAI3.UpdateSkillEffect())
                active = true;
        }
		return active;
	}
}
