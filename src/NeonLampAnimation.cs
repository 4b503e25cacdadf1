/*
 * Animates a ring of lamp sprites by fading each lamp's alpha through a LampData wrapper. Update
 * runs one handler per state: a single lit lamp stepping round the ring, all lamps blinking three
 * times, then a tail that waits for every fade to end and calls the callback given to PlayTwinkle.
 * The public Play and Reset methods build the lamp array lazily before setting a state, and that
 * must happen before any non-idle handler runs.
 */
using UnityEngine;

public class NeonLampAnimation : MonoBehaviour {
	public UISprite[] lightLampArray;
	public float lightPointMoveSlowSpeed = 1f;
	public float lightPointMoveFastSpeed = 1f;

	public float speedUpTime = 2f;
	public float slowDownTime = 5f;
	public float twinkleLightTime = 1.5f;
	public float twinkleDarkTime = 0.5f;
	public float lightenTime = 0.1f;
	public float darkenTime = 0.1f;

	// -----------------------------------

	public static float LIGHTEN_TIME = 0.1f;
	/// <summary>
	/// Fade durations shared by every instance; each Update copies this instance's lightenTime and
	/// darkenTime into them.
	/// </summary>
	public static float DARKEN_TIME = 0.1f;

	private enum EmMyStatus {
		Idle,
		MoveLigntPoint,
		Twinkle,
		TwinkleTail
	}

	private EmMyStatus myStatus;
	private float timer;
	private float rampTimer;
	private float twinkleCounter;
	private int curLightedLamp;
	private LampData[] lampDataArray;
	private bool isInited;

	/// <summary>
	/// Seconds each lamp stays lit before the light moves on, so a larger value moves the light
	/// more slowly.
	/// </summary>
	private float curSpeed;
	private bool isSpeedUp;
	private bool isSlowDown;

	private VoidDelegate onTwinkleFinished;


	// ---------------test--------------
	public bool testLightPointMove;
	public bool testTwinkle;
	public bool testSpeedUp;
	public bool testSlowDown;

	private class LampData {
		public UISprite lampSprite;
		public bool isLightening;
		public bool isDarkening;
		public float myTimer;

		// lightenDarken
		public void Update(float deltaTime) {
			if(isDarkening){
				myTimer += deltaTime;
				if(myTimer < DARKEN_TIME) {
					lampSprite.alpha = 1f - myTimer / DARKEN_TIME;
				}else{
					lampSprite.alpha = 0f;
					isDarkening = false;
				}
			}else if(isLightening){
				myTimer += deltaTime;
				if(myTimer < LIGHTEN_TIME) {
					lampSprite.alpha = myTimer / LIGHTEN_TIME;
				}else{
					lampSprite.alpha = 1f;
					isLightening = false;
				}
			}
		}

		public void TurnOn(){
			isDarkening = false;
			isLightening = true;
			myTimer = 0f;
		}

		public void TurnOff() {
			isDarkening = true;
			isLightening = false;
			myTimer = 0f;
		}

		public void Reset(bool isOn) {
			isDarkening = false;
			isLightening = false;
			myTimer = 0f;
			lampSprite.alpha = isOn ? 1 : 0;
		}
	}

	// ------------Properties --------------
	private float _deltaTime {
		get {
			// Frames longer than 0.04 s count as 0.04 s, so a long frame slows the animation
			// rather than jumping it ahead.
			return Time.deltaTime > 0.04f ? 0.04f : Time.deltaTime;
		}
	}

	// ------------Life Circle-------
	private void OnStart() {
		LIGHTEN_TIME = lightenTime;
		DARKEN_TIME = darkenTime;
	}

	private void Init() {
		if(isInited) {
			return;
		}

		// Pairs each sprite with a LampData in the same order, which sets the order the light
		// point travels.
		lampDataArray = new LampData[lightLampArray.Length];
		for(int i = 0; i != lampDataArray.Length; i++) {
			lampDataArray[i] = new LampData();
			lampDataArray[i].lampSprite = lightLampArray[i];
			lampDataArray[i].isDarkening = false;
			lampDataArray[i].isLightening = false;
		}

		isInited = true;
	}

	private void Update() {
		OnStart();

		switch(myStatus) {
		case EmMyStatus.Idle:
			// do nothing
			break;
		case EmMyStatus.MoveLigntPoint:
			MoveLightPoint();
			break;
		case EmMyStatus.Twinkle:
			Twinkle();
			break;
		case EmMyStatus.TwinkleTail:
			TwinkleTail();
			break;
		}

		if(testLightPointMove) {
			PlayLightPointMove(true);
			testLightPointMove = false;
		}

		if(testTwinkle) {
			PlayTwinkle(null);
			testTwinkle = false;
		}

		if(testSpeedUp) {
			LightPointMoveSpeedUp();
			testSpeedUp = false;
		}

		if(testSlowDown) {
			LightPointMoveSlowDown();
			testSlowDown = false;
		}
	}

	private void MoveLightPoint() {
		timer += _deltaTime;
		rampTimer += _deltaTime;

		// Update curSpeed
		if(isSpeedUp) {
			if(rampTimer < speedUpTime) {
				// Linear ramp of the step interval; e.g. slow 1, fast 0.2, speedUpTime 2 and
				// rampTimer 1 give 1 + (0.2 - 1) * 1 / 2 = 0.6 s.
				curSpeed = lightPointMoveSlowSpeed + (lightPointMoveFastSpeed - lightPointMoveSlowSpeed)
							* rampTimer / speedUpTime;
			}else{
				curSpeed = lightPointMoveFastSpeed;
			}
		}

		if(isSlowDown) {
			if(rampTimer < slowDownTime) {
				curSpeed = lightPointMoveFastSpeed + (lightPointMoveSlowSpeed - lightPointMoveFastSpeed)
					* rampTimer / slowDownTime;
			}else{
				curSpeed = lightPointMoveSlowSpeed;
			}
		}

		UpdateLamps();

		if(timer > curSpeed) {
			lampDataArray[curLightedLamp].TurnOff();
			curLightedLamp++;
			if(curLightedLamp >= lightLampArray.Length) {
				curLightedLamp = 0;
			}

			lampDataArray[curLightedLamp].TurnOn();
			timer = 0f;
		}
	}

	private void Twinkle() {
		UpdateLamps();

		// One cycle keeps the lamps lit for twinkleLightTime, fades them out, waits
		// twinkleDarkTime, then fades them in. After three cycles, TwinkleTail waits for the last
		// fade-in to finish.
		if(timer < twinkleLightTime) {
			timer += _deltaTime;
			if(timer >= twinkleLightTime) {
				SetLightLamps(false);
			}
		}else if(timer < twinkleLightTime + twinkleDarkTime) {
			timer += _deltaTime;
			if(timer >= twinkleLightTime + twinkleDarkTime) {
				SetLightLamps(true);
				timer = 0;
				twinkleCounter++;
				if(twinkleCounter == 3) {
					myStatus = EmMyStatus.TwinkleTail;
				}
			}
		}
	}

	public void TwinkleTail() {
		bool isAllLampStabilitoed = true;

		for(int i = 0; i != lampDataArray.Length; i++) {
			LampData myLamp = lampDataArray[i];

			myLamp.Update(_deltaTime);
			if(myLamp.isDarkening || myLamp.isLightening) {
				isAllLampStabilitoed = false;
			}
		}

		// Once no lamp is fading, the animation goes idle and calls the callback, which stays
		// stored until the next PlayTwinkle.
		if(isAllLampStabilitoed) {
			myStatus = EmMyStatus.Idle;

			if(onTwinkleFinished != null) {
				onTwinkleFinished();
			}
		}
	}

	public void UpdateLamps() {
		for(int i = 0; i != lampDataArray.Length; i++) {
			LampData myLamp = lampDataArray[i];
			myLamp.Update(_deltaTime);
		}
	}

	private void ResetLightLamps(bool bShow) {
		foreach(LampData lamp in lampDataArray) {
			lamp.Reset(bShow);
		}
	}

	private void SetLightLamps(bool bShow) {
		foreach(LampData lamp in lampDataArray) {
			if(bShow) {
				lamp.TurnOn();
			}
			else {
				lamp.TurnOff();
			}
		}
	}

	public void PlayLightPointMove(bool isSlow) {
		if(!isInited) {
			Init();
		}

		curLightedLamp = 0;
		ResetLightLamps(false);
		lampDataArray[curLightedLamp].TurnOn();

		myStatus = EmMyStatus.MoveLigntPoint;
		timer = 0;
		// isSpeedUp and isSlowDown are left as they are, so a ramp set earlier keeps overriding
		// this interval in MoveLightPoint.
		if(isSlow) {
			curSpeed = lightPointMoveSlowSpeed;
		}else{
			curSpeed = lightPointMoveFastSpeed;
		}
	}

	public void LightPointMoveSpeedUp() {
		isSpeedUp = true;
		isSlowDown = false;
		timer = 0;
		rampTimer = 0;
	}

	public void LightPointMoveSlowDown() {
		isSpeedUp = false;
		isSlowDown = true;
		timer = 0;
		rampTimer = 0;
	}

	public void PlayTwinkle(VoidDelegate onFinished) {
		if(!isInited) {
			Init();
		}

		// Starts with all lamps fully lit, so the first twinkleLightTime is a lit phase.
		ResetLightLamps(true);

		myStatus = EmMyStatus.Twinkle;
		timer = 0;
		twinkleCounter = 0;

		onTwinkleFinished = onFinished;
	}

	public void Reset() {
		if(!isInited) {
			Init();
		}

		ResetLightLamps(false);
		myStatus = EmMyStatus.Idle;
		timer = twinkleLightTime + twinkleDarkTime;
	}
}
