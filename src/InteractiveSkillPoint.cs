/*
 * Draws an editor gizmo sphere at its position, sized by a radius shared by every instance.
 */
using UnityEngine;

public class InteractiveSkillPoint : MonoBehaviour 
{
	public static float pointSize = 15f;
	
	void OnDrawGizmos()
	{
		Gizmos.DrawSphere(transform.position, pointSize);
	}
}
