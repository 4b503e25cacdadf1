/*
 * Moves a PvP bullet straight to its fixed target position at constant speed. On arrival it has
 * the attacker show damage for the effect id, then releases itself.
 */
using UnityEngine;

public class PvpAttackAI : AttackAIBase
{
    // 追踪攻击目标
    public override bool Move()
    {
        transform.position = Vector3.MoveTowards(gameObject.transform.position, posTo, Time.deltaTime * moveSpeed);

        transform.LookAt(posTo);

        return true;
    }

    // 命中目标
    public override void StopMove()
    {
        (actorFrom as PvpActorAI).ShowAttackDamage(effectData.GetEffectId());
        Release();
    }
}
