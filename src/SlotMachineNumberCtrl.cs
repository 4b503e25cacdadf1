/*
 * Moves one digit sprite of a slot reel upward, wrapping it from the top of the slot to the bottom
 * and showing the next digit on each wrap. ManualUpdate, driven from outside, runs the states in
 * order. First comes a speed-up, then constant speed until a reward digit is known and the
 * previous reel has begun slowing, then constant speed until the digit extraSlowDownNumberCount
 * before the reward shows. Last is a decelerating slowdown ending at y 0. Chaining reels through
 * preNumber makes them stop one after another.
 */
using UnityEngine;

public class SlotMachineNumberCtrl : MonoBehaviour {
	public UISprite numberSprite;
	public SlotMachineNumberCtrl preNumber;
	public float uniformMotionTime;
	public float speedUpTime;
	public float slowDownTime;
	public int extraSlowDownNumberCount;
	public float uniformSpeed;
	public int slotHeight;
	public int numberHeight;

	public string spriteNamePrefix;
	[HideInInspector]
	public bool
		hasSlowdown;

	// ------------------------ Private ------------------------

	private enum EmMyStatus {
		None,
		SpeedUp,
		UniformMotion,
		ForcedUniformMotion,
		SlowDown,
	}

	private EmMyStatus myStatus;
	private float timer;
	private bool isForcedUniformMotion;
	private float slowdownAcc;
	// slow down distance
	private float slowdwonTotalDist;
	private int rewardNumber;
	private int curNumber;

	//  added slow down number count
	private int curSlowDownNumberCount = 1;

	private Transform _numberTransform;

	// ------------------------ Properties ------------------------
	public bool isPlaying {
		get { return !(myStatus == EmMyStatus.None); }
	}

	private Transform numberTransform {
		get {
			if(_numberTransform == null) {
				_numberTransform = numberSprite.transform;
			}
			
			return _numberTransform;
		}
	}

	private bool preNumberHasSlowdown {
		get {
			if(preNumber != null) {
				return preNumber.hasSlowdown;
			}
			// A reel without preNumber never waits for another.
			return true;
		}
	}

	public float innerTimer {
		get { return timer; }
	}

	// ------------------------ OnReceiveMsg -----------------------------
	public void ManualUpdate() {
		float curSpeed = 0; 
		Vector3 pos = numberTransform.localPosition;
		float deltaTime = Time.deltaTime > 0.04f ? 0.04f : Time.deltaTime;

		switch(myStatus) {
		case EmMyStatus.SpeedUp:
		{
			timer += deltaTime;
			// Speed rises linearly from zero; e.g. uniformSpeed 1000 and speedUpTime 0.5 give 500
			// at 0.25 s.
			curSpeed = uniformSpeed * timer / speedUpTime;

			pos.y += curSpeed * deltaTime;
			if(pos.y > slotHeight) {
				pos.y = -slotHeight;
				numberSprite.spriteName = GetNumber();
			}
			numberTransform.localPosition = pos;

			// switch status
			if(timer >= speedUpTime) {
				ChangeStatus(EmMyStatus.UniformMotion);
			}

			break;
		}
		
		case EmMyStatus.UniformMotion:
		{
			curSpeed = uniformSpeed;
			// The timer stays frozen until a reward digit is set and the previous reel slows, so
			// the reel keeps spinning until then.
			if(rewardNumber >= 0 && preNumberHasSlowdown) {
				timer += deltaTime;
			}

			pos.y += curSpeed * deltaTime;
			if(pos.y > slotHeight) {
				pos.y = -slotHeight;
				numberSprite.spriteName = GetNumber();
			}

			numberTransform.localPosition = pos;
				
			// transition
			if(timer >= uniformMotionTime) {
				ChangeStatus(EmMyStatus.ForcedUniformMotion);
			}

			break;
		}
		case EmMyStatus.ForcedUniformMotion:
		{
			curSpeed = uniformSpeed;

			pos.y += curSpeed * deltaTime;
			if(pos.y > slotHeight) {
				pos.y = -slotHeight;
				numberSprite.spriteName = GetNumber();

				// add extra slow down
				int slowDownNumber = rewardNumber - extraSlowDownNumberCount;
				if(slowDownNumber < 0) {
					slowDownNumber = 10 + slowDownNumber;
				}

				if(curNumber == slowDownNumber) {
					ChangeStatus(EmMyStatus.SlowDown);
					hasSlowdown = true;
				}
			}

			numberTransform.localPosition = pos;
			break;
		}
		case EmMyStatus.SlowDown:
		{
					
				timer += deltaTime;
				// This is time left. Distance covered is D - a(T - t)^2 / 2, which with a = 2D/T^2
				// goes from 0 at t = 0 to D at t = T, with speed falling to zero.
				float dist = slowDownTime - timer;
				float distTo = slowdwonTotalDist - dist * dist * 0.5f * slowdownAcc;
				if(distTo >= slowdwonTotalDist) {
					distTo = slowdwonTotalDist;
				}

				// added
				int extraSlowDist = extraSlowDownNumberCount + 1 - curSlowDownNumberCount;
				float posExtraSlowDist = (slotHeight + numberHeight) * extraSlowDist;
				// Each slowdown wrap shifts the offset down by slotHeight + numberHeight. At the
				// end, distTo is (extra + 0.5)(slotHeight + numberHeight) and extraSlowDist is
				// extra, so y ends at 0.
				pos.y = distTo - posExtraSlowDist - (slotHeight + numberHeight)*0.5f;

				
				if(pos.y > slotHeight) {
					pos.y = -slotHeight;

					// added
					curSlowDownNumberCount--;

					numberSprite.spriteName = GetNumber();
				}

				numberTransform.localPosition = pos;
			
			if(timer >= slowDownTime) {
				ChangeStatus(EmMyStatus.None);
			}

			break;
		}
		}
	}

	private void ChangeStatus(EmMyStatus newStatus) {
		myStatus = newStatus;
		timer = 0f;
	}

	private string GetNumber() {
		curNumber++;
		if(curNumber >= 10) {
			curNumber -= 10;
		}
		return spriteNamePrefix + curNumber;
	}

	public void BeginPlay() {
		myStatus = EmMyStatus.SpeedUp;
		timer = 0;
		// -1 holds the reel in UniformMotion until SetRewardNumber is called; calling that before
		// BeginPlay has no effect.
		rewardNumber = -1;
		hasSlowdown = false;
		curSlowDownNumberCount = extraSlowDownNumberCount + 1;

		slowdwonTotalDist = (slotHeight + numberHeight)*(extraSlowDownNumberCount + 0.5f);
		slowdownAcc = slowdwonTotalDist *2f / (slowDownTime * slowDownTime);
	}

	public void Reset(int value) {
		numberSprite.spriteName = spriteNamePrefix + value.ToString();

		Vector3 pos = numberTransform.localPosition;
		pos.y = 0;
		numberTransform.localPosition = pos;

		myStatus = EmMyStatus.None;
	}

	public void SetRewardNumber(int n) {
		rewardNumber = n;
	}
}
