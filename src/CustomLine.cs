/*
 * Each frame, places the line transform at lineFrom, aims it at lineTo and scales its local z by
 * their distance. It also rolls the transform so its up axis points toward the camera, which falls
 * back to the main camera when unset.
 */
using UnityEngine;

public class CustomLine : MonoBehaviour {
	public Transform line;
	public Transform lineFrom;
	public Transform lineTo;
	public Transform transCamera;
	
	private CustomMesh myMesh;
	private Vector3	  myScale = Vector3.one;
	
	// Use this for initialization
	void Start () {
		if( transCamera == null )
			transCamera = Camera.main.transform;
	}
	
	// Update is called once per frame
	void Update () {
		float dis = (lineTo.position - lineFrom.position).magnitude;
		myScale.x = 1;
		myScale.z = dis;
		
		Vector3 start2cam = transCamera.position - lineFrom.position;
		line.position = lineFrom.position;
		// The up hint toward the camera turns the flat strip to face the viewer while it stays
		// aligned with the line.
		line.rotation = Quaternion.LookRotation(lineTo.position - lineFrom.position, start2cam);
		line.localScale = myScale; 
	}
}
