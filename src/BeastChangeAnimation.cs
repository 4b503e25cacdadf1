/*
 * Cross-fades and slides a current texture and a new texture for a beast switch. Update drives
 * curStatus through three stages: 1 waits startTime, 2 evaluates the four curves against the
 * elapsed fraction of animationTime, and 3 waits endTime and fires the callback. A status of 0
 * means idle, and CouldInterrupt lets callers cut in during stage 2.
 */
using UnityEngine;

public class BeastChangeAnimation : MonoBehaviour 
{
	public float startTime;
	public float animationTime;
	public float endTime;
	public float moveDist;
	public float interruptMinimumTime;

	public AnimationCurve curTexutreAlphaCurve;
	public AnimationCurve curTexutrePosCurve;
	public AnimationCurve newTexutreAlphaCurve;
	public AnimationCurve newTexutrePosCurve;

	public UITexture curTexutre;
	public UITexture newTexutre;

	int curStatus = 0;
	float timer;
	/// <summary>
	/// A positive value keeps the current texture's offset as its curve gives it and negates the
	/// new texture's; a negative value does the reverse.
	/// </summary>
	int moveDirection = 1;

	VoidDelegate onAnimatinPlayFinished;

	public bool isPlaying
	{
		get
		{
			return curStatus > 0;
		}
	}

	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (curStatus <= 0)
		{
			return;
		}
		
		float deltaTime = 0.04f;
		if (Time.deltaTime < 0.04f)
		{
			deltaTime = Time.deltaTime;
		}
		
		switch (curStatus)
		{
		case 1:
			timer += deltaTime;
			if (timer >= startTime)
			{
				timer = 0;
				curStatus = 2;
			}
			break;
		case 2:
			{
				timer += deltaTime;
				// The stage ends only once timer exceeds animationTime, so percent can pass 1 on
				// the last frame. For example, 0.5 s into a 0.4 s animation gives 1.25, which is
				// passed to the curves as is.
				float percent = timer / animationTime;
			
				curTexutre.alpha = curTexutreAlphaCurve.Evaluate(percent);
				newTexutre.alpha = newTexutreAlphaCurve.Evaluate(percent);

				Vector3 texturePos = curTexutre.transform.localPosition;
				texturePos.x = moveDist * curTexutrePosCurve.Evaluate(percent);
				if (moveDirection < 0)
				{
					texturePos.x = -texturePos.x;
				}
				curTexutre.transform.localPosition = texturePos;

				texturePos.x = moveDist * newTexutrePosCurve.Evaluate(percent);
				if (moveDirection > 0)
				{
					texturePos.x = -texturePos.x;
				}
				newTexutre.transform.localPosition = texturePos;

				if (timer > animationTime)
				{
					timer = 0;
					curStatus = 3;
				}
			}
			break;
		case 3:
			timer += deltaTime;
			if (timer >= endTime)
			{
				curStatus = 0;
				if (onAnimatinPlayFinished != null)
				{
					onAnimatinPlayFinished();
				}
			}
			break;
		}
	}

	public bool CouldInterrupt()
	{
		if (curStatus <= 0)
		{
			return true;
		}
		else if (curStatus == 2)
		{
			// Interruptible only after stage 2 has run longer than interruptMinimumTime; the start
			// and end waits never allow it.
			return timer > interruptMinimumTime;
		}
		else
		{
			return false;
		}
	}

	public void Play(VoidDelegate playEndCallback, int direction)
	{
		timer = 0f;

		curStatus = 1;
		this.enabled = true;

		curTexutre.alpha = 1;
		newTexutre.alpha = 0;
		moveDirection = direction;

		onAnimatinPlayFinished = playEndCallback;
	}

	public void Play(VoidDelegate playEndCallback, UITexture curTex , UITexture newTex, int direction)
	{
		curTexutre = curTex;
		newTexutre = newTex;
		moveDirection = direction;
		Play(playEndCallback, direction);
	}
}
