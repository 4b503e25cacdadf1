/*
 * Holds a tip still while popping its scale through sizeSeq. After speedChangeTime it drifts up at
 * 30 units per second times the tip's size. It fades from fadeoutStartTime and calls FlowEnd at
 * lifeTime.
 */
using UnityEngine;

[System.Serializable]
public class BattleTipBlowOutBehavior : BattleTipBehaviorBase {
	public const float lifeTime = 1f;
	public const float fadeoutStartTime = 0.5f;
	public const float speed1 = 0f;
	public const float speed2 = 30f;
    public const float speedChangeTime = 0.66f;

	public int tipFrame = 0;
	public float scale = 1f;

	public static float[] sizeSeq = {
		1.4f, 2f, 1.2f, 1f
	};
	
	public static float[] timeSeq = {
		0.033f, 0.066f, 0.1f, 0.133f
	};

	public BattleTipBlowOutBehavior(int t) : base(t)
	{
	}
	
	public override void Init(BattleTip _tip)
	{
		tipCtrl = _tip;
		// Here the size only multiplies the drift speed.
		scale = _tip.sizeScale;
		tipTransfrom = tipCtrl.transform;
		tipTimer = 0f;
		tipFrame = 0;
		
		tipTransfrom.localScale = Vector3.one * sizeSeq[0];
		tipCtrl.SetAlpha(1f);
	}
	
	public override void Update(float deltaTime)
	{
		tipTimer += deltaTime;
		if (tipTimer < lifeTime)
		{
			float s = speed1 * scale;
            if (tipTimer > speedChangeTime) 
			{
				s = speed2 * scale;
			}
			
			Vector3 pos = tipTransfrom.localPosition;
			pos.y += s * deltaTime;
			tipTransfrom.localPosition = pos;

			if (tipFrame < sizeSeq.Length - 1 && tipTimer > timeSeq[tipFrame]) 
			{
				tipFrame++;
				tipTransfrom.localScale = Vector3.one * sizeSeq[tipFrame];
				
			}
			
			if (tipTimer >= fadeoutStartTime)
			{
				// Alpha drops by the fade time elapsed over 0.5s. At 0.75s it is 0.5, and at 1s it
				// reaches 0.
				tipCtrl.SetAlpha(1f - (tipTimer - fadeoutStartTime) / (fadeoutStartTime));
			}
		}
		else
		{
			tipCtrl.FlowEnd();
		}
	}
}
