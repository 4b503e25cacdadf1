// Replaces the NGUI plug-in's UIDragScrollView: passes presses on its object to the scroll view
// above it (the host taps; it does not drag).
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
}
