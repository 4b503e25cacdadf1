/*
 * Coordinates a row of digit reels. While playing, Update steps each reel still spinning; once all
 * have stopped, it starts the neon lamp twinkle, whose callback sends OnSlotRunFinished to
 * msgReceiver. Reels spin at constant speed until a reward value is set, so SetRewardValue has to
 * follow Play.
 */
using UnityEngine;

public class SlotMachineAnimationCtrl : MonoBehaviour {
	public SlotMachineNumberCtrl[] numberCtrlArray;
	public GameObject msgReceiver;

	public NeonLampAnimation neonLampAnima;
	public int initialNumber;

	public bool testBtn;
	public bool testSetValue;

//	---------------------------------
	private bool isPlaying;
    private int rewardValue;


	public bool IsPlaying {
		get { return isPlaying; }
	}

	private void Update() {
		if(testBtn) {
			testBtn = false;
			Play();
		}

		if(testSetValue) {
			testSetValue = false;
			SetRewardValue(123);
		}

		if(isPlaying) {
			int count = 0;

			for(int i = 0; i != numberCtrlArray.Length; i++) {
				SlotMachineNumberCtrl numCtrl = numberCtrlArray[i];
				if(numCtrl.isPlaying) {
					numCtrl.ManualUpdate();
				}
				else {
					count++;
				}
			}

			// A reel that stops during this frame is counted on the next one.
			isPlaying = !(count == numberCtrlArray.Length);
			if(!isPlaying) {
				PlayFinished();
			}
		}
	}

	private void PlayFinished() {
		neonLampAnima.PlayTwinkle(OnNeonLampTwinkeFinished);
	}

	public void OnNeonLampTwinkeFinished() {
		msgReceiver.SendMessage("OnSlotRunFinished");
	}

	public void Play() {
		isPlaying = true;

		for(int i = 0; i != numberCtrlArray.Length; i++) {
			numberCtrlArray[i].BeginPlay();
		}

		neonLampAnima.PlayLightPointMove(false);

        rewardValue = 0;
	}

	public void Stop() {
		isPlaying = false;
	}

	public void Reset() {
        isPlaying = false;
        rewardValue = 0;

		int num = initialNumber;
		for(int i = 0; i != numberCtrlArray.Length; i++) {
			// Digits go least significant first; e.g. 123 on three reels gives reels 0, 1 and 2
			// the digits 3, 2 and 1. Extra digits are dropped and missing ones are 0.
			numberCtrlArray[i].Reset(num % 10);
			num /= 10;
		}

		neonLampAnima.Reset();
	}

	public void SetRewardValue(int value) {
        rewardValue = value;

		int num = rewardValue;
		for(int i = 0; i != numberCtrlArray.Length; i++) {
			numberCtrlArray[i].SetRewardNumber(num % 10);
			num /= 10;
		}
	}
}
