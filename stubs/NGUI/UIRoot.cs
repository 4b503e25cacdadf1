// Replaces the NGUI plug-in's UIRoot: the top of the UI, which keeps the list of roots and the
// virtual screen height the UI is laid out for.
using System.Collections.Generic;
using UnityEngine;

public class UIRoot : MonoBehaviour
{
	public enum Scaling
	{
		Flexible,
		Constrained,
		ConstrainedOnMobiles,
	}

	public static List<UIRoot> list = new List<UIRoot>();

	public Scaling scalingStyle = Scaling.Flexible;
	public int manualWidth = 1280;
	public int manualHeight = 720;
	public int minimumHeight = 320;
	public int maximumHeight = 1536;

	/// <summary>The height the UI is laid out for: the manual height, or the screen's kept between minimum and maximum.</summary>
	public int activeHeight
	{
		get
		{
			if (scalingStyle != Scaling.Flexible || Screen.height <= 0) return manualHeight;
			return Mathf.Clamp(Screen.height, minimumHeight, maximumHeight);
		}
	}

	protected virtual void Awake()
	{
		list.Add(this);
	}

	protected virtual void OnDestroy()
	{
		list.Remove(this);
	}
}
