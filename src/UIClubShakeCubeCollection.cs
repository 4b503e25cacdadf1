/*
 * Animates a row of dice result images. ShowShakeAwardResult gives the slots not yet shown the
 * hero image for new awards and random faces for the rest, shrinks them and starts forward
 * playback; ChangeAwardResult starts reverse playback. Update plays one slot's tweens per step,
 * from the last index down to 0. preShakeDiceCount keeps the number of slots already shown between
 * calls.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIClubShakeCubeCollection : MonoBehaviour
{
	public const float TWEEN_bETWEEN_TIME = 0.18f;
	public static string[] szPointImg = {
			"dice1",
			"dice2",
			"dice3",
			"dice4",
			"dice5"
	};
    public static string szHeroImg = "dian_jiang_fu";
	public List<UIImageCtrl> shakeCubeResultLst;
	
	[HideInInspector]
	public List<TweenPosition> tweenPositionLst;
	[HideInInspector]
	public List<TweenScale> tweenScaleLst;
	public bool isplay;
	public bool isReversePlay;
	public int playBeginNum;
	public int playEndNum;
	private float timer=0;

	[HideInInspector]
	public int preShakeDiceCount; 

	void Start()
	{
		isplay = false;
		tweenPositionLst = new List<TweenPosition>();
		tweenScaleLst = new List<TweenScale>();
		foreach (UIImageCtrl item in shakeCubeResultLst) {
			tweenPositionLst.Add(item.gameObject.GetComponent<TweenPosition>());
			tweenScaleLst.Add(item.gameObject.GetComponent<TweenScale>());
		}
		preShakeDiceCount = 0;
	}

	public void ShowShakeAwardResult(int rewardAwardCount)
	{
		gameObject.SetActive (true);
		// Example with 5 slots, 2 shown earlier and 3 awards now: awardCounter is 1 and playEndNum
		// is 2. Slots 3-4 stay visible at full size, slot 2 gets the hero image, and slots 1 and 0
		// get random faces.
		int awardCounter = rewardAwardCount - preShakeDiceCount;
		playBeginNum = 0;
		playEndNum = shakeCubeResultLst.Count - preShakeDiceCount - 1;
		preShakeDiceCount = rewardAwardCount;
		for (int i = playEndNum+1; i < shakeCubeResultLst.Count; i++)
		{
			shakeCubeResultLst[i].gameObject.SetActive(true);
			shakeCubeResultLst[i].gameObject.transform.localScale = Vector3.one;
		}
		System.Random random= new System.Random();
		for (int i = playEndNum; i >playBeginNum -1; i--) {
			if(awardCounter>0){
				shakeCubeResultLst[i].uiSprite.spriteName = szHeroImg;
			}
			else{
				// Next(0,5) returns 0-4, one index into the five face names.
				int point = random.Next(0,5);
				shakeCubeResultLst[i].uiSprite.spriteName = szPointImg[point];
			}
			awardCounter--;
			shakeCubeResultLst[i].gameObject.transform.localScale = Vector3.zero;
		}
		isplay=true;
	}
	
	public void ChangeAwardResult(int rewardAwardCount)
	{
		gameObject.SetActive (true);
		playBeginNum = 0;
		playEndNum = shakeCubeResultLst.Count - preShakeDiceCount - 1;
		for (int i = 0; i < playEndNum; i++) {
			shakeCubeResultLst[i].gameObject.transform.localScale = Vector3.one;
		}
		isReversePlay = true;
	}
	
	void Update()
	{
		if (isplay || isReversePlay) {
			// The timer adds Time.timeScale each frame, so at scale 1 it passes 0.18 on every
			// frame and one slot starts per frame.
			timer+=Time.timeScale;
			if(timer>=TWEEN_bETWEEN_TIME){
				timer = 0;
				if(playBeginNum>playEndNum)
				{
					isplay=false;
					isReversePlay = false;
					return;
				}
				if(isplay){
					tweenPositionLst[playEndNum].gameObject.SetActive(true);
					tweenPositionLst[playEndNum].PlayForward();
					tweenScaleLst[playEndNum].PlayForward();
				}else if(isReversePlay){
					tweenPositionLst[playEndNum].gameObject.SetActive(true);
					tweenPositionLst[playEndNum].PlayReverse();
					tweenScaleLst[playEndNum].PlayReverse();
				}
                playEndNum--;
            }

        }
    }
}
