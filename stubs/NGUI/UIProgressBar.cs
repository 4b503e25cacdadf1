// Replaces the NGUI plug-in's UIProgressBar: holds a value from 0 to 1, shows it on the foreground
// widget (the fill amount of a filled sprite, else its draw region) and runs onChange when it
// changes.
using System.Collections.Generic;
using UnityEngine;

public class UIProgressBar : UIWidgetContainer
{
	public UIWidget foregroundWidget;
	public int numberOfSteps = 0;

	public List<EventDelegate> onChange = new List<EventDelegate>();

	[SerializeField] protected float mValue = 1f;

	public float value
	{
		get
		{
			if (numberOfSteps > 1) return Mathf.Round(mValue * (numberOfSteps - 1)) / (numberOfSteps - 1);
			return mValue;
		}
		set
		{
			float before = this.value;
			mValue = Mathf.Clamp01(value);
			float after = this.value;
			ForceUpdate();
			if (before != after) EventDelegate.Execute(onChange);
		}
	}

	protected virtual void Start()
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
