/*
 * Effect with no travel: Move leaves the object in place, so the move ends only when it already
 * lies within 5 units of posTo.
 */
using UnityEngine;

//无轨迹传送（黑洞、闪烁、......）
public class AttackInstantAI : AttackAIBase
{
    public override bool Move ()
    {
        return true;
    }	
}
