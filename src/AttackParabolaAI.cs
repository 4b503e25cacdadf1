/*
 * Flies a bullet toward posTo along an arc by pitching its heading upward while it is far away and
 * translating it forward each frame. Initialisation only rejects a missing target and otherwise
 * defers to the base class.
 */
using UnityEngine;

//模拟远程抛物线攻击AI,子弹飞向的终点是主角的Effect_Point_02 (受击点XZ轴面中心 - Y轴的定位点是在脚底板)
public class AttackParabolaAI : AttackAIBase {
	
	
	// 初始化
	public override bool InitAI(ActorAIBase attackFrom, EffectData effect, ActorAIBase attackTo, SkillEffectAI seAI){
		if(attackTo == null)
			return false;
		
		base.InitAI(attackFrom, effect, attackTo, seAI);
		
		return true;
	}
	
	// 追踪攻击目标
	public override bool Move(){

        Vector3 dir = posTo - transform.position;
        float nextDis = moveSpeed * Time.deltaTime;
        float angle = 0f;
        // When this frame's step would overshoot, the bullet snaps onto posTo instead of passing
        // it.
        if (nextDis > Vector3.Magnitude(dir))
        {
            transform.position = posTo;
            transform.rotation = Quaternion.LookRotation(dir);
        }
        else
        {
            // Upward pitch scales with the step against the total distance, capped at 60 degrees:
            // a step of 5 over a totalDistance of 100 tilts the bullet up 3 degrees before it
            // moves forward in its own space.
            angle = Mathf.Min(1, nextDis / totalDistance) * 60f;
            transform.rotation = Quaternion.LookRotation(dir) * Quaternion.Euler(-angle, 0, 0);
            transform.Translate(Vector3.forward * nextDis);
        }
        return true;
	}
}
