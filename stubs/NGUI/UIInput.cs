// Replaces the NGUI plug-in's UIInput: a text field that holds its value, shows it (or the default
// text while empty) on its label (UICamera.Type is the host's keyboard). It keeps the onSubmit
// delegates the game adds (the host has no return key) and runs onChange when the value changes.
using System.Collections.Generic;
using UnityEngine;

public class UIInput : MonoBehaviour
{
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
			bool changed = mValue != (value ?? "");
			mValue = value ?? "";
			UpdateLabel();
			if (changed) EventDelegate.Execute(onChange);
		}
	}

	void UpdateLabel()
	{
		if (label != null) label.text = string.IsNullOrEmpty(mValue) ? mDefaultText : mValue;
	}
}
