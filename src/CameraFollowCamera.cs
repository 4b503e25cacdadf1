/*
 * Makes this camera match the main camera's position, orthographic size and far clip plane every
 * frame, after movement.
 */
using UnityEngine;

public class CameraFollowCamera : MonoBehaviour
{
	private Camera myCamera;
	
	void Start ()
	{
		myCamera = GetComponent<Camera> ();
	}
	
	void LateUpdate ()
	{
		if (myCamera != null) {
			myCamera.transform.position = Camera.main.transform.position;
			//镜头缩放
			myCamera.orthographicSize=Camera.main.orthographicSize;
			myCamera.farClipPlane = Camera.main.farClipPlane;
		}
	}
}
