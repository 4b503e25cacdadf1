/*
 * Drives a bullet in a straight line from its shooter toward a target's hurt point, moving a fixed
 * distance per second of frame time. InitAI rejects a missing target. For penetrating shots it
 * then fixes an end point a set distance along the flattened aim line and gathers candidate
 * targets. Other shots keep chasing the target's current hurt point in Move. Penetrating shots
 * look for a new victim every frame, and StopMove applies the final hit before releasing the
 * bullet.
 */
using UnityEngine;
using System.Collections.Generic;

//模拟远程直线攻击AI,子弹只攻击从主角身上发出瞬间的目标
//子弹飞向的终点为主角瞬间目标的Effect_Point_02 (受击点XZ轴面中心 - Y轴的定位点是在脚底板)
public class AttackLineAI : AttackAIBase
{
	// 初始化
	public override bool InitAI( ActorAIBase attackFrom, EffectData effect, ActorAIBase attackTo, SkillEffectAI seAI )
	{
		// Returning false before base setup lets the shooting EffectData stop and recycle the
		// effect instead of firing.
		if( attackTo == null )
			return false;
		
		base.InitAI( attackFrom, effect, attackTo, seAI );
        if (specialEffect == SkillSpecialEffect.Penetrate)
        {
            // A nonzero castAngle from the skill effect template sets the travel distance;
            // otherwise the shooter's attack range is truncated to an int.
            if (seAI != null && seAI.skillEffectTempVO.castAngle != 0)
            {
                totalDistance = seAI.skillEffectTempVO.castAngle;
            }
            else
            {
                totalDistance = (int)actorFrom.actorInfo.range;
            }
            // Aim is flattened to the XZ plane and stretched to totalDistance: from posFrom
            // (0,0,0) to a hurt point (3,5,4) with distance 10, the direction (0.6,0,0.8) gives
            // posTo (6,0,8).
            posTo = actorTo.GetPointHurt().position - posFrom;
            posTo.y = 0;
            posTo = posTo.normalized * totalDistance + posFrom;
            GetTargetList(null);
        }

        transform.LookAt(posTo);
		
		return true;
	}
	
	// 追踪攻击目标
	public override bool Move()
	{
        // Non-penetrating bullets re-aim at the target's hurt point every frame; penetrating ones
        // keep the fixed end point from InitAI.
        if (specialEffect != SkillSpecialEffect.Penetrate && actorTo != null)
        {
            posTo = actorTo.GetPointHurt().position;
        }
        transform.position = Vector3.MoveTowards(gameObject.transform.position, posTo, Time.deltaTime * moveSpeed);
		
		transform.LookAt( posTo );
        if (specialEffect == SkillSpecialEffect.Penetrate)
        {
            CheckAttackTarget();
        }
		return true;
		
	}
	
	// 命中目标
	public override void StopMove()
	{
		// A skillType of 0 deals plain attack damage by effect id; MultiShot skill damage lands
		// only when the target still exists and is available.
		if((int)skillType == 0){
            actorTo.CalculateAttackDamage(actorFrom, effectData.GetEffectId());	
		}else if(specialEffect == SkillSpecialEffect.MultiShot && actorTo != null && actorTo.IsAvaliable()){
			//只其它主角技能MultiShot飞行的子弹AI,采用需本飞行类，其它的攻击子弹可无视飞行中死亡或消失的这种情况。
			skillEffectAI.CalculateSkillDamage(actorTo);
		}
        Release();
	}

    //技能子弹寻找可攻击目标
    public void CheckAttackTarget()
    {
        // Stops hitting once effectCount reaches effectCountMax; a max of 0 or less leaves the
        // count unlimited.
        if (effectCount >= effectCountMax && effectCountMax > 0)
        {
            return;
        }
        // At most one target is hit per call, and the return right after Remove keeps the loop
        // from stepping on over the list it just changed.
        foreach (ActorAIBase aa in canDamageList)
        {
            if (aa.IsAvaliable() && CheckInRange(aa))
            {
                skillEffectAI.CalculateSkillDamage(aa);
                canDamageList.Remove(aa);
                effectCount++;
                return;
            }
        }
    }
}
