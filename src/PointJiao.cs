/*
 * Draws an editor gizmo sphere at the point, with a radius shared across all instances.
 */
using UnityEngine;

public class PointJiao : MonoBehaviour
{
    public static float pointSize = 15f;
	
	void OnDrawGizmos()
	{
		Gizmos.DrawSphere(transform.position,pointSize);
	}
}
