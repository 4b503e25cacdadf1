// Replaces the NGUI plug-in's UIRoot: the top of the UI. Enabled roots are in UIRoot.list; each
// keeps the virtual screen height the UI is laid out for (a fixed size, as on the phone).
using System.Collections.Generic;
using UnityEngine;

public class UIRoot : MonoBehaviour
{
	public static List<UIRoot> list = new List<UIRoot>();

	public int manualHeight = 720;

	public int activeHeight { get { return manualHeight; } }

	void OnEnable()
	{
		if (!list.Contains(this)) list.Add(this);
	}

	void OnDisable()
	{
		list.Remove(this);
	}
}
