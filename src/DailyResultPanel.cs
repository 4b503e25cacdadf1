/*
 * Plays the daily-instance victory sequence and handles the follow-up actions. On open, every
 * element is hidden and the animations are chained through callbacks: title, three stars, award
 * grid, then the OK button. After the OK button, the remaining challenge count is requested and
 * either the refight button or the grey refight button is shown. A challenge-response callback
 * registered on open starts the next daily battle when the server accepts. Both callbacks are
 * removed on close or once that battle starts.
 */
using UnityEngine;
using System.Collections.Generic;

public class DailyResultPanel : UIPanelCtrlBase
{
	public FbJieSuanWinTitleAnimation titleAnimation;
	public FbJieSuanStarAnimation starAnimation;
	public FbJieSuanWinAwardGridAnimation awardGridAnimation;
	public FbJieSuanWinBtnAnimation okBtnAnimation;
	public FbJieSuanWinBtnAnimation refightBtnAnimation;
	public FbJieSuanWinBtnAnimation refightGrayBtnAnimation;
	public UILabel lblRefightTimes;
    public VipPrivilegeTipCtrl vipPrivilegeCtrl;
	public Transform challegeTimesGroup;
	#region awards
    public AwardGridCtrl awardGrid;
	#endregion

	private GC_War_End_Msg resultMsg;
	public static Vector3 NormalPosition = new Vector3(39, -182, 0);
	public static Vector3 CenterPosition = new Vector3(174, -182, 0);
	#region MonoBehaviour functions
    public bool test = false;
    /// <summary>
    /// Debug hook: setting test in the inspector replays the sequence once with the last message.
    /// </summary>
    void Update() {
        if (test) {
			SetData(resultMsg);
            test = false;
        }
    }
	#endregion

	void InitUI()
	{
        titleAnimation.gameObject.SetActive(false);
		starAnimation.gameObject.SetActive(false);
		awardGridAnimation.gameObject.SetActive(false);
        okBtnAnimation.gameObject.SetActive(false);
        refightBtnAnimation.gameObject.SetActive(false);
		refightGrayBtnAnimation.gameObject.SetActive(false);
        vipPrivilegeCtrl.gameObject.SetActive(false);
		challegeTimesGroup.gameObject.SetActive(false);
		
	}

	protected override void _OnOpen(params object[] obj)
	{
		// Needs the war-end message as the first argument. Without it, nothing is shown and no
		// callback is registered.
		if(obj.Length == 0)
		{
			Debug.LogError("params error");
			return;
		}
			
		GC_War_End_Msg msg = (GC_War_End_Msg)obj[0];
		
		SetData(msg);

		DynamicDataCenter.RequestData(EmDataType.DAILY_INSTANCE_CHALLEGE, Challege);
	}

	protected override void _OnClose()
	{
		base._OnClose();
		RemoveCallBack();
	}
	void RemoveCallBack()
	{
		DynamicDataCenter.RemoveCallBack(EmDataType.DAILY_INSTANCE_CHALLEGE_TIME, ChallegeTime);
		DynamicDataCenter.RemoveCallBack(EmDataType.DAILY_INSTANCE_CHALLEGE, Challege);
	}

	void SetData(GC_War_End_Msg data)
	{
		InitUI();
		resultMsg = data;
		
		if(data == null)
		{
			Debug.LogError("account data is null");
			return;
		}
		
		ShowTitle();
	}

    public void ShowTitle() {
        titleAnimation.gameObject.SetActive(true);
		titleAnimation.Play(ShowStar);
    }
	
	public void ShowStar() {
        starAnimation.gameObject.SetActive(true);
		starAnimation.Play(3, ShowAwardGrid);
    }

	public void ShowAwardGrid() {
        awardGridAnimation.gameObject.SetActive(true);
		// Only the first rewards entry is shown. With no entries the grid is left unchanged, but
		// the animation still moves on to the OK button.
		if(resultMsg.RewardsList != null && resultMsg.RewardsList.Count > 0)
		{
			List<RewardData> awards = new List<RewardData>();
			foreach(RewardData reward in resultMsg.RewardsList[0].rewardDataList)
			{
				awards.Add(reward);
			}
			awardGrid.ShowAwards(awards);
		}
		awardGridAnimation.Play(ShowOKBtn);
    }

	public void ShowOKBtn() {
		okBtnAnimation.Play(true, null);
		DynamicDataCenter.RequestData(EmDataType.DAILY_INSTANCE_CHALLEGE_TIME, ChallegeTime);
    }

	public void ShowRefightBtn() {
		refightGrayBtnAnimation.gameObject.SetActive(false);
		refightBtnAnimation.Play(true, null);
    }
	
	public void ShowRefightGrayBtn() {
		refightBtnAnimation.gameObject.SetActive(false);
		refightGrayBtnAnimation.Play(true, null);
    }

	void ChallegeTime(params object[] paras)
	{
		if(DailyInstanceDataCenter.ChanllegeTimes > 0)
			ShowRefightBtn();
		else
			ShowRefightGrayBtn();
		challegeTimesGroup.gameObject.SetActive(true);
		// The count text uses one color tag when challenges remain and a different one at zero.
		string color = DailyInstanceDataCenter.ChanllegeTimes>0?"[5eff19]{0}[-]":"[ff1f00]{0}[-]";
		lblRefightTimes.text = string.Format(color,DailyInstanceDataCenter.ChanllegeTimes);
        vipPrivilegeCtrl.SetCtrl();
        // The count group sits beside the VIP tip when SetCtrl leaves the tip visible; otherwise
        // it moves to the centered position.
        if (vipPrivilegeCtrl.gameObject.activeSelf) {
			challegeTimesGroup.transform.localPosition = NormalPosition;
		}else{
			challegeTimesGroup.transform.localPosition = CenterPosition;
        }
	}
	
	void Challege(params object[] paras)
	{
		if(paras.Length <= 0)
			return;
		GC_WarDaily_Challenge_Msg msg = (GC_WarDaily_Challenge_Msg)paras[0];
		
		// Only feedback code 1000 starts the battle; any other code is ignored here.
		if(msg.feedback == 1000)
		{
			DailyInstanceDataCenter.SetInstance(DailyInstanceDataCenter.curInstance);
			BattleNormalSetVO	battle = StaticDataCenter.GetBattleNormalTemplate(DailyInstanceDataCenter.curInstance.battleID);
			Main.StartBattleScene(BattleType.DAILY_BATTLE, battle.waveID);
			RemoveCallBack();
        }
	}

	public void OnAddChallegeClick()
	{
		int curBuyTimes = DailyInstanceDataCenter.BuyTime;
		int vipLv = RoleDataCenter.roleInfoData.roleInfoBean.vipLv;
		// cantBuyClicks is the purchase limit of level vipLv+1. The loop then scans the array from
		// index vipLv+1 for the first entry with a higher limit. For example, limits 2, 2, 4 give
		// nextBuyClicks 4.
		int cantBuyClicks = VipPrivilegeTemplateVODataCenter.GetTemplateVO(vipLv+1).buyDailyInstance;
		int nextBuyClicks = 0;
		int nextVipLevel = -1;

		VipPrivilegeTemplateVO vo = null;
		for(int i = vipLv+1; i < VipPrivilegeTemplateVODataCenter.instance.array.Length; i ++)
		{
			vo = VipPrivilegeTemplateVODataCenter.instance.array[i];
			if(vo.buyDailyInstance > cantBuyClicks)
			{
				nextBuyClicks = vo.buyDailyInstance;
				nextVipLevel = vo.vipLv;
				break;
			}
		}
		// A purchase is refused only when the bought count has reached that limit and vipLv
		// exceeds nextVipLevel. The second condition holds whenever the scan found nothing,
		// because nextVipLevel stays -1.
		if(curBuyTimes >= cantBuyClicks && (vipLv > nextVipLevel))
		{
			UIPopTipsManager.PopText (StormLocalization.Get("DailyInstanceCannotBuy"), true, "ffffff");
			return;
		}
		int needMoney = 0;
		foreach(BattleResetTemplateVO resetVo in BattleResetTemplateVODataCenter.instance.array)
		{
			// The price is the useUp of the reset entry with battleType 3 whose frequency equals
			// the next purchase number. If several entries match, the last one wins; if none
			// match, the price stays 0.
			if(resetVo.battleType == 3 && curBuyTimes + 1 == resetVo.frequency)
			{
				needMoney = resetVo.useUp;
			}
		}
		UIPanelManagerGlobal.GetInstance().OpenPanel("UIDailyBuyChallege", needMoney, gameObject, "buyChallege");
    }

	public void buyChallege()
	{
		TDDebug.LogUI("buyChallege");
		WarDailyCGMessage.CG_WarDaily_Buy(1, true);
	}

	public void RefightBtnClicked()
	{
		// Checks the remaining challenges and stamina locally before sending the request; the
		// reply arrives in Challege.
		if(DailyInstanceDataCenter.ChanllegeTimes <= 0)
		{
			MUtils.ShowNotice(StormLocalization.Get("DailyInstanceChallegeLess"), null, null, null, string.Empty, string.Empty);
			return;
		}
		int physical = RoleDataCenter.strengthEnergyInfo.physical;
		BattleNormalSetVO	battle = StaticDataCenter.GetBattleNormalTemplate(DailyInstanceDataCenter.curInstance.battleID);
		if(physical < battle.powerCast)
		{
			MUtils.ShowNotice(StormLocalization.Get("Fb_Wave_Physical_NotEnough"));
			return;
		}
		WarDailyCGMessage.CG_WarDaily_Challenge(DailyInstanceDataCenter.curInstance.ID, true);
	}

	public void OnBtnReturnToCityClicked()
	{		
		Main.SetChangeScenePanel("DailyInstance");
		Main.StartCityScene();
	}
}
