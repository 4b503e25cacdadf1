/*
 * Keeps this camera's viewport matched to the screen area between two marker transforms, as seen
 * through a UI camera, each LateUpdate and also in edit mode. The orthographic size is fullSize
 * times the rect's height, so content scales with the area.
 */
using UnityEngine;

[RequireComponent(typeof(Camera))]
[ExecuteInEditMode]
public class PostedViewPort : MonoBehaviour
{
	private Camera sourceCamera;
	public Transform topLeft;
	public Transform bottomRight;
	public float fullSize = 1f;
	private Camera mCam;
	public Camera _uiCamera;
	public Camera uiCamera
	{
		get
		{
			// Found lazily on first use, from the nearest UICamera among topLeft's parents.
			if (this._uiCamera == null)
			{
				this._uiCamera = NGUITools.FindInParents<UICamera>(this.topLeft).GetComponent<Camera>();
			}
			return this._uiCamera;
		}
	}
	private void Start()
	{
		this.mCam = base.GetComponent<Camera>();
		if (this.sourceCamera == null)
		{
			this.sourceCamera = this.uiCamera;
		}
	}
	private void LateUpdate()
	{
		if (this.topLeft != null && this.bottomRight != null)
		{
			Vector3 vector = this.sourceCamera.WorldToScreenPoint(this.topLeft.position);
			Vector3 vector2 = this.sourceCamera.WorldToScreenPoint(this.bottomRight.position);
			// Screen y grows upward, so bottomRight supplies the rect's y, and the height is
			// topLeft.y minus bottomRight.y. Example: on a 1000x500 screen, topLeft at (100,400)
			// and bottomRight at (300,200) give rect (0.1, 0.4, 0.2, 0.4), and with fullSize 1 the
			// size is 0.4.
			Rect rect = new Rect(vector.x / (float)Screen.width, vector2.y / (float)Screen.height, (vector2.x - vector.x) / (float)Screen.width, (vector.y - vector2.y) / (float)Screen.height);
			float num = this.fullSize * rect.height;
			// Assigned only on change, so a still layout leaves the camera untouched.
			if (rect != this.mCam.rect)
			{
				this.mCam.rect = rect;
			}
			if (this.mCam.orthographicSize != num)
			{
				this.mCam.orthographicSize = num;
			}
		}
	}
}
