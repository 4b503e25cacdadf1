/*
 * Keeps a static reference to the last instance to run Awake and clears it when any instance is
 * destroyed.
 */
using UnityEngine;

public class AttackManager : MonoBehaviour {
	
	private static AttackManager Instance;
	
	public static AttackManager GetInstance(){
		return Instance;
	}

	void Awake () {
		Instance=this;
	}
	
	void OnDestroy(){
		Instance=null;
	}
}
