// Replaces the NGUI plug-in's UIToggle: a checkbox or radio button. It starts off, or in the value
// set before its Start; a click flips it, and toggles of the same non-zero group are switched off
// when one is switched on. Each change after Start runs onChange.
using System.Collections.Generic;
using UnityEngine;

public class UIToggle : UIWidgetContainer
{
	public static List<UIToggle> list = new List<UIToggle>();

	public int group = 0;

	public List<EventDelegate> onChange = new List<EventDelegate>();

	[System.NonSerialized] bool mIsActive = false;
	[System.NonSerialized] bool mStarted = false;

	public bool value
	{
		get { return mIsActive; }
		set
		{
			if (!mStarted) mIsActive = value;
			else if (group == 0 || value) Set(value);
		}
	}

	void OnEnable()
	{
		if (!list.Contains(this)) list.Add(this);
	}

	void OnDisable()
	{
		list.Remove(this);
	}

	void Start()
	{
		mStarted = true;
	}

	void OnClick()
	{
		if (enabled) value = !value;
	}

	/// <summary>Sets the state; a change switches the group's others off and runs onChange.</summary>
	public void Set(bool state)
	{
		mStarted = true;
		if (mIsActive == state) return;
		if (state && group != 0)
		{
			foreach (UIToggle other in list.ToArray())
			{
				if (other != this && other.group == group && other.mIsActive) other.Set(false);
			}
		}
		mIsActive = state;
		EventDelegate.Execute(onChange);
	}
}
