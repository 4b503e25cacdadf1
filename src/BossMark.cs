using UnityEngine;

/// <summary>
/// Boss类mark点.Boss动作,站位都是特别的,并且和敌人分开记录
/// </summary>
public class BossMark : ActorMark 
{

}
