/*
 * Moves a tip up at a constant 100 units per second and fades it from 0.5s. It calls FlowEnd after
 * one second and leaves the scale as it was set.
 */
using UnityEngine;

[System.Serializable]
public class BattleTipComboBehavior  : BattleTipBehaviorBase {
	private const float SPEED = 100f;
	private const float LIFE_TIME = 1f;
	private const float FADEOUT_START_TIME = 0.5f;

	public BattleTipComboBehavior(int t) : base(t)
	{
	}

	public override void Init(BattleTip _tip)
	{
		tipCtrl = _tip;
		tipCtrl.SetAlpha(1f);
		tipTransfrom = tipCtrl.transform;
		tipTimer = 0f;
	}
	
	public override void Update(float deltaTime)
	{
		tipTimer += deltaTime;
		if (tipTimer < LIFE_TIME)
		{
			Vector3 pos = tipTransfrom.localPosition;
			pos.y += SPEED * deltaTime;
			tipTransfrom.localPosition = pos;
			if (tipTimer >= FADEOUT_START_TIME)
			{
				// At 0.8s, alpha is 0.4.
				tipCtrl.SetAlpha(1f - (tipTimer - FADEOUT_START_TIME) / (FADEOUT_START_TIME));
			}
		}
		else
		{
			tipCtrl.FlowEnd();
		}
	}
}
