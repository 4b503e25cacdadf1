// Replaces the NGUI plug-in's UIInput: a text field that holds its value, shows it (or the default
// text while empty) on its label, runs onChange when the value changes and onSubmit when it is
// submitted (UICamera.Type and UICamera.Submit are the host's keyboard).
using System.Collections.Generic;
using UnityEngine;

public class UIInput : MonoBehaviour
{
	public static UIInput current;

	public UILabel label;
	public int characterLimit = 0;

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
			string v = value ?? "";
			if (characterLimit > 0 && v.Length > characterLimit) v = v.Substring(0, characterLimit);
			if (mValue == v)
			{
				UpdateLabel();
				return;
			}
			mValue = v;
			UpdateLabel();
			if (onChange.Count > 0)
			{
				UIInput prev = current;
				current = this;
				try { EventDelegate.Execute(onChange); }
				finally { current = prev; }
			}
		}
	}

	void UpdateLabel()
	{
		if (label != null) label.text = string.IsNullOrEmpty(mValue) ? mDefaultText : mValue;
	}

	/// <summary>Runs the onSubmit delegates with UIInput.current set to this input.</summary>
	public void Submit()
	{
		if (!enabled || !gameObject.activeInHierarchy) return;
		UIInput prev = current;
		current = this;
		try { EventDelegate.Execute(onSubmit); }
		finally { current = prev; }
	}
}
