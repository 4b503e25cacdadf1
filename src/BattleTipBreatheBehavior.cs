/*
 * Rises a tip at 150, then 240, units per second. It grows the tip linearly from 0.8 to 1.4 over
 * the first 0.1s and shrinks it back to 1 between 0.3s and 0.4s. It fades over the last 0.3s and
 * calls FlowEnd at 0.7s.
 */
using UnityEngine;

public class BattleTipBreatheBehavior : BattleTipBehaviorBase {
	public float enlargeStartTime = 0f;

	public float lifeTime = 0.7f;
	public float fadeoutStartTime = 0.4f;
	
	public float speed1 = 150f;
	public float speed2 = 240f;
    public float speedChangeTime = 0.5f;

	public float enlargeStartSize = 0.8f;
    public float enlargeEndSize = 1.4f;
    public float enlargeEndTime = 0.1f;

    public float shrinkStartTime = 0.3f;
    public float shrinkEndTime = 0.4f;

    public BattleTipBreatheBehavior(int t) : base(t)
	{
	}
	
	public override void Init(BattleTip _tip)
	{
		tipCtrl = _tip;
		tipTransfrom = tipCtrl.transform;
		tipTimer = 0f;

		tipTransfrom.localScale = Vector3.one * enlargeStartSize;
		tipCtrl.SetAlpha(1f);
		
	}
	
	public override void Update(float deltaTime)
	{
		tipTimer += deltaTime;
		if (tipTimer < lifeTime)
		{
			float s = speed1;
			if (tipTimer > speedChangeTime) 
			{
				s = speed2;
			}
			
			Vector3 pos = tipTransfrom.localPosition;
			pos.y += s * deltaTime;
			tipTransfrom.localPosition = pos;
			
			// Between the two windows, the scale holds whatever the last growing frame set.
			if (tipTimer > enlargeStartTime && tipTimer <= enlargeEndTime)
			{
				float t = (tipTimer - enlargeStartTime) / (enlargeEndTime - enlargeStartTime);
				// At 0.05s, t is 0.5 and the scale is 1.1.
				float scale = enlargeStartSize + (enlargeEndSize - enlargeStartSize) * t;
				tipTransfrom.localScale = new Vector3(scale, scale, scale);
			}
			else if (tipTimer > shrinkStartTime && tipTimer <= shrinkEndTime)
			{
				float t = (tipTimer - shrinkStartTime) / (shrinkEndTime - shrinkStartTime);
				// At 0.35s, t is 0.5 and the scale is 1.2.
				float scale = enlargeEndSize - (enlargeEndSize - 1f) * t;
				tipTransfrom.localScale = new Vector3(scale, scale, scale);
			}
			
			if (tipTimer >= fadeoutStartTime)
			{
				// At 0.55s, alpha is 0.5.
				tipCtrl.SetAlpha(1f - (tipTimer - fadeoutStartTime) / (lifeTime - fadeoutStartTime));
			}
		}
		else
		{
			tipCtrl.FlowEnd();
		}
	}
}
