// Replaces the NGUI plug-in's UIDragScrollView: passes presses and drags on its object to the
// scroll view above it.
using UnityEngine;

public class UIDragScrollView : MonoBehaviour
{
	public UIScrollView scrollView;

	void Start()
	{
		if (scrollView == null) scrollView = NGUITools.FindInParents<UIScrollView>(gameObject);
	}

	void OnPress(bool pressed)
	{
		if (scrollView != null && enabled) scrollView.Press(pressed);
	}

	void OnDrag(Vector2 delta)
	{
		if (scrollView != null && enabled) scrollView.Drag(delta);
	}
}
