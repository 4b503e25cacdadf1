// Replaces the NGUI plug-in's UIButtonColor: tints the target widget by button state (normal,
// pressed, disabled). The colour is set at once; nothing is animated. There is no pointer to hover,
// so the hover colour the game sets is kept unused.
using UnityEngine;

public class UIButtonColor : UIWidgetContainer
{
	public enum State
	{
		Normal,
		Pressed,
		Disabled,
	}

	public GameObject tweenTarget;
	public Color hover;
	public Color pressed = new Color(183f / 255f, 163f / 255f, 123f / 255f, 1f);
	public Color disabledColor = Color.grey;

	[System.NonSerialized] protected Color mDefaultColor;
	[System.NonSerialized] protected bool mInitDone = false;
	[System.NonSerialized] protected UIWidget mWidget;

	public virtual bool isEnabled
	{
		get { return enabled; }
		set { enabled = value; }
	}

	protected virtual void OnInit()
	{
		mInitDone = true;
		if (tweenTarget == null) tweenTarget = gameObject;
		mWidget = NGUITools.Find<UIWidget>(tweenTarget);
		mDefaultColor = mWidget != null ? mWidget.color : Color.white;
	}

	protected void Start()
	{
		if (!mInitDone) OnInit();
		if (!isEnabled) SetState(State.Disabled, true);
	}

	protected void OnPress(bool isPressed)
	{
		if (isEnabled && UICamera.currentTouch != null) SetState(isPressed ? State.Pressed : State.Normal, false);
	}

	public virtual void SetState(State state, bool instant)
	{
		if (!mInitDone) OnInit();
		if (mWidget == null) return;
		switch (state)
		{
			case State.Pressed: mWidget.color = pressed; break;
			case State.Disabled: mWidget.color = disabledColor; break;
			default: mWidget.color = mDefaultColor; break;
		}
	}
}
