// Replaces the NGUI plug-in's UIInput: a text field that holds its value, shows it (or the default
// text while empty) on its label (UICamera.Type is the host's keyboard); a changed value runs its
// onChange delegates, unless it changes while they run (NGUI's UIInput.current: a handler that sets the
// value does not start itself again). It keeps the onSubmit delegates the game adds; the host has no return key.
using System.Collections.Generic;
using UnityEngine;

public class UIInput : MonoBehaviour
{
	static public UIInput current;

	public UILabel label;

	public List<EventDelegate> onSubmit = new List<EventDelegate>();
	public List<EventDelegate> onChange = new List<EventDelegate>();

	[SerializeField] protected string mValue = "";
	[System.NonSerialized] protected string mDefaultText = null;

	void Init()
	{
		if (mDefaultText == null) mDefaultText = label != null ? label.text : "";
	}

	void Start()
	{
		Init();
		UpdateLabel();
	}

	public string defaultText
	{
		get
		{
			Init();
			return mDefaultText;
		}
		set
		{
			mDefaultText = value ?? "";
			UpdateLabel();
		}
	}

	public string value
	{
		get { return mValue; }
		set
		{
			Init();
			string old = mValue;
			mValue = value ?? "";
			UpdateLabel();
			if (mValue != old && current == null)
			{
				current = this;
				try { EventDelegate.Execute(onChange); }
				finally { current = null; }
			}
		}
	}

	void UpdateLabel()
	{
		if (label != null) label.text = string.IsNullOrEmpty(mValue) ? mDefaultText : mValue;
	}
}
