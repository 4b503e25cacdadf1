using UnityEngine;

/// <summary>
/// 敌人类mark点
/// </summary>
public class EnemyMark : ActorMark {

    /// <summary>
    /// Selects the path the enemy from this mark follows.
    /// </summary>
    public int pathID = 0;
}
