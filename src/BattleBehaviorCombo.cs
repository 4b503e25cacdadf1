/*
 * Pops a combo label in by stepping its scale through sizeSeq, after Init resets the timer, frame
 * and alpha and activates the object.
 */
using UnityEngine;

public class BattleBehaviorCombo : MonoBehaviour {
	public const float lifeTime = 1f;
	public const float fadeoutStartTime = 0.7f;

	public UILabel labelCombo;
	public Transform labelTransfrom;
	public float myTimer = 0f;
	public int myFrame = 0;

	public static float[] sizeSeq = {
		1.4f, 1.8f, 2f, 1.5f, 0.8f, 1f
	};

	public static float[] timeSeq = {
		0.033f, 0.066f, 0.1f, 0.133f, 0.166f, 0.2f
	};

	public void Init(UILabel label)
	{
		labelCombo = label;
		labelCombo.alpha = 1f;
		labelTransfrom = labelCombo.transform;
		labelTransfrom.localScale = Vector3.one * sizeSeq[0];
		myTimer = 0f;
		myFrame = 0;
		gameObject.SetActive(true);
	}

	void Update () 
	{
		myTimer += Time.deltaTime;

		if (myTimer < lifeTime)
		{
			// The scale moves at most one step per frame. With 0.02s frames, it goes from 1.4 to
			// 1.8 only once the timer passes 0.033.
			if (myFrame < sizeSeq.Length - 1 && myTimer > timeSeq[myFrame])
			{
				myFrame++;
				labelTransfrom.localScale = Vector3.one * sizeSeq[myFrame];
			}
		}
	}
}
