// Replaces the NGUI plug-in's UIProgressBar: holds a value from 0 to 1, shows it on the foreground
// widget (the fill amount of a filled sprite, else its draw region).
using UnityEngine;

public class UIProgressBar : UIWidgetContainer
{
	public UIWidget foregroundWidget;

	[SerializeField] protected float mValue = 1f;

	public float value
	{
		get { return mValue; }
		set
		{
			mValue = Mathf.Clamp01(value);
			ForceUpdate();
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
