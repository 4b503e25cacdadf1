/*
 * Draws a wire sphere of radius 1 at this object's position as a gizmo.
 */
using UnityEngine;

public class Gizmo : MonoBehaviour 
{
    void OnDrawGizmos()
	{
        Gizmos.DrawWireSphere(this.transform.position, 1.0f);
	}
}
