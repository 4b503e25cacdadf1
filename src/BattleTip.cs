/*
 * Shows one floating battle number. ShowTips sets the text, colour and scale, then projects a
 * world position through the main camera and back through the UI camera. It hands per-frame motion
 * to a behaviour from BattleTipBehaviorMgr. Overlapping tips are chained through tipPrev and
 * tipNext, and PushTipPrev lifts each earlier tip upward. The spacing is static and is chosen by
 * Init for PvE or PvP, so Init must run first. FlowEnd unlinks and hides the tip for reuse.
 */
using UnityEngine;

public class BattleTip : MonoBehaviour 
{
	public const float SHOW_PVE_INTERVAL_X = 96f;
	public const float SHOW_PVE_INTERVAL_Y_TOP = 36f;
	public const float SHOW_PVE_INTERVAL_Y_BTM = -18f;
	
	public const float SHOW_PVP_INTERVAL_X = 80f;
	public const float SHOW_PVP_INTERVAL_Y_TOP = 20f;
	public const float SHOW_PVP_INTERVAL_Y_BTM = -5f;
	
	public const int SHOW_DAMAGE_TYPE_MAX = 1;
	
	public static int showDamageType = 1;

	/// <summary>
	/// Spacing used by InPushRange and PushTipPrev. It holds the PvP values until Init runs.
	/// </summary>
	private static float showIntervalX = SHOW_PVP_INTERVAL_X;
	private static float showIntervalTop = SHOW_PVP_INTERVAL_Y_TOP;
	private static float showIntervalBtm = SHOW_PVP_INTERVAL_Y_BTM;
	
	/// <summary>
	/// Zero means a still tip with no behaviour. ShowTips sets 1 for every type except Grave.
	/// </summary>
	private int flowType = 0;

	public UILabel tips;
	
	public BattleTip tipPrev;
	public BattleTip tipNext;
	
	public int tipIndex = 0;
	public bool canPush = false;
	public float screenPosX = 0f;
	public float screenPosY = 0f;

	private BattleTipBehaviorBase behavior = null;

	public float sizeScale = 0f;

	/// <summary>
	/// Fetched on first read, and again only while the cached value is null.
	/// </summary>
	private static Camera _uiCamera;
	public static Camera uiCamera
	{
		get
		{
			if (_uiCamera == null)
			{
				_uiCamera = UIPanelManagerBattle.GetInstance().GetUICamera();
			}
			
			return _uiCamera;
		}
	}
		
	/// <summary>
	/// Shared by all tips. SetTipPrev resets it, and each PushTipPrev call adds one, so one push
	/// pass stops after 25 steps.
	/// </summary>
	private static int tipCounter;
	
	void OnDestroy()
	{
		behavior = null;
		Reset();
	}
	
	public static void Init()
	{
		if (Main.IsInPveBattle())
		{
			showIntervalX = SHOW_PVE_INTERVAL_X;
			showIntervalTop = SHOW_PVE_INTERVAL_Y_TOP;
			showIntervalBtm = SHOW_PVE_INTERVAL_Y_BTM;
		}
		else
		{
			showIntervalX = SHOW_PVP_INTERVAL_X;
			showIntervalTop = SHOW_PVP_INTERVAL_Y_TOP;
			showIntervalBtm = SHOW_PVP_INTERVAL_Y_BTM;
		}
	}

	void Update()
	{
		if (flowType > 0 && behavior != null)
		{
			behavior.Update(Time.unscaledDeltaTime);
		}
	}
	
	public bool InPushRange(BattleTip tip)
	{
		// True only when canPush is set and this tip sits in a box around the other tip, scaled by
		// this tip's sizeScale. In PvP at scale 1.5 the box is x within ±120 and y from -7.5 to
		// +30.
		if (canPush && screenPosX > tip.screenPosX - showIntervalX * sizeScale && screenPosX < tip.screenPosX + showIntervalX * sizeScale && 
		    screenPosY > tip.screenPosY + showIntervalBtm * sizeScale && screenPosY < tip.screenPosY + showIntervalTop * sizeScale)
		    return true;
		    
		return false;
	}

	public void SetTipPrev(BattleTip tip)
	{
		// Recurses to the chain's last tip, so the new tip always attaches at the tail.
		if (tip.tipNext != null) 
		{
			SetTipPrev(tip.tipNext);
			return;
		}
		
		tipCounter = 0;
		
		tipPrev = tip;
		
		if (tipNext != null) 
		{
			tipNext.tipPrev = null;
			tipNext = null;
		}

		if (tipPrev != null) 
		{
			tipPrev.tipNext = this;
			tipPrev.PushTipPrev(transform.localPosition);
		}
	}
	
	/// <summary>
	/// Appends prev-index-next and a bar, writing 0 for a missing neighbour. For example, tip 5
	/// with prev 3 and no next adds 3-5-0|.
	/// </summary>
	public string PushErrorString(string err)
	{
		if (tipPrev != null)
			err += tipPrev.tipIndex + "-";
		else
			err += "0-";
		
		err += tipIndex;
		
		if (tipNext != null)
			err += "-" + tipNext.tipIndex + "|";
		else
			err += "-0|";
		 
		return err;
	}

	public void PushTipPrev(Vector3 pos)
	{
		tipCounter++;
		if (tipCounter > 25) return;

		pos.x = transform.localPosition.x;
        pos.z = transform.localPosition.z;
        // Each earlier tip keeps its own x and z and sits one top interval above the tip below it.
        // PvP top 20 at scale 1.5 puts it 30 units higher.
        pos.y = pos.y + showIntervalTop * sizeScale;
		transform.localPosition = pos;
		
		if (tipPrev != null) tipPrev.PushTipPrev(pos);
	}

	public void ShowTips(Vector3 actorPos, battleTipsType type, string number, UIFont font, Color color, float size = 1f)
	{
		if (font != null)
		{
			tips.bitmapFont = font;
        }

        flowType = 1;
		tips.color = color;
		sizeScale = size;
		
		// Grave clears flowType so the tip stays still; the other types move.
		switch (type) {
	    	case battleTipsType.Damage:
				tips.text = "-" + number;
				break;
		case battleTipsType.Cure:
				tips.text = "+" + number;
				break;
			case battleTipsType.Dodge:
				tips.text = "闪";
				break;
			case battleTipsType.Crit:
				if (showDamageType > 0)
					tips.text = "暴-" + number;
				else
					tips.text = "暴";
				break;
			case battleTipsType.Block:
				if (showDamageType > 0)
					tips.text = "挡-" + number;
				else
					tips.text = "挡";
				break;
			case battleTipsType.Grave:
				flowType = 0;
				tips.text = number;
				break;
		}
		
		tips.transform.localScale = Vector3.one * sizeScale;
		
		ShowTips(actorPos);
	}
	
	public void ShowTips(Vector3 actorPos)
	{
		Vector3 screenPos = Camera.main.WorldToScreenPoint(actorPos);
		Vector3 uiPos = uiCamera.ScreenToWorldPoint(screenPos);
		uiPos.z = transform.parent.transform.position.z;
        transform.position = uiPos;
        screenPosX = transform.localPosition.x;
        screenPosY = transform.localPosition.y;
		
		if (flowType > 0) 
		{
			// Keeps the current behaviour object when its type still matches; otherwise it asks
			// the manager for a new one.
			if (behavior == null || behavior.type != flowType)
			{
				behavior = BattleTipBehaviorMgr.GetBehaviour(flowType);
			}
			behavior.Init(this);
		} 
		else
		{
			behavior = null;
            transform.localScale = Vector3.one;
        }
		
		gameObject.SetActive(true);
	}
	
	public void Reset()
	{
		if (tipPrev != null) 
		{
			tipPrev.tipNext = null;
			tipPrev = null;
		}
		if (tipNext != null) 
		{
			tipNext.tipPrev = null;
			tipNext = null;
		}
	}
	
	public void FlowEnd()
	{
		flowType = 0;
		Reset();
		
		gameObject.SetActive(false);
	}

	public void SetAlpha(float a)
	{
		tips.alpha = a;
	}
}
