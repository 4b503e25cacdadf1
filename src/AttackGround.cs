/*
 * Ground-wave skill that calls skillEffectAI.ProcessSkillEffect amount times. The first call comes
 * at startTime and the rest follow every intervalTime, measured by stateTime, which Move
 * accumulates from frame time.
 */
using UnityEngine;

//地波式（感叹号、魔炸、......） cast skill
public class AttackGround : AttackAIBase
{
    float startTime = 0f;
    float intervalTime = 0f;
    
    public override bool InitAI (ActorAIBase attackFrom, EffectData effect, ActorAIBase attackTo, SkillEffectAI seAI)
    {
        if(seAI == null)
        {
            Release();
            return false;
        }
        
        base.InitAI(attackFrom,effect,attackTo,seAI);
        
        stateTime = 0f;
        effectCount = 0;
        effectCountMax = skillEffectAI.skillEffectTempVO.amount;
        startTime = StaticDataCenter.GetTime(skillEffectAI.skillEffectTempVO.startTime);
        intervalTime = StaticDataCenter.GetTime(skillEffectAI.skillEffectTempVO.duration);
        
        UpdateSkill();
        return true;
    }
    
    public override bool Move ()
    {
        stateTime += Time.deltaTime;
        UpdateSkill();
        return true;
    }
    
    public void UpdateSkill()
    {
        // E.g. startTime 0.5 and interval 1 fire at 0.5, 1.5 and 2.5 s; at most one firing happens
        // per frame.
        if(stateTime >= (startTime + effectCount * intervalTime))
        {
            skillEffectAI.ProcessSkillEffect();
            effectCount++;
            if(effectCount >= effectCountMax)
            {
                Release();
            }
        }
    }
}
