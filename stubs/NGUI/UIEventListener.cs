// Replaces the NGUI plug-in's UIEventListener: a component that turns the UI events UICamera sends
// to its GameObject (OnClick, OnPress) into delegate calls.
using UnityEngine;

public class UIEventListener : MonoBehaviour
{
	public delegate void VoidDelegate(GameObject go);
	public delegate void BoolDelegate(GameObject go, bool state);

	public VoidDelegate onClick;
	public BoolDelegate onPress;

	void OnClick()
	{
		if (onClick != null) onClick(gameObject);
	}

	void OnPress(bool isPressed)
	{
		if (onPress != null) onPress(gameObject, isPressed);
	}

	/// <summary>The listener of the GameObject, added when it has none.</summary>
	public static UIEventListener Get(GameObject go)
	{
		UIEventListener listener = NGUITools.Find<UIEventListener>(go);
		return listener != null ? listener : go.AddComponent<UIEventListener>();
	}
}
