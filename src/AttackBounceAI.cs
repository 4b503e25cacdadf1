/*
 * Slingshot projectile that bounces between enemies while homing on the target's hurt point. On
 * arrival, a Normal attack deals damage and releases. A skill instead applies skill damage and
 * counts the hit, then either releases or waits waitDuration in AS_WAIT. StopWait then moves it to
 * the nearest remaining target within castRadius.
 */
using UnityEngine;

//弹跳式（弹弓）
public class AttackBounceAI : AttackAIBase
{	
    ActorAIBase targetActor = null;
    Transform targetTrans = null;
    float waitDuration = 0f;
    
    public override bool InitAI (ActorAIBase attackFrom, EffectData effect, ActorAIBase attackTo, SkillEffectAI seAI)
    {
        if(seAI == null || attackTo == null)
        {
            Release();
            return false;
        }
        
        base.InitAI(attackFrom,effect,attackTo,seAI);
        waitDuration = StaticDataCenter.GetTime(seAI.skillEffectTempVO.duration);
        GetTargetList(actorTo);
        transform.LookAt(posTo);
        return true;
    }
    
    public override bool Move ()
    {
        //track target
        if(actorTo != null)
        {
            posTo = actorTo.GetPointHurt().position;
        }
        //move towards target
        transform.position = Vector3.MoveTowards(gameObject.transform.position,posTo,Time.deltaTime * moveSpeed);
        transform.LookAt(posTo);
        return true;
    }
    public override void StopMove()
    {
        if(skillType == SkillType.Normal)
        {
            actorTo.CalculateAttackDamage(actorFrom,effectData.GetEffectId());
            Release();
        }
        else
        {
            skillEffectAI.CalculateSkillDamage(actorTo);
            effectCount++;
            //finish
            if(effectCount >= effectCountMax && effectCountMax > 0)
            {
                Release();
            }
            else
            {
                SetWait(waitDuration);
            }
        }
    }

    public override void StopWait ()
    {
        actorTo = GetNextTarget(actorTo);
        if(actorTo == null)
            Release();
        else
            SetMoveNext(actorTo);
    }

    //get next target for current
    public ActorAIBase GetNextTarget (ActorAIBase target)
    {
        // If no remaining candidate is in range, the list is rebuilt once from all available
        // actors and searched again, so earlier targets can be hit again.
        ActorAIBase newTarget = GetClosestTarget(target);
        //no target
        if(newTarget == null)
        {
            //change range frequently, cost too much
            GetTargetList(target);
            newTarget = GetClosestTarget(target);
        }
        return newTarget;
    }
}
