/*
 * Gives a damage transform the same stepped pop-in, then deactivates the object once lifeTime
 * (1.2s by default) has passed.
 */
using UnityEngine;

public class BattleBehaviorDamage : MonoBehaviour {
	public float myTimer = 0f;
	public int myFrame = 0;
	public Transform damageTransform;
	public float lifeTime = 1.2f;

	public static float[] sizeSeq = {
		1.4f, 2f, 1.2f, 1f
	};

	public static float[] timeSeq = {
		0.033f, 0.066f, 0.1f, 0.133f
	};
	public void Init(Transform trans)
	{
        damageTransform = trans;
        damageTransform.localScale = Vector3.one * sizeSeq[0];
		myTimer = 0f;
		myFrame = 0;
		gameObject.SetActive(true);
	}

	void Update () 
	{
		myTimer += Time.deltaTime;

		if (myTimer < lifeTime)
		{
            // The last index is never passed: after frame 3 the scale stays at 1 until
            // deactivation.
            if (myFrame < sizeSeq.Length - 1 && myTimer > timeSeq[myFrame])
			{
				myFrame++;
                damageTransform.localScale = Vector3.one * sizeSeq[myFrame];
			}
        }
        else
        {
            gameObject.SetActive(false);
        }
	}
}
