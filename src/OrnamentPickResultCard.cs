/*
 * Runs one face-down reward card. After InitUI, a pulse loop repeatedly scales the card up and
 * back down until it is opened. A click is forwarded by SendMessage to the handler given in
 * SetMsgAndHandler. That handler is expected to call OpenCard with a card template id, which fills
 * the award icon and schedules the flip animation. The isOpen flag is shared by OpenCard and the
 * pulse loop, and it is what stops the pulsing.
 */
using UnityEngine;

public class OrnamentPickResultCard : MonoBehaviour {
	public UIIconCtrl awardItem;
	public int index;
    public TurnCardCtrl turnCard;

	private GameObject handler;
	private string openMsg;
	private bool isOpen;

	public static Vector3 CARD_BIG_SCALE = new Vector3(1.1f,1.1f,1.1f);
	public static Vector3 CARD_NORMAL_SCALE = Vector3.one;
	public const float TWEENCARD_INTERVAL = 2;
	public const float TWEENCARD_TIME = 0.1f;

	public void StopCoroutineToShowCardInfo(){
		StopAllCoroutines ();
		transform.localScale = Vector3.one;
	}
	
	public void InitUI(){
		CancelInvoke ();
		// CancelInvoke drops pulses or flips still pending from an earlier round. Starts are then
		// staggered by index: 0 starts at 0s, 1 at 0.6s, and 2 at 1.2s.
		Invoke ("PlayTweenAnimation", 0.3f * index * 2);
		awardItem.SetNone ();
		isOpen = false;
        turnCard.InitUI();
	}
	
	public void SetMsgAndHandler(GameObject hand, string msg) {
		handler = hand;
		openMsg = msg;
	}
	
	public void OnBtnOpenCardClicked() {
		if (handler != null && !string.IsNullOrEmpty(openMsg)) {
			handler.SendMessage(openMsg,this);
		}
	}
	
	/// <summary>
	/// Once a card is open, further calls are ignored until InitUI clears isOpen. The flip itself
	/// is delayed by delayTime.
	/// </summary>
	public void OpenCard(int id, float delayTime = 0) {
		if (isOpen) {
			return;
		}
		isOpen = true;
		transform.localScale = CARD_NORMAL_SCALE;
		CardTemplateVO cardTempVo= CardTemplateVODataCenter.GetTemplateVO(id, true);
		if (cardTempVo != null) {
			RewardData reward = new RewardData();
			reward.rewardCount = cardTempVo.itmeNum;
			reward.rewardId = cardTempVo.itmeID;
			reward.rewardKind = cardTempVo.itmeType;
			CommonItemInfoBundle commItemBundle = MaterialOriginPanel.GetCommonItemInfo(reward.rewardKind, reward.rewardId, false);
			commItemBundle.ownCount = reward.rewardCount;

			awardItem.SetInfoWithJudge(commItemBundle);
			//when the card's item type is YuanBao, we play the effect of gold
			if (cardTempVo.itmeType ==2 && delayTime == 0) {
				UIPanelManagerGlobal.GetInstance().yuanBaoEffect.Play();
			}
		} else {
			Debug.LogError("翻牌的id不存在，id = " + id);
		}
		Invoke ("PlayTurnCardAnimation", delayTime);
	}
	
	private void PlayTurnCardAnimation () {
        turnCard.PlayTurnCardAni();
	}
	
	/// <summary>
	/// One pulse cycle grows the card over 0.1s, shrinks it over 0.1s, and then waits 2s before
	/// growing again. Each step checks isOpen, so opening the card ends the loop at its next step.
	/// </summary>
	private void PlayTweenAnimation() {
		transform.localScale = CARD_NORMAL_SCALE;
		if(!isOpen){
			TweenScale.Begin(gameObject,TWEENCARD_TIME,CARD_BIG_SCALE);
			Invoke("PlayTweenSmallAnimation",TWEENCARD_TIME);
		}
	}
	
	private void PlayTweenSmallAnimation(){
		if(!isOpen){
			TweenScale.Begin(gameObject,TWEENCARD_TIME,CARD_NORMAL_SCALE);
			Invoke("PlayTweenAnimation",TWEENCARD_INTERVAL);
		}
		else{
			transform.localScale = CARD_NORMAL_SCALE;
		}
	}
}
