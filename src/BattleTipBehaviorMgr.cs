/*
 * Builds a new behaviour object per call. It returns null while no scene instance exists or when
 * the flow type is zero.
 */
using UnityEngine;

public class BattleTipBehaviorMgr : MonoBehaviour {
	private static BattleTipBehaviorMgr instance;
	
	void Awake()
	{
		instance = this;
	}
	
	void OnDestroy()
	{
		instance = null;
	}
	
	public static BattleTipBehaviorBase GetBehaviour(int flowType)
	{
		if (instance == null || flowType == 0) return null;
		
		switch ((BattleTipBehaviorType)flowType)
		{
		case BattleTipBehaviorType.BlowOut:
			return new BattleTipBlowOutBehavior(flowType);
		case BattleTipBehaviorType.Combo:
			return new BattleTipComboBehavior(flowType);
		// Any other non-zero type gets the breathe motion.
		default:
			return new BattleTipBreatheBehavior(flowType);
		}
	}
}
