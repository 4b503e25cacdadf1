// Replaces the NGUI plug-in's UIProgressBar: holds a value from 0 to 1, shows it on the foreground
// widget (the fill amount of a filled sprite, else its draw region) and runs onChange when it
// changes.
using System.Collections.Generic;
using UnityEngine;

public class UIProgressBar : UIWidgetContainer
{
	public UIWidget foregroundWidget;

	public List<EventDelegate> onChange = new List<EventDelegate>();

	[SerializeField] protected float mValue = 1f;

	public float value
	{
		get { return mValue; }
		set
		{
			float before = mValue;
			mValue = Mathf.Clamp01(value);
			ForceUpdate();
			if (before != mValue) EventDelegate.Execute(onChange);
		}
	}

	protected void Start()
	{
		ForceUpdate();
	}

	public void ForceUpdate()
	{
		if (foregroundWidget == null) return;
		UIBasicSprite sp = foregroundWidget as UIBasicSprite;
		if (sp != null && sp.type == UIBasicSprite.Type.Filled) sp.fillAmount = value;
		else foregroundWidget.drawRegion = new Vector4(0f, 0f, value, 1f);
	}
}
