// Replaces the NGUI plug-in's UICamera: the UI's event dispatcher. There is no screen to touch, so
// the host calls Click, Drag and Type with the GameObject it means; UICamera sets currentTouch
// and sends the events as a tap would: OnPress(true), OnPress(false) and OnClick (a drag: OnDragStart,
// OnDrag, OnDragEnd between the presses), by SendMessage to every component of the object
// (UIEventListener, UIButton, UIToggle and the game's own handlers). The finger is at the object's
// place on screen (currentTouch.pos, and Input.mousePosition through Host.MoveFinger).
// It also raises onScreenResize when the screen size changes.
using System.Collections.Generic;
using UnityEngine;

public class UICamera : MonoBehaviour
{
	public class MouseOrTouch
	{
		public Vector2 pos;
		public GameObject current;
	}

	public delegate void OnScreenResize();

	public static List<UICamera> list = new List<UICamera>();
	public static OnScreenResize onScreenResize;
	public static MouseOrTouch currentTouch;
	public static int currentTouchID = -100;
	public static Camera currentCamera;

	[System.NonSerialized] Camera mCam;
	static int mLastWidth = -1;
	static int mLastHeight = -1;

	public Camera cachedCamera
	{
		get
		{
			if (mCam == null) mCam = NGUITools.Find<Camera>(gameObject);
			return mCam;
		}
	}

	void Awake()
	{
		mLastWidth = Screen.width;
		mLastHeight = Screen.height;
	}

	void OnEnable()
	{
		if (!list.Contains(this)) list.Add(this);
	}

	void OnDisable()
	{
		list.Remove(this);
	}

	void Update()
	{
		if (list.Count == 0 || list[0] != this) return;
		if (Screen.width != mLastWidth || Screen.height != mLastHeight)
		{
			mLastWidth = Screen.width;
			mLastHeight = Screen.height;
			if (onScreenResize != null) onScreenResize();
		}
	}

	/// <summary>Sends the event to every component of an active object.</summary>
	public static void Notify(GameObject go, string funcName, object obj)
	{
		if (go == null || !go.activeInHierarchy) return;
		if (obj == null) go.SendMessage(funcName, SendMessageOptions.DontRequireReceiver);
		else go.SendMessage(funcName, obj, SendMessageOptions.DontRequireReceiver);
	}

	static void BeginTouch(GameObject go)
	{
		UICamera current = list.Count > 0 ? list[0] : null;
		foreach (UICamera cam in list)
		{
			if (cam.cachedCamera != null && (cam.cachedCamera.cullingMask & (1 << go.layer)) != 0)
			{
				current = cam;
				break;
			}
		}
		currentCamera = current != null ? current.cachedCamera : null;
		currentTouchID = -1;
		currentTouch = new MouseOrTouch();
		currentTouch.current = go;
		if (currentCamera != null)
		{
			Vector3 p = currentCamera.WorldToScreenPoint(go.transform.position);
			currentTouch.pos = new Vector2(p.x, p.y);
			Host.MoveFinger(currentTouch.pos);
		}
	}

	static void EndTouch()
	{
		currentTouch = null;
		currentTouchID = -100;
	}

	/// <summary>Taps the object: OnPress(true), OnPress(false), OnClick. False when it is missing or inactive.</summary>
	public static bool Click(GameObject go)
	{
		if (go == null || !go.activeInHierarchy) return false;
		BeginTouch(go);
		try
		{
			Notify(go, "OnPress", true);
			Notify(go, "OnPress", false);
			Notify(go, "OnClick", null);
		}
		finally
		{
			EndTouch();
		}
		return true;
	}

	/// <summary>
	/// Drags from the object to the target, as a finger pressed on the object, moved and let go over
	/// the target: OnPress(true), OnDragStart, OnDrag(the move), OnDragEnd, OnPress(false), all to the
	/// pressed object. Over a UI target the finger ends at its place on screen with the target under it;
	/// over an object of the scene, at its place in the main camera's view, with the screen's background
	/// (UIScreenBackgroundMessage) under it. False when the object or the target is missing or inactive.
	/// </summary>
	public static bool Drag(GameObject go, GameObject target)
	{
		if (go == null || !go.activeInHierarchy || target == null || !target.activeInHierarchy) return false;
		bool overUI = NGUITools.FindInParents<UIRoot>(target) != null;
		Camera targetCamera = overUI ? NGUITools.FindCameraForLayer(target.layer) : Camera.main;
		if (targetCamera == null) return false;
		BeginTouch(go);
		try
		{
			Vector3 end = targetCamera.WorldToScreenPoint(target.transform.position);
			Vector2 delta = new Vector2(end.x, end.y) - currentTouch.pos;
			Notify(go, "OnPress", true);
			Notify(go, "OnDragStart", null);
			currentTouch.pos += delta;
			Host.MoveFinger(currentTouch.pos);
			currentTouch.current = overUI ? target : UIScreenBackgroundMessage.backgroundGo;
			Notify(go, "OnDrag", delta);
			Notify(go, "OnDragEnd", null);
			Notify(go, "OnPress", false);
		}
		finally
		{
			EndTouch();
		}
		return true;
	}

	/// <summary>Types the text into the object's UIInput, as if it had been selected and the keys pressed. False without an input.</summary>
	public static bool Type(GameObject go, string text)
	{
		if (go == null || !go.activeInHierarchy) return false;
		UIInput input = NGUITools.FindInParents<UIInput>(go);
		if (input == null) return false;
		input.value = text;
		return true;
	}
}
