// Replaces the NGUI plug-in's UIButton: on a click it runs its onClick delegates (with
// UIButton.current set) when it is enabled, and swaps the target sprite by state. The game's build
// also lets a button send a named message to another object on click (AddHandleFunction).
using System.Collections.Generic;
using UnityEngine;

public class UIButton : UIButtonColor
{
	public static UIButton current;

	public string normalSprite;
	public string pressedSprite;
	public string disabledSprite;

	public List<EventDelegate> onClick = new List<EventDelegate>();

	[System.NonSerialized] UISprite mSprite;
	[System.NonSerialized] GameObject mHandleTarget;
	[System.NonSerialized] string mHandleFunction;

	/// <summary>Enabled, and its collider (when it has one) enabled.</summary>
	public override bool isEnabled
	{
		get
		{
			if (!enabled) return false;
			foreach (Collider col in gameObject.GetComponents<Collider>()) return col.enabled;
			return true;
		}
		set
		{
			if (isEnabled == value) return;
			bool hasCollider = false;
			foreach (Collider col in gameObject.GetComponents<Collider>())
			{
				col.enabled = value;
				hasCollider = true;
			}
			if (!hasCollider) enabled = value;
			SetState(value ? State.Normal : State.Disabled, false);
		}
	}

	protected override void OnInit()
	{
		base.OnInit();
		mSprite = mWidget as UISprite;
		if (mSprite != null && string.IsNullOrEmpty(normalSprite)) normalSprite = mSprite.spriteName;
	}

	public override void SetState(State state, bool instant)
	{
		base.SetState(state, instant);
		if (mSprite == null) return;
		string name = normalSprite;
		switch (state)
		{
			case State.Pressed: name = string.IsNullOrEmpty(pressedSprite) ? normalSprite : pressedSprite; break;
			case State.Disabled: name = string.IsNullOrEmpty(disabledSprite) ? normalSprite : disabledSprite; break;
		}
		if (!string.IsNullOrEmpty(name)) mSprite.spriteName = name;
	}

	protected void OnClick()
	{
		if (current != null || !isEnabled) return;
		current = this;
		try
		{
			EventDelegate.Execute(onClick);
			if (mHandleTarget != null && !string.IsNullOrEmpty(mHandleFunction))
			{
				mHandleTarget.SendMessage(mHandleFunction, SendMessageOptions.DontRequireReceiver);
			}
		}
		finally
		{
			current = null;
		}
	}

	/// <summary>On each click, sends the named message to the object; a second call retargets it.</summary>
	public void AddHandleFunction(GameObject p_obj, string p_funName)
	{
		mHandleTarget = p_obj;
		mHandleFunction = p_funName;
	}
}
