/*
 * Marks a fixed decoration, drawn in the editor as a white sphere of radius 30.
 */
using UnityEngine;

/// <summary>
/// 装饰物类mark点. 装饰物不会移动
/// </summary>
public class DecorationMark : InstanceMark {

    public void Init(int id) {
    }

    void OnDrawGizmos()
    {
        Gizmos.color = Color.white;
        Gizmos.DrawSphere(transform.position, 30);

    }
}
