/*
 * A per-ball state machine stepped by its owner: a short bounce pause of BOUNCE_DURATION, then an
 * accelerating flight to posTo, after which the ball deactivates itself. After Init, UpdateStep is
 * meant to be called once per frame; it returns true once, on the frame the ball arrives.
 */
using UnityEngine;

public class EnergyBallCtrl : MonoBehaviour
{
	public const int STEP_1_BOUNCE = 1;
	public const int STEP_2_FLY = 2;
	public const int STEP_3_OVER = 3;
	
	private const float BOUNCE_DURATION = 0.1f;
	public const float FLY_MAX_SPEED = 2000f;
	
	private int step;
	
	public Vector3 posFrom, posTo;
	private float stepTimer;
	private float flySpeed;
	private float flyAcc;
	
	//------------------Public-----------------//
	public int manaValue; //能量值
	
	//------------------Public Method-----------------//
	public void Init(Vector3 from, Vector3 to, int mana)
	{
		gameObject.SetActive(true);
		posFrom = from;
		posTo = to;
		step = STEP_1_BOUNCE;
		stepTimer = 0;
		flySpeed = 0;
		manaValue = mana;
	}
	
	/**
	 * 跑流程，到底返回true
	*/ 
	public bool UpdateStep()
	{
		// stepTimer keeps counting after the bounce, but only the bounce step reads it.
		stepTimer += Time.deltaTime;
		
		if(step == STEP_1_BOUNCE)
		{
			if(UpdateBounce())
			{
				step = STEP_2_FLY;
			}
		}
		else if(step == STEP_2_FLY)
		{
			if(UpdateFly())
			{
				// step becomes STEP_3_OVER, which matches no branch, so later calls return false.
				step ++;
				gameObject.SetActive(false);
				return true;
			}
		}
		
		return false;
	}
	
	/**
	 * 压球的动画，完成返回true
	 */ 
	private bool UpdateBounce()
	{
		if(stepTimer > BOUNCE_DURATION)
		{
			//压扁结束，开始飞行
			Vector3 dir = posTo - transform.position;
			// Acceleration is proportional to distance; a target 500 units away gives 1500
			// units/s².
			flyAcc = dir.magnitude * 3f;
			return true;
		}
		return false;
	}
	
	/**
	 * 飞行动画，完成返回true
	 */ 
	private bool UpdateFly()
	{
		Vector3 dir = posTo - transform.position;
		
		flySpeed += Time.deltaTime * flyAcc;
		if(flySpeed > FLY_MAX_SPEED)
		{
			flySpeed = FLY_MAX_SPEED;
		}
		Vector3 delt = dir.normalized * flySpeed * Time.deltaTime;
		// If this frame's move would pass the target, snaps to it and finishes.
		if(delt.sqrMagnitude > dir.sqrMagnitude)
		{
			transform.position = posTo;
			return true;
		}
		transform.position = transform.position + delt;
		
		return false;
	}
}
