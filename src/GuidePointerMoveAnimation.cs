/*
 * Moves the guide pointer toward a target with accelerating speed, or snaps it there. Play chooses
 * between these by comparing the given flySign with the one stored from the previous snap. The
 * playEndCallback fires on arrival in both cases, so it must be set before Play is called.
 */
using UnityEngine;

public class GuidePointerMoveAnimation : MonoBehaviour
{
	//immutable
	public float speed;
	public float acceleration;

	//mutable
	public VoidDelegate playEndCallback;

	//value
	private Transform targetObject;
	private Vector3 prePos;

	private float timer;
	private float curSpeed;

	[HideInInspector]
	public int flySign = -1111;


	void Update()
	{
		if( targetObject != null )
		{
			float deltaTime = Time.deltaTime;
			if( Time.deltaTime > 0.04f )
				deltaTime = 0.04f;

			timer += deltaTime;
			// Speed starts at speed and grows by acceleration each second, using a frame delta
			// capped at 0.04 seconds.
			curSpeed += acceleration * deltaTime;

			Vector3 direction = targetObject.position - transform.position;
			Vector3 stepDir = direction.normalized * deltaTime * curSpeed;
			if( stepDir.sqrMagnitude >= direction.sqrMagnitude )
			{
				transform.position = targetObject.position;
				prePos = transform.position;
				targetObject = null;
				playEndCallback();
			}
			else
			{
				transform.position += stepDir;
			}
		}
	}
	
	public void Play( Transform target, int _flySign )
	{
		// A matching sign flies from the last stored position. Any other sign snaps to the target,
		// fires the callback at once and stores the new sign.
		if( _flySign == flySign )
		{
			targetObject = target;
			transform.position = prePos;
			timer = 0;
			curSpeed = speed;
		}
		else
		{
			targetObject = null;
			transform.position = target.position;
			prePos = transform.position;
			playEndCallback();
			flySign = _flySign;
		}
	}

	public void Interrupt()
	{
		// Stores the target as the last position, so the next matching Play flies from where this
		// flight was heading.
		if( targetObject != null )
			prePos = targetObject.position;
		targetObject = null;
	}

	public void Stop()
	{
		targetObject = null;
		flySign = -1111111;
	}

	public void SpeedTest( Transform start, Transform end )
	{
		transform.position = start.position;
		targetObject = end;
		timer = 0;
		curSpeed = speed;
	}
}
