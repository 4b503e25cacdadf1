/*
 * Plays a looping drag hint that moves a finger from an origin to a target, pauses, and moves it
 * back while fading it, with an arrow sprite pointing along the drag. Play sets the endpoints,
 * rotates the arrow and tip, and starts the state cycle. Update advances one state step per frame
 * while playing. Pause and Resume only toggle that stepping, and Stop also hides the arrow and
 * restores the finger's alpha.
 */
using UnityEngine;

public class GuidePointerDragAnimation : MonoBehaviour
{
	public UISprite normalFinger;
	public UISprite arrowSprite;
	public UISprite tipSprite;

	public float arrowGrowSpeed;
	public float arrowBeginPosOffset;
	public float arrowEndPosOffest;
	public float moveToSpeed;
	public float moveBackSpeed;
	/// <summary>
	/// Both delays are in seconds and are measured with the clamped unscaled delta.
	/// </summary>
	public float moveToDelayTime;
	public float moveBackDelayTime;

	private Vector3 targetPos;
	private Vector3 originPos;

	private Transform originObject;
	private Transform targetObject;

	private bool isPlaying;
	private float frameTime;

	enum EmMyStatus
	{
		StartMoveTo,
		MoveToDelay,
		MoveTo,
		StartMoveBack,
		MoveBackDelay,
		MoveBack,
	}
	private EmMyStatus myStatus;

	float[] arrowInitLengthArray;
	float curArrowInitLength;
	float curArrowLength;
	UISprite curArrow;

	private float timer;

	float deltaTime
	{
		// Unscaled time keeps the hint moving when the time scale is zero, and the 0.04 second cap
		// stops one long frame from making the finger jump.
		get { return Time.unscaledDeltaTime > 0.04f ? 0.04f : Time.unscaledDeltaTime; }
	}

	void Update()
	{
		if( !isPlaying ) return;

		// The states cycle in order: reset position, wait, move to target, one pass-through frame,
		// wait, move back, then start again.
		switch( myStatus )
		{
			case EmMyStatus.StartMoveTo:
				// Re-reads the origin from originObject when there is one, so the loop follows an
				// origin that has moved.
				ResetPos();
				ChangeStatus( EmMyStatus.MoveToDelay );
				break;

			case EmMyStatus.MoveToDelay:
				timer += deltaTime;
				if( timer >= moveToDelayTime )
				{
					ChangeStatus( EmMyStatus.MoveTo );
				}
				break;

			case EmMyStatus.MoveTo:
				timer += deltaTime;
				if( Move( true ) )
				{
					ChangeStatus( EmMyStatus.StartMoveBack );
				}
				break;

			case EmMyStatus.StartMoveBack:
				timer += deltaTime;
				ChangeStatus( EmMyStatus.MoveBackDelay );
				break;

			case EmMyStatus.MoveBackDelay:
				timer += deltaTime;
				if( timer >= moveBackDelayTime )
				{
					ChangeStatus( EmMyStatus.MoveBack );
				}
				break;

			case EmMyStatus.MoveBack:
				timer += deltaTime;
				if( Move( false ) )
				{
					ChangeStatus( EmMyStatus.StartMoveTo );
				}
				break;
		}
	}

	private void ResetPos()
	{
		if( originObject != null )
		{
			originPos = originObject.transform.position;
		}
		transform.position = originPos;
	}

	private void ChangeStatus( EmMyStatus newStatus )
	{
		myStatus = newStatus;
		// Each state change restarts the timer, so each delay is measured from the moment its
		// state begins.
		timer = 0;
	}
	
	// return is arrive
	private bool Move( bool isMoveTo )
	{
		Vector3 destPos;
		Vector3 originPos;
		float speed;
		if( isMoveTo )
		{
			destPos = targetObject == null ? targetPos : targetObject.position;
			originPos = this.originPos;
			speed = moveToSpeed;
		}
		else
		{
			destPos = originObject == null ? this.originPos : originObject.position;
			originPos = targetPos;
			speed = moveBackSpeed;
		}

		Vector3 direction = destPos - transform.position;
		Vector3 dirNorm = direction.normalized;		
		Vector3 stepDir = dirNorm * speed * deltaTime;
		// If this frame's step would reach or pass the destination, the finger snaps to it and the
		// move counts as arrived.
		if( stepDir.sqrMagnitude >= direction.sqrMagnitude )
		{
			transform.position = destPos;
			return true;
		}
		else
		{
			transform.position += stepDir;
			if( !isMoveTo )
			{
				// The alpha is the absolute value of twice the remaining fraction minus one. It is
				// 1 at both ends of the return trip and 0 halfway. For example, 150 left of a 200
				// trip gives 0.75 × 2 − 1 = 0.5.
				float alpha = Mathf.Sqrt( direction.sqrMagnitude / ( destPos - originPos ).sqrMagnitude ) * 2 - 1f;
				if( alpha < 0 ) alpha = -alpha;
				SetAlpah( alpha );
			}
			return false;
		}
	}

	void SetAlpah( float a )
	{
		normalFinger.alpha = a;
	}

	public void Play(Vector3 _originPos, Vector3 _targetPos, Transform _originObject, Transform _targetObject, int mountPointID )
	{
		originPos = _originPos;
		targetPos = _targetPos;
		originObject = _originObject;
		targetObject = _targetObject;

		isPlaying = true;
		myStatus = EmMyStatus.StartMoveTo;

		Vector3 direction = targetPos - originPos;
		// The direction is converted into local space so that the angle and length match the
		// arrow's local placement.
		direction = transform.worldToLocalMatrix.MultiplyVector( direction );
		float angle = Mathf.Atan2( direction.y, direction.x ) * Mathf.Rad2Deg;

		// Arrow height is the drag length plus the difference between the end and start offsets.
		arrowSprite.height = ( int )( direction.magnitude + ( arrowEndPosOffest - arrowBeginPosOffset ) );
		arrowSprite.transform.localPosition = originPos + direction.normalized * arrowBeginPosOffset;
		// A local direction pointing straight up gives an angle of 90, so the arrow gets 0
		// rotation and the tip sprite gets 0 as well.
		arrowSprite.transform.localRotation = Quaternion.Euler( 0, 0, -90 + angle );
		arrowSprite.gameObject.SetActive( true );

		tipSprite.transform.localRotation = Quaternion.Euler( 0, 0, 90 - angle );
	}

	void AnimateArrow()
	{
		if( curArrowLength >= curArrowInitLength ) return;

		curArrowLength += timer * arrowGrowSpeed;

		if( curArrowLength >= curArrowInitLength )
			curArrowLength = curArrowInitLength;

		float minArrowLen = curArrow.minHeight;
		if( curArrowLength < minArrowLen )
		{
			float s = curArrowLength / minArrowLen;
			curArrow.transform.localScale = new Vector3( s, s, 1 );
		}
		else
		{
			curArrow.transform.localScale = new Vector3( 1, 1, 1 );
			curArrow.height = ( int )curArrowLength;
		}
	}

	void ResetArrow()
	{
		curArrowLength = 0;
		curArrow.height = curArrow.minHeight;
		curArrow.transform.localScale = new Vector3( 0, 0, 1 );
	}

	public void Resume()
	{
		isPlaying = true;
	}

	public void Pause()
	{
		isPlaying = false;
	}

	public void Stop()
	{
		isPlaying = false;
		SetAlpah( 1 );
		arrowSprite.gameObject.SetActive( false );
	}
}
