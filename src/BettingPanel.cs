/*
 * Drives a timed betting activity panel. SetData fills in the cost, the minimum reward, the plays
 * left or the VIP level needed, and a countdown derived from the server's remaining time; when
 * that time runs out it switches to the ended header. A play click deducts the cost locally, sends
 * the bet and starts the reels after a short delay. The server reward is cached in rewardValue and
 * pushed to the reels by whichever of the two arrives second. OnSlotRunFinished credits it and
 * shows the dialog.
 */
using UnityEngine;

public class BettingPanel : UIPanelCtrlBase {
	/// <summary>
	/// Non-null only while the panel is open; OnPlayRewardReceived and OnSlotRunFinished both check
	/// it.
	/// </summary>
	public static BettingPanel instance;

	public float slotRunDelayTime = 0.1f;

	// ---------------- Header Enabled ------------------
	public GameObject activityEnabePage;
	public UILabel labelCost;
	public UILabel labelPossibleReward;
	public UILabel labelRemainTimes;
	public UILabel labelInsufficientVIP;
	public UILabel labelCountdown;
	// Reward Dialog
	public GameObject rewardDialog;
	public UILabel labelReward;

	// ---------------- Header Diasabled ------------------
	public GameObject activityDisablePage;
	public GameObject activityEndTip;
	public UILabel labelTotalIncome;

	// ---------------- Body --------------------
	public UISuperGrid listGrid;
	public GameObject prefabBettingItem;

	// ---------------- Footer ------------------
	public UnityEngine.Animation joystickAnima;
	public SlotMachineAnimationCtrl slotMachineAnima;

	//Image 
	public UITextureCtrl showImage;


	// ------------------ Private Fields___ -------------------------
	private long countDown;
	private long preSecondTime;
	/// <summary>
	/// Set from the play click until the reward dialog closes; it blocks new plays and the data and
	/// list refreshes.
	/// </summary>
	private bool isPlayJoystickPulled;
	private float slotRunCountdown;
	private int playCost;
    private int rewardValue;

	protected override void _OnOpen (params object[] obj) {
		instance = this;

		countDown = 0;
		slotRunCountdown = 0f;

		isPlayJoystickPulled = false;
		slotMachineAnima.Reset();
        rewardValue = 0;

		BettingLogic.OnPanelOpened();
		SetData();

		slotMachineAnima.neonLampAnima.PlayLightPointMove(true);

		if(showImage!=null)
			showImage.SetTexture(9000037);
		
	}

	protected override void _OnClose () {
		instance = null;
        // OnSlotRunFinished credits only while instance is set, so a known reward that is still
        // spinning is credited here.
        if (slotMachineAnima.IsPlaying && rewardValue>0) {
			BettingLogic.ChangeRoleDiamond(rewardValue);
            rewardValue = 0;

			Debug.Log("Add Diamond when panelClose");
            slotMachineAnima.Reset();
        }
		slotMachineAnima.neonLampAnima.Reset();
	}

	public void Update() {
		// Update Activity Remain Time Countdown
		if(countDown > 0) {
			long now = System.DateTime.Now.Ticks;
			// 10,000,000 ticks are one second, so the label refreshes once per second.
			if(now - preSecondTime >= 10000000L) {
				// The time is recomputed from the server value rather than decremented, so it
				// cannot drift. Ticks divided by 10,000 give milliseconds since the data arrived;
				// e.g. 30,000 elapsed from a surplustime of 90,000 leaves 60,000.
				countDown = (now - BettingLogic.dataGetTime) / 10000L;
				countDown = BettingLogic.bettingData.surplustime - countDown;

				preSecondTime = System.DateTime.Now.Ticks;
				if(countDown >= 0){
					SetTime(countDown);
				}else{
					SetActivityEnd(true);
				}
			}
		}

		// Update joystick pulled countdown, then start the slot machine
		if(slotRunCountdown > 0) {
			slotRunCountdown -= Time.deltaTime;
			if(slotRunCountdown <= 0) {
				slotMachineAnima.Play();

                // Play clears the reels' reward digits, so a reward that arrived during the delay
                // must be set after Play.
                if (rewardValue > 0) {
                    slotMachineAnima.SetRewardValue(rewardValue);
                }
			}
		}
	}

	// On Panel opened, set the activity-data-related text
	public void SetData() {
		GC_Get_MammonInfo_Msg data = BettingLogic.bettingData;

		int vipPlayTimes = RoleDataCenter.GetVipPrivilegeTemplateVo().mammon;
		// E.g. an allowance of 5 with 2 left gives 3 played, and the next play uses template 4.
		int playedTimes = vipPlayTimes - data.surpluscount;

		countDown = 0;
		// Without remaining time or a template for another play, countDown stays 0 and SetTime
		// shows the ended header.
		if(data.surplustime > 0 && playedTimes < mammonTemplateVODataCenter.instance.array.Length) {
			long now = System.DateTime.Now.Ticks;
			countDown = (now - BettingLogic.dataGetTime) / 10000L;
			countDown = BettingLogic.bettingData.surplustime - countDown;
		}

		if(countDown > 0) {
			mammonTemplateVO jackPotVO = mammonTemplateVODataCenter.GetTemplateVO(playedTimes + 1, true);
			if(jackPotVO != null) {
				playCost = jackPotVO.useUp;
				labelCost.text = jackPotVO.useUp.ToString();
				labelPossibleReward.text = string.Format("{0}{1}"
				                                         , jackPotVO.lowerLimit1
				                                         , StormLocalization.Get("ID_General_AtLeast"));
				if(playedTimes < vipPlayTimes) {
					labelRemainTimes.gameObject.SetActive(true);
					labelInsufficientVIP.gameObject.SetActive(false);

					labelRemainTimes.text = data.surpluscount.ToString();
				}
				else {
					labelRemainTimes.gameObject.SetActive(false);
					labelInsufficientVIP.gameObject.SetActive(true);

					labelInsufficientVIP.text = GetRequiredVIP(playedTimes);
				}
			}
			
			preSecondTime = System.DateTime.Now.Ticks;
		}

		SetTime(countDown);
	}

	/// <summary>
	/// Formats the message for the first VIP template, in array order, that is above the current
	/// level and whose allowance exceeds playedTimes; returns empty if none does.
	/// </summary>
	private string GetRequiredVIP(int playedTimes) {
		int curVip = RoleDataCenter.roleInfoData.roleInfoBean.vipLv;

		VipPrivilegeTemplateVO[] vipArray = VipPrivilegeTemplateVODataCenter.instance.array;
		foreach(VipPrivilegeTemplateVO vo in vipArray) {
			if(vo.mammon > playedTimes
			   && vo.vipLv > curVip) {
				return string.Format( StormLocalization.Get("Betting_InsufficientVIP" )
				                     , vo.vipLv);
			}
		}

		return string.Empty;
	}

	public void SetTime(long countDown) {
		if(countDown > 0) {
			// E.g. 90,061,000 ms gives 1 day, 1 hour, 1 minute and 1 second; once a day or more
			// remains, seconds are not shown.
			long countDay = countDown / 86400000L;
			countDown -= countDay * 86400000L;
			long countHour = countDown / 3600000L;
			countDown -= countHour * 3600000L;
			long countMin = countDown / 60000L;
			countDown -= countMin * 60000L;
			long countSec = countDown / 1000L;

			SetActivityEnd(false);

			if(countDay != 0){
				labelCountdown.text = string.Format(StormLocalization.Get("ID_General_TimeFormat2") , countDay, countHour, countMin);
			}else{
				labelCountdown.text = string.Format(StormLocalization.Get("ID_General_TimeFormat1") , countHour, countMin, countSec);
			}
		}else{
			SetActivityEnd(true);
		}
	}

	private void SetActivityEnd(bool isEnd) {
		if(isEnd) {
			// Hide Enabled-Header
			activityEnabePage.SetActive(false);
			// Enable Disabled-Header
			activityDisablePage.SetActive(true);
			activityEndTip.SetActive(true);
			// Show Activity Income
			labelTotalIncome.text = BettingLogic.bettingData.totaldiamond.ToString();
		}else{
			if(!activityEnabePage.activeSelf) {
				activityEnabePage.SetActive(true);
			}

			if(activityDisablePage.activeSelf) {
				activityDisablePage.SetActive(false);
			}
		}
	}

	public void OnPlayerDataReceived() {
		if(!isPlayJoystickPulled) {
			SetData();
		}
	}

	public void OnPlayRewardReceived(int diamond) {
		// With the panel closed, the reward goes straight to the reels. With it open, the reward
		// is cached and applied now only if the reels already run; otherwise Update applies it
		// when they start.
		if (instance == null) {
			slotMachineAnima.SetRewardValue(diamond);
			Debug.Log("Add Diamond after panelClose");
		} else {
			// Cache reward
			rewardValue = diamond;

			// Give Immediate reward
			if (slotMachineAnima.IsPlaying) {
				slotMachineAnima.SetRewardValue(rewardValue);
			}
		}
	}

	public void OnPlayerMsgReceived() {
		if(!isPlayJoystickPulled) {
			listGrid.SetInfoList<Rolemammon>(BettingLogic.playerBettingMsgList,
			                                 prefabBettingItem,
			                                 false,
			                                 false);
		}
	}

	public void OnPlayBtnClicked() {
		GC_Get_MammonInfo_Msg dataBeforeClick = BettingLogic.bettingData;
		if(dataBeforeClick.surplustime <= 0) {
			UIPopTipsManager.PopText(StormLocalization.Get("Betting_lable_time_1"),true,"ffffff");
			return;
		}

		if(dataBeforeClick.surpluscount == 0) {
			int vipPlayTimes = RoleDataCenter.GetVipPrivilegeTemplateVo().mammon;
			// With no plays left this equals the allowance. Templates beyond it mean a higher VIP
			// level adds plays, so the VIP message is shown.
			int playedTimes = vipPlayTimes - dataBeforeClick.surpluscount;
			if(playedTimes < mammonTemplateVODataCenter.instance.array.Length) {
				UIPopTipsManager.PopText(labelInsufficientVIP.text, true,"ffffff");
			}
			else {
				// No vip related
				UIPopTipsManager.PopText(StormLocalization.Get("Betting_lable_time_1"),true,"ffffff");
			}
			return;
		}

		if(!isPlayJoystickPulled) {
			// Too few diamonds opens MaterialOriginPanel instead of playing.
			if(playCost > RoleDataCenter.roleInfoData.roleResBean.diamond) {
				UIPanelManagerGlobal.GetInstance().OpenPanel("MaterialOriginPanel", new object[] { 0, EItemType.Diamond });
				return;
			}
			// Set-up countdown and animation status
            rewardValue = 0;
            joystickAnima.Play();
			isPlayJoystickPulled = true;
			slotRunCountdown = slotRunDelayTime;
			// Send msg to server
			MammonCGMessage.CG_Mammon_Betting(true);
			BettingLogic.ChangeRoleDiamond(-playCost);
		}
	}

	public void OnSlotRunFinished() {
		if (instance != null) {
			rewardDialog.SetActive(true);
			labelReward.text = rewardValue.ToString();
			BettingLogic.ChangeRoleDiamond(rewardValue);
			UIPanelManagerGlobal.GetInstance().yuanBaoEffect.Play();
		}
	}

	public void OnRewardDialogClicked() {
		rewardDialog.SetActive(false);
		// Cleared before SetData and OnPlayerMsgReceived, since both skip while it is set.
		isPlayJoystickPulled = false;

		SetData();
		OnPlayerMsgReceived();

		slotMachineAnima.neonLampAnima.PlayLightPointMove(true);
	}
}
