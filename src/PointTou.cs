/*
 * Each frame after animation, strips pitch and roll from this point so it stays upright and keeps
 * only its yaw.
 */
using UnityEngine;

public class PointTou : MonoBehaviour {
	
	private Transform myTrans;
	
	void Awake(){
		myTrans = transform;
	}

	void LateUpdate () {
		myTrans.rotation = Quaternion.Euler(0, myTrans.rotation.eulerAngles.y, 0);
	}
}
