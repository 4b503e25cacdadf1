/*
 * Base for tip motions, holding the type code, the driven tip, its transform and a timer; Init and
 * Update are empty here.
 */
using UnityEngine;

[System.Serializable]
public class BattleTipBehaviorBase  {
	public int type;
	
	public BattleTip tipCtrl;
	public Transform tipTransfrom;
	public float tipTimer = 0f;
	
	public BattleTipBehaviorBase(int t)
	{
		type = t;
	}
	
	public virtual void Init(BattleTip _tip)
	{
	}
	
	public virtual void Update(float deltaTime)
	{
	}
}
