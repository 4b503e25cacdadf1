/*
 * Beam effect kept stretched between its source and its target. Each Move re-aims it and rescales
 * the particles by distance, then lets skillEffectAI advance time and apply damage, releasing when
 * UpdateSkillDamage returns false.
 */
using UnityEngine;

public class AttackFollowAI : AttackAIBase
{	
    //init bullet AI param
    public override bool InitAI (ActorAIBase attackFrom, EffectData effect, ActorAIBase attackTo, SkillEffectAI seAI)
    {
        base.InitAI(attackFrom,effect,attackTo,seAI);
        Follow(true);
        return true;
    }
    
    public override bool Move ()
    {
        Follow();
        skillEffectAI.UpdateSkillEffectTime(0f);
        if(!skillEffectAI.UpdateSkillDamage())
        {
            Release();
        }
        return true;
    }
    
    //update path
    public void Follow(bool init=false)
    {
        //track target
        if(actorTo != null)
        {
            posTo = actorTo.transform.position;
        }

        transform.LookAt(posTo);
        Vector3 dist = effectData.transFollow.position - posTo;
        effectData.particleSize.Resize((dist.magnitude / 1000), init);
    }
}
