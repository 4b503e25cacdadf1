/*
 * Shakes the camera it is attached to by offsetting it from a saved base position for a set time.
 * The static ShakeCamera overloads copy settings from template data, add the component to the main
 * camera when none exists, and call Shake to set the starting offset. Each LateUpdate applies the
 * offset along the camera's own right and up axes, and GetCameraOffset flips and damps it. The
 * camera returns to its base when the timer reaches zero, and shakeTimer is -1 while idle.
 */
using UnityEngine;

public class CameraMoveEffect : MonoBehaviour
{
	
	public ShakeType type;
	
	public float range;
	
	public float duration;
	
	public float damping;
	
	private bool first;
	
	private float shakeTimer;
	
	private Vector2 shakeOffsetPercent;
	
	/// <summary>
	/// Captured only when a shake starts from idle, so a shake that interrupts another keeps the
	/// first base position.
	/// </summary>
	private Vector3 orgCameraPos;
	
	private Transform myTransform;
	
	private Camera myCamera;
	
	public static CameraMoveEffect instance;

	void Awake ()
	{
		instance = this;
		shakeTimer = -1;
		myCamera = GetComponent<Camera> ();
		myTransform = transform;
	}

	void OnDestroy ()
	{
		instance = null;
	}
	
	
	/*--------- static functions ---------*/
	
	static private void CreateInstance ()
	{
		if (instance == null) {
			Camera.main.gameObject.AddComponent<CameraMoveEffect> ();
		}
	}

	private void Reset ()
	{
		shakeTimer = -1f;
		myTransform.position = orgCameraPos;
	}

	void LateUpdate ()
	{
		if (shakeTimer >= 0) {
			// A zero time step holds the camera at its base and leaves the timer untouched.
			if (Time.deltaTime == 0) {//UI操作时会暂停游戏
				myTransform.position = orgCameraPos;
			} else if (shakeTimer == 0) {
				Reset ();
			} else {
				if (first) {
					first = false;
				} else {
					GetCameraOffset (Time.deltaTime);
				}
				
				Vector3 newPos = myTransform.up * shakeOffsetPercent.y + myTransform.right * shakeOffsetPercent.x;
				
				myTransform.position = orgCameraPos + newPos;
			}
		}
	}

	public void GetCameraOffset (float dt)
	{
		shakeTimer -= dt;
		if (shakeTimer < 0f) {
			shakeTimer = 0f;
		}
		
		// This is the damping factor for each frame. With damping -0.5 (already scaled by Shake)
		// and dt 0.02, t is 0.99, so the offset shrinks by 1% at each flip; t is floored at 0.
		float t = 1f + damping * (dt);
		if (damping < 0f && t < 0f) {
			t = 0;
		}
		
		switch (type) {
		case ShakeType.Round:
			// Only one axis flips per frame, so the offset moves through the quadrants: (a,a)
			// becomes (-at,a), then (-at,-at), then (at²,-at). An axis at exactly zero matches no
			// branch and stays put.
			if (shakeOffsetPercent.x > 0 && shakeOffsetPercent.y > 0) {//1、4象限
				shakeOffsetPercent.x = -shakeOffsetPercent.x * t;
			} else if (shakeOffsetPercent.x < 0 && shakeOffsetPercent.y > 0) {//2、1象限
				shakeOffsetPercent.y = -shakeOffsetPercent.y * t;
			} else if (shakeOffsetPercent.x < 0 && shakeOffsetPercent.y < 0) {//2、3象限
				shakeOffsetPercent.x = -shakeOffsetPercent.x * t;
			} else if (shakeOffsetPercent.x > 0 && shakeOffsetPercent.y < 0) {//3、4象限
				shakeOffsetPercent.y = -shakeOffsetPercent.y * t;
			}
			break;
		default:
			shakeOffsetPercent = -shakeOffsetPercent * t;
			break;
		}
	}
	
	static public void ShakeCamera (PvpShowTemplateVO pvpShowTempVO)
	{
		if (pvpShowTempVO.shockType == 0) {
			return;
		}
		
		if (instance == null) {
			CreateInstance ();
		}
		
		instance.type = (ShakeType)pvpShowTempVO.shockType;
		instance.range = StaticDataCenter.GetPercent (pvpShowTempVO.shockRange);
		instance.duration = StaticDataCenter.GetTime (pvpShowTempVO.shockDuration);
		instance.damping = pvpShowTempVO.shockDamping;
		
		instance.Shake ();
	}
	
	static public void ShakeCamera (SkillPVEControlTemplateVO skillCtrlTempVO)
	{
		if (skillCtrlTempVO.type == 0) {
			return;
		}
		
		if (instance == null) {
			CreateInstance ();
		}
		
		instance.type = (ShakeType)skillCtrlTempVO.type;
		instance.range = StaticDataCenter.GetPercent (skillCtrlTempVO.range);
		instance.duration = StaticDataCenter.GetTime (skillCtrlTempVO.duration);
		instance.damping = skillCtrlTempVO.damping;
		
		instance.Shake ();
	}
	
	
	/*--------- functions ---------*/
	
	public void Shake ()
	{
		first = true;
		
		if (shakeTimer == -1) {
			orgCameraPos = myTransform.position;
		}
		
		shakeTimer = duration;
		
		// Turns the fraction into world units of view height: 0.05 with orthographic size 5 gives
		// 0.5.
		range = range * myCamera.orthographicSize * 2;
		
		damping = damping * 0.01f;
		
		switch (type) {
		case ShakeType.None:
			Reset ();
			break;
		case ShakeType.UpDown:
			shakeOffsetPercent = Vector2.up * range;
			break;
		case ShakeType.DownUp:
			shakeOffsetPercent = -Vector2.up * range;
			break;
		case ShakeType.LeftRight:
			shakeOffsetPercent = -Vector2.right * range;
			break;
		case ShakeType.RightLeft:
			shakeOffsetPercent = Vector2.right * range;
			break;
		case ShakeType.Round:
			shakeOffsetPercent = Vector2.one.normalized * range;
			break;
		default:
			shakeOffsetPercent = Vector2.right * range;
			break;
		}
	}
}
