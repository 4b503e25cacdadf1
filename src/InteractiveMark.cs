/*
 * Marks an interactive object, drawn in the editor as a white sphere of radius 20.
 */
using UnityEngine;

/// <summary>
/// 可交互物体类mark点
/// </summary>
public class InteractiveMark : InstanceMark {
    
    public void Init(int id)
    {
        
    }

    void OnDrawGizmos()
    {
        Gizmos.color = Color.white;
        Gizmos.DrawSphere(transform.position+new Vector3(0,0,0), 20);
    }
}
