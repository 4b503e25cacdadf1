/*
 * A button with three states (Normal, Pressed, Disabled) that changes how its target looks for
 * each state. For each state it swaps the sprite name on the target widget and restyles a label
 * with a localized text and a set of colors. Setup is lazy: OnInit finds the target, widget,
 * sprite and label the first time Start, OnPress or SetState runs. Whether the button is enabled
 * depends on a 3D collider, then a 2D collider, and otherwise on the component's enabled flag.
 * Press events drive the state, and click events run the onClick delegate list.
 */
using UnityEngine;
using System.Collections.Generic;

[ExecuteInEditMode]
public class UIButton3 : UIWidgetContainer
{
    /// <summary>
    /// Shared by every instance: OnClick runs the delegates only while this is null and sets it
    /// back to null afterwards.
    /// </summary>
    public static UIButton3 current;
    
    public enum State
    {
        Normal,
        Pressed,
        Disabled,
    }
    
    /// <summary>
    /// If unset, OnInit uses this GameObject; sprites are swapped only when the target's UIWidget
    /// is a UISprite.
    /// </summary>
    public GameObject         tweenTarget;
    /// <summary>
    /// A null or empty sprite name leaves the current sprite unchanged, because SetSprite skips it.
    /// </summary>
    public string             normalSprite;
    public string             pressedSprite;
    public string             disabledSprite;
    /// <summary>
    /// When true, a sprite whose name changed is resized with MakePixelPerfect.
    /// </summary>
    public bool               pixelSnap;

    /// <summary>
    /// Animated label.
    /// </summary>

    public UILabel label;

    /// <summary>
    /// The label gets these colors in both the Normal and Pressed states; the Out color becomes the
    /// label's effectColor.
    /// </summary>
    public Color normalTopColor         = Color.white;
    public Color normalBottomColor      = Color.white;
    public Color normalOutColor         = new Color(0.011764706f, 0.34117648f, 0, 1);
    public Color normalTextColor        = Color.white;

    /// <summary>
    /// The label gets these colors only in the Disabled state.
    /// </summary>
    public Color disabledTopColor       = Color.white;
    public Color disabledBottomColor    = Color.white;
    public Color disabledOutColor       = new Color(0.3529412f, 0.3529412f, 0.3529412f, 1);
    public Color disabledTextColor      = Color.white;

    /// <summary>
    /// These are lookup keys passed through StormLocalization.Get, not the text that is shown.
    /// </summary>
    public string normalText;
    public string disabledText;
    [System.NonSerialized]
    private UISprite mSprite;

    [System.NonSerialized]
    protected bool mInitDone = false;
    [System.NonSerialized]
    protected UIWidget mWidget;
    [System.NonSerialized]
    protected State mState = State.Normal;


    public List<EventDelegate> onClick = new List<EventDelegate>();

  
    /// <summary>
    /// The setter goes through SetState, so assigning a state also refreshes the sprite and label.
    /// </summary>
    public State state
    {
        get
        {
            return mState;
        }
        set
        {
            SetState(value);
        }
    }

	/// <summary>
	/// An enabled button does not apply its Normal look here; that look first appears when SetState
	/// runs.
	/// </summary>
	private void Start()
    {
        if (!mInitDone) OnInit();
        if (!isEnabled) SetState(State.Disabled);
    }
    
    /// <summary>
    /// Returns false if the component is disabled. Otherwise an enabled 3D collider makes it true,
    /// and failing that an enabled 2D collider. Example: a disabled 3D collider with an enabled 2D
    /// collider gives true.
    /// </summary>
    public bool isEnabled
    {
        get
        {
            if (this.enabled == false) return false;

            var col = gameObject.GetComponent<Collider>();

            if (col != null && col.enabled) return true;

            var col2D = GetComponent<Collider2D>();

            return (col2D != null && col2D.enabled);
        }
        set
        {
            // Acts only on a change. A 3D collider takes priority over a 2D one. With no collider
            // at all, only the component's enabled flag is toggled and the state is left as it
            // was.
            if (isEnabled != value)
            {
                var col = gameObject.GetComponent<Collider>();
                
                if (col != null)
                {
                    col.enabled = value;
                    SetState(value ? State.Normal : State.Disabled);
                }
                else
                {
                    var col2D = GetComponent<Collider2D>();
                    
                    if (col2D != null)
                    {
                        col2D.enabled = value;
                        SetState(value ? State.Normal : State.Disabled);
                    }
                    else
                    {
                        enabled = value;
                    }
                }
            }
        }
    }

    /// <summary>
    /// The label search also covers inactive children; mSprite stays null when the widget is not a
    /// UISprite.
    /// </summary>
    protected void OnInit ()
    {
        mInitDone = true;
        if (tweenTarget == null) tweenTarget = gameObject;
        if (tweenTarget != null) mWidget = tweenTarget.GetComponent<UIWidget>();
        if (label == null) label = GetComponentInChildren<UILabel>(true);
        mSprite = mWidget as UISprite;
    }

    /// <summary>
    /// Ignored when the button is disabled or there is no current touch; a press sets Pressed and a
    /// release sets Normal.
    /// </summary>
    protected virtual void OnPress (bool isPressed)
    {
        if (isEnabled)
        {
            if(null == UICamera.currentTouch) return;
            if (!mInitDone) OnInit();
            if (tweenTarget != null && state != State.Disabled)
            {
                if(isPressed)
                {
                    SetState(State.Pressed); 
                }
                else
                {
                    SetState(State.Normal); 
                }
            }
        }   
    }

    protected virtual void OnClick ()
    {
        if (current == null && isEnabled)
        {
            HandleEventDelegate();
            current = null;
        }
    }

    #region Event Trigger

    private void HandleEventDelegate()
    {
        EventDelegate.Execute(onClick);
    }

    #endregion

    /// <summary>
    /// 按钮的几个状态转换，点击的时候也会有图片的替换
    /// </summary>
    /// <param name="state"></param>
    public void SetState(State state)
    {
       
        if (!mInitDone)
        {
            mInitDone = true;
            OnInit();
        }

        // The sprite and label are reapplied below even when the state is unchanged.
        if (mState != state)
        {
            mState = state;    
        }

		if (mSprite != null)
		{
            switch (state)
			{
                case State.Normal:  SetSprite(normalSprite); break;
                case State.Pressed: SetSprite(pressedSprite); break;
                case State.Disabled: SetSprite(disabledSprite); break;
			}
		}

        // Pressed shares the Normal text and colors; only Disabled switches the label to its
        // disabled set.
        switch (state)
       	{
            case State.Normal:
            case State.Pressed: SetLabel(true); break;
            case State.Disabled: SetLabel(false); break;
       	}
    }
	
    protected void SetSprite(string sp)
    {
        // Skipping an unchanged name avoids running MakePixelPerfect again on every state refresh.
        if (mSprite != null && !string.IsNullOrEmpty(sp) && mSprite.spriteName != sp)
        {
            mSprite.spriteName = sp;
            if (pixelSnap) mSprite.MakePixelPerfect();
        }
    }

    /// <summary>
    /// 改变按钮的文字及颜色
    /// </summary>
    /// <param name="sl"></param>
    protected void SetLabel(bool sl)
    {
        if (label != null)
        {
            // True applies the normal text and colors, false applies the disabled ones.
            if (sl)
            {
                label.text = StormLocalization.Get(normalText);
                label.gradientTop= normalTopColor;
                label.gradientBottom = normalBottomColor;
                label.effectColor = normalOutColor;
                label.color = normalTextColor;
            }
            else
            {
                label.text = StormLocalization.Get(disabledText);
                label.gradientTop = disabledTopColor;
                label.gradientBottom = disabledBottomColor;
                label.effectColor = disabledOutColor;
                label.color = disabledTextColor;
            }
        }
    }

    /** 
     *  给指定按钮添加事件
     * @param p_obj:添加事件响应方法的gameobject对象
     * @param p_funName:响应方法的名字 
     */ 
    public void AddHandleFunction(GameObject p_obj, string p_funName)
    {
        // Reuses an existing UIButtonCustomMessage or adds one; calling again overwrites the
        // target and method name, so only the last pair is kept.
        UIButtonCustomMessage temp;
        temp = gameObject.GetComponent<UIButtonCustomMessage>();
        if (null == temp)
        {
            temp = gameObject.AddComponent<UIButtonCustomMessage>();
        }
        temp.target = p_obj;
        temp.functionName = p_funName;
    }
}
