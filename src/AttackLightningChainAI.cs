/*
 * Chain-lightning effect that jumps from target to target. InitAI sets up the base state, then
 * InitLightningChain damages the current target and starts a duration timer. When the timer runs
 * out in Move, AttackNextTarget spawns a new flight effect toward the nearest remaining candidate.
 * It passes that effect the shared canDamageList and an incremented count, so each link spawns at
 * most one next link. Follow keeps the beam stretched to the target's hurt point every frame.
 */
using UnityEngine;
using System.Collections.Generic;

// lighting chain  非跟随
// arc ball  follow
public class AttackLightningChainAI : AttackAIBase
{
    ActorAIBase targetActor = null;
    Transform targetTrans = null;
    bool jumpToNext = false;
    
    public override bool InitAI (ActorAIBase attackFrom, EffectData effect, ActorAIBase attackTo, SkillEffectAI seAI)
    {
        if(seAI == null || attackTo == null)
        {
            Release();
            return false;
        }
        return base.InitAI(attackFrom,effect,attackTo,seAI);
    }

    //add this function to fix Attack from create  and attack from distory
    public void InitLightningChain(int count = 0, List<ActorAIBase> list = null)
    {
        //new list
        if(list == null)
        {
            // The first link builds a fresh candidate list, while later links reuse the same list
            // object, so targets removed by one link stay removed for the rest of the chain.
            GetTargetList(actorTo);
        }
        else
        {
            canDamageList = list;
        }

        //duplicate data
        transform.localPosition = Vector3.zero;
        transform.localRotation = Quaternion.identity;

        effectCount = count;
        // Allows exactly one jump per link; Move clears it when the jump happens.
        jumpToNext = true;

        Follow(true);
        stateTime = StaticDataCenter.GetTime(skillEffectAI.skillEffectTempVO.duration);

        //attack
        if(actorTo.IsAvaliable())
        {
            skillEffectAI.CalculateSkillDamage(actorTo);
        }
    }
    
    public override bool Move ()
    {
        stateTime -= Time.deltaTime;
        Follow();

        //wait time
        if(stateTime <= 0 && jumpToNext)
        {
            jumpToNext = false;
            AttackNextTarget();
        }

        //release event
        if(effectData != null && effectData.gameObject.activeInHierarchy == false)
        {
            return false;
        }
        return true;
    }
    
    public void Follow(bool init=false)
    {
        //track target
        if(actorTo != null)
        {
            posTo = actorTo.GetPointHurt().position;
        }
        // Links after the first start the beam at actorFrom's hurt point instead of at
        // transFollow.
        if(effectCount > 0 && actorFrom != null)
        {
            effectData.transform.position = actorFrom.GetPointHurt().position;
        }
        else
        {
            effectData.transform.position = effectData.transFollow.position;
        }
        effectData.transform.LookAt(posTo);
        Vector3 dist = effectData.transFollow.position - posTo;
        effectData.particleSize.Resize((dist.magnitude / 1000), init);
    }
    
    //get info
    public void AttackNextTarget()
    {
        //cumulative count
        if(effectCount >= effectCountMax)
        {
            return;
        }
        ActorAIBase target = GetClosestTarget(actorTo);
        if(target == null)
        {
            return ;
        }
        
        EffectData bulletData = EffectController.PlayEffect(skillEffectAI.effectId, actorTo, EffectPlayType.FLIGHT);
        if(bulletData != null)
        {
            //set param
            AttackLightningChainAI lightning = (AttackLightningChainAI)bulletData.ShootBullet(actorTo, target, skillEffectAI);
            //end
            lightning.InitLightningChain(effectCount + 1, canDamageList);
        }
    }
}
