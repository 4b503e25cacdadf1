/*
 * Draws the same grey sphere gizmo as PathPointMark, without flattening local y.
 */
using UnityEngine;

public class RoadMapPointMark : PathPointMark
{
    void OnDrawGizmos()
    {
        Gizmos.color = Color.grey;
        Gizmos.DrawSphere(transform.position, PathPointMark.pointSize);
    }
}
