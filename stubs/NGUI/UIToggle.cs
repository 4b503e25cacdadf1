// Replaces the NGUI plug-in's UIToggle: a checkbox or radio button. It starts in startsActive; a
// click flips it, and toggles of the same non-zero group are switched off when one is switched on.
// Each change shows or hides the active sprite and runs onChange.
using System.Collections.Generic;
using UnityEngine;

public class UIToggle : UIWidgetContainer
{
	public static List<UIToggle> list = new List<UIToggle>();

	public int group = 0;
	public UIWidget activeSprite;
	public bool startsActive = false;
	public bool optionCanBeNone = false;

	public List<EventDelegate> onChange = new List<EventDelegate>();

	[System.NonSerialized] bool mIsActive = true;
	[System.NonSerialized] bool mStarted = false;

	public bool value
	{
		get { return mStarted ? mIsActive : startsActive; }
		set
		{
			if (!mStarted) startsActive = value;
			else if (group == 0 || value || optionCanBeNone || !mIsActive) Set(value);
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
		if (mStarted) return;
		mStarted = true;
		mIsActive = startsActive;
		if (activeSprite != null) activeSprite.alpha = mIsActive ? 1f : 0f;
	}

	void OnClick()
	{
		if (enabled) value = !value;
	}

	/// <summary>Sets the state; a change updates the active sprite, switches the group's others off and runs onChange.</summary>
	public void Set(bool state)
	{
		if (!mStarted) Start();
		if (mIsActive == state) return;
		if (state && group != 0)
		{
			foreach (UIToggle other in list.ToArray())
			{
				if (other != this && other.group == group && other.mIsActive) other.Set(false);
			}
		}
		mIsActive = state;
		if (activeSprite != null) activeSprite.alpha = state ? 1f : 0f;
		EventDelegate.Execute(onChange);
	}
}
