/*
 * Homing projectile that flies to its target along a tilted path. Move points the object at posTo
 * and pitches it by up to 60 degrees, scaled by the remaining share of totalDistance, then moves
 * it forward by at most the remaining distance. aspect is 1 for an upward arc. It becomes -1 when
 * the target has moved farther away, after which posTo and totalDistance follow the target every
 * frame.
 */
using UnityEngine;

//追踪式（箭、火球......）
public class AttackArcAI : AttackAIBase
{	
    int aspect = 0;

    public override bool InitAI (ActorAIBase attackFrom, EffectData effect, ActorAIBase attackTo, SkillEffectAI seAI)
    {
        //bullet to nothing
        if(attackTo == null)
        {
            return false;
        }
        base.InitAI(attackFrom,effect,attackTo,seAI);
        //up first
        aspect = 1;

        return true;
    }
    
    public override bool Move ()
    {
        if(aspect > 0)
        {
            //bullet arrived
            if(Vector3.SqrMagnitude(transform.position - posTo) < 100f)
            {
                transform.position = posTo;
                //if not died, change the target pos between up and down
                if(actorTo != null && actorTo.IsAvaliable() && Vector3.SqrMagnitude(transform.position - actorTo.transform.position) > 25f)
                {
                    posTo = actorTo.transform.position;
                    float dist = Vector3.Distance(posFrom,posTo);
                    // A target nearer than the original distance keeps the upward arc; a farther
                    // one switches to a downward pitch and the per-frame tracking branch.
                    aspect = dist < totalDistance ? 1 : -1;
                }
                else
                {
                    return false;
                }
            }
        }
        else
        {
            if(actorTo != null && actorTo.IsAvaliable())
                posTo = actorTo.gameObject.transform.position;
            totalDistance = Vector3.Distance(transform.position,posTo);
        }

        Vector3 vect = posTo - transform.position;
        float gotoDist = Vector3.Magnitude(vect);
        // E.g. 300 units left of a 600-unit total with aspect 1 gives 30 degrees; the ratio is
        // capped at 1, so the pitch never exceeds 60.
        float deg = Mathf.Min(1f, gotoDist / totalDistance) * aspect * 60;

        transform.rotation = Quaternion.LookRotation(vect) * Quaternion.Euler(-deg,0,0);
        transform.Translate(Vector3.forward * Mathf.Min(moveSpeed * Time.deltaTime, gotoDist));
        return true;
    }	
}
