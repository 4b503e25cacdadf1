using UnityEngine;

/// <summary>
/// 演员类mark点
/// </summary>
public class ActorMark : InstanceMark {
    /// <summary>
    /// Rotation in degrees for the actor placed at this mark.
    /// </summary>
    public float rotateAngle = 0f;
}
