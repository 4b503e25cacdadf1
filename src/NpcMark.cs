/*
 * Marks an NPC position, drawn in the editor as a white sphere.
 */
using UnityEngine;

/// <summary>
/// Npc类mark点
/// </summary>
public class NpcMark : ActorMark {

    void OnDrawGizmos()
    {
        Gizmos.color = Color.white;
        Gizmos.DrawSphere(transform.position+new Vector3(0,0,0), 20);
    }
}
