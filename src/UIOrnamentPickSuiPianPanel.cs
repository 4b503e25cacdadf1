/*
 * Shows the ornaments whose fragments can be grabbed, the selected ornament's fragments, and
 * buttons to compose, grab in one key, or run an automatic grab-then-compose loop. The grid is
 * built only after both the ORNAMENT_IN_SLOT and ORNAMENTCHIPS_INFO callbacks have fired, which
 * receiveInSlot and receiveChips track. The automatic loop runs on the static autoStep: Update
 * calls StartAutoQiangDuo while it is STEP_START, which requests a role list and moves to
 * STEP_REQUEST_PLAYER. SetAutoGrabRoleInfoList then grabs from a role of type 2 and moves to
 * STEP_FIVE_TIMES, and SetAutoGrabResult collects the rewards and sets STEP_START again. The loop
 * ends in StartAutoCompose once every fragment is in the bag, or through StopAutoQiangDuo on
 * STEP_CANCEL or low energy.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIOrnamentPickSuiPianPanel : MonoBehaviour
{
	public const string SPRITE_BUTTON_GREEN = "Button_TY_03";
	public const string SPRITE_BUTTON_GREY = "Button_TY_B01";
	public const string SPRITE_BUTTON_ORANGE = "Button_TY_01";
	public const string SPRITE_BUTTON_PURPLE = "Button_TY_02";
	/// <summary>
	/// Values of autoStep; only STEP_START makes Update advance the loop, and STEP_CANCEL is
	/// checked at the top of StartAutoQiangDuo and SetAutoGrabRoleInfoList to end it.
	/// </summary>
	public const int STEP_STOP = 0;
	public const int STEP_START = 1;
	public const int STEP_REQUEST_PLAYER = 2;
	public const int STEP_FIVE_TIMES = 3;
	public const int STEP_COMPOSE = 4;
	public const int STEP_CANCEL = 5;
	/// <summary>
	/// Delays in seconds for the Invoke calls in OnBtnHeChengClicked: the effect starts at 0.5 s
	/// and the compose request goes at 1.2 s; CancelInvoke in OnClose drops any still pending.
	/// </summary>
	public const float DelaySendMsgToServerTime = 1.2f;
	public const float DelayAniPlayTime = 0.5f;
	public UISuperGrid grid;
	public GameObject prefabOrnamentListItem;
	public GameObject suiPianObj;
	public UIOrnamentSuiPianCollection suipianItems;
	public UIButton btnMianZhan;
	public UILabel lblMianZhanCD;
	public UIButton btnHeCheng;
	public UILabel labelHeCheng;
	public UIButton btnOneKeyPick;
	public UIIconCtrl iconTargetOrnament;
	public UIOrnamentMianZhanPanel mianzhanPanel;
	public UIParticleEffect composeEffect;
	public UILabel lblOneKeyPickOrnamentNotice;	
	public UIToggle toggleConsumeJingLi;
	public UILabel lblOneKeyOpenNotice;
	public GameObject objOneKeyPickConfirmPanel;
	[HideInInspector]
	public long mianZhanCDTime = -1;
	private List<OrnamentDataInfo> dataList = new List<OrnamentDataInfo>();
	private OrnamentDataInfo ornamentDataInfo;
	private int composeResultTempID;
	/// <summary>
	/// Reset in OnClose so that a reopen waits for fresh data of both kinds before building the
	/// grid.
	/// </summary>
	private bool receiveInSlot = false;
	private bool receiveChips = false;
	/// <summary>
	/// Lowest VIP level whose template has automaticSnatch 1; it stays 0 if none has it, which lets
	/// every VIP level pass the checks.
	/// </summary>
	private int OnekeyPickOpenVipLev;
	public static int autoStep;
	public static bool canCompose;
	/// <summary>
	/// Energy when the automatic loop starts; StopAutoQiangDuo turns it into the amount spent.
	/// </summary>
	public static int startEnergy;
	/// <summary>
	/// Counts grab results that contained a fragment during one automatic run.
	/// </summary>
	public static int qiangDuoNumber;
	public static bool isOneKeyPicking = false;

	void Update()
	{
		if (mianZhanCDTime > 0)
		{
			float tempTime = Time.realtimeSinceStartup - RoleDataCenter.lastUpdateNoWarTime;
			// Recomputed each frame from the stored snapshot, not decremented. Example: nowarTime
			// 60000 and 2.7 s since lastUpdateNoWarTime gives (long)2.7 = 2, so 60000 - 2000 =
			// 58000 and the label shows 58 seconds.
			mianZhanCDTime = RoleDataCenter.roleInfoData.roleInfoBean.nowarTime - (long)tempTime * 1000;
			lblMianZhanCD.text = MUtils.GetTimeString(mianZhanCDTime / 1000);
			if (mianZhanCDTime <= 0)
			{
				lblMianZhanCD.text = StormLocalization.Get("avoidBattleDes");
				// At zero the stored no-war time is refreshed and the countdown stops at -1.
				RoleDataCenter.UpdateNoWarTime();
				mianZhanCDTime = -1;
			}
		}
		// Runs StartAutoQiangDuo on every frame the step is STEP_START, so each pass must change
		// autoStep to keep it from repeating.
		if (autoStep == STEP_START)
		{
			StartAutoQiangDuo();
		}
	}

	public void OnOpen(OrnamentDataInfo info)
	{
		// A null argument keeps the previous selection.
		if (info != null)
		ornamentDataInfo = info;
		SetOneKeyPickFuncOpenVipLev();
		OnBtnCloseOneKeyPickPanel();
		// Stays hidden until UpdateGridUI activates it once both data sets have arrived.
		gameObject.SetActive(false);
		mianzhanPanel.ClosePanel();
		// Registers four callbacks; OnClose removes the same four through
		// RequestDataFromDataCenter(false).
		RequestDataFromDataCenter(true);
	}

	public void OnClose()
	{
		gameObject.SetActive(false);
		RequestDataFromDataCenter(false);
		RoleDataCenter.UpdateNoWarTime();
		receiveInSlot = false;
		receiveChips = false;
		isOneKeyPicking = false;
		// Drops any compose request or effect still scheduled by OnBtnHeChengClicked.
		CancelInvoke();
	}

	private void RequestDataFromDataCenter(bool active)
	{
		if (active)
		{
			DynamicDataCenter.RequestData(EmDataType.PLAYERINFO, SetMianZhanCD, true);
			DynamicDataCenter.RequestData(EmDataType.ORNAMENT_IN_SLOT, ReceiveInSlot, true);
			DynamicDataCenter.RequestData(EmDataType.ORNAMENTCHIPS_INFO, ReceiveChips, true);
			DynamicDataCenter.RequestData(EmDataType.PLAYERINFO, SetOneKeyPickInfo, true);
		}
		else
		{
			DynamicDataCenter.RemoveCallBack(EmDataType.PLAYERINFO, SetMianZhanCD);
			DynamicDataCenter.RemoveCallBack(EmDataType.ORNAMENT_IN_SLOT, ReceiveInSlot);
			DynamicDataCenter.RemoveCallBack(EmDataType.ORNAMENTCHIPS_INFO, ReceiveChips);
			DynamicDataCenter.RemoveCallBack(EmDataType.PLAYERINFO, SetOneKeyPickInfo);
		}
	}

	private void ReceiveInSlot(params object[] objs)
	{
		receiveInSlot = true;
		// Both flags stay true until OnClose, so after the first build, either callback alone
		// rebuilds the grid.
		if (receiveInSlot && receiveChips)
		{
			UpdateGridUI();
		}
	}

	private void ReceiveChips(params object[] objs)
	{
		receiveChips = true;
		if (receiveInSlot && receiveChips)
		{
			UpdateGridUI();
		}
	}

	private void SetMianZhanCD(params object[] objs)
	{
		RoleDataCenter.UpdateNoWarTime();
		// A positive value starts the countdown in Update.
		mianZhanCDTime = RoleDataCenter.roleInfoData.roleInfoBean.nowarTime;
		if (mianZhanCDTime <= 0)
		{
			lblMianZhanCD.text = StormLocalization.Get("avoidBattleDes");
		}
	}

	private void UpdateGridUI()
	{
		gameObject.SetActive(true);
		dataList.Clear();
		// With a null list, suiPianObj is hidden and the grid is left empty, so nothing gets
		// selected.
		List<OrnamentsTemplateVO> shiPingPickItems = OrnamentDataCenter.GetShiPingPickItems();

		if (shiPingPickItems != null)
		{
			for (int i = 0; i < shiPingPickItems.Count; i++)
			{
				OrnamentDataInfo data = new OrnamentDataInfo();
				data.ornamentsTempVO = shiPingPickItems[i];
				dataList.Add(data);
			}
			suiPianObj.SetActive(true);
		}
		else
		{
			suiPianObj.SetActive(false);
		}

		// The list is sorted before binding, so grid indices follow the sorted order; item clicks
		// are routed to SelectDataItem by name.
		dataList.Sort(OrnamentDataInfo.PickShowSortFunc);
		grid.ClearObjList();
		grid.SetInfoList<OrnamentDataInfo>(dataList, prefabOrnamentListItem, false, false);
		grid.SetCallBackFunction(gameObject, "SelectDataItem", true);

		if (dataList.Count != 0)
		{
			// Reselects the previously chosen ornament, or the first row when there is none.
			SelectEquipmentDataItem(ornamentDataInfo);
		}
	}

	private void SelectEquipmentDataItem(OrnamentDataInfo data)
	{
		if (data == null)
		{
			SelectDataItemInfo(0, grid.itemInfoList[0].mDataBase as OrnamentDataInfo);
			return;
		}


		// Finds the position of the row with the same ornamentsID; ttindex ends equal to
		// itemInfoCount when there is no match. Example: IDs [12, 7, 30] with data 7 give 1; data
		// 99 gives 3, which falls back to row 0 below.
		int ttindex = 0;
		for (int i = 0; i < grid.itemInfoCount; i++)
		{
			UISuperGridItemInfo itemInfo = grid.itemInfoList[i];
			OrnamentDataInfo ornamentData = (OrnamentDataInfo)itemInfo.mDataBase;
			if (ornamentData.ornamentsTempVO.ornamentsID == data.ornamentsTempVO.ornamentsID)
			{
				break;
			}
			ttindex++;
		}

		if (ttindex < grid.itemInfoCount)
		{
			for (int i = 0; i < grid.itemInfoCount; i++)
			{
				OrnamentDataInfo ornamentData = grid.itemInfoList[i].mDataBase as OrnamentDataInfo;
				if (ornamentData.ornamentsTempVO.ornamentsID == data.ornamentsTempVO.ornamentsID)
				{
					SelectDataItemInfo(i, ornamentData);
					return;
				}
			}
		}

		if (ttindex >= grid.itemInfoCount)
		{
			ttindex = 0;
		}
		SelectDataItemInfo(ttindex, grid.itemInfoList[ttindex].mDataBase as OrnamentDataInfo);
	}

	private void SelectDataItemInfo(int index, OrnamentDataInfo info)
	{
		// Kept both locally and in OrnamentDataCenter, where the parent panel and the automatic
		// loop read it.
		OrnamentDataCenter.curQiangDuoOrnamentInfo =  ornamentDataInfo = info;
		grid.SelectItem(index);
		SetSuiPianDetailData(info);
	}

	private void SelectDataItem(OrnamentPackItemCtrl ctrl)
	{
		SelectDataItemInfo(ctrl.nDataIndex, (OrnamentDataInfo)ctrl.ornamentData);
	}

	public void SetSuiPianDetailData(OrnamentDataInfo data)
	{
		// The title is the localized name wrapped in the grade's colour code and closed with [-].
		iconTargetOrnament.SetInfoWithJudge(string.Format("{0}{1}[-]", MUtils.GetHeroQualityColor(ornamentDataInfo.ornamentsTempVO.grade), StormLocalization.Get(ornamentDataInfo.ornamentsTempVO.nameID)), 0, ornamentDataInfo.ornamentsTempVO.piture, ornamentDataInfo.ornamentsTempVO.grade, 0, null, ornamentDataInfo.ornamentsTempVO.isGold == 1, false, -1);
		suipianItems.SetData(ornamentDataInfo);
		btnHeCheng.gameObject.SetActive(true);
		btnOneKeyPick.gameObject.SetActive(false);
		// Sets the static canCompose read by the compose and auto buttons. When Main.myIcon is 1,
		// the compose button stays visible and only its label changes; otherwise, too few chips
		// swaps it for the one-key button.
		if (OrnamentDataCenter.IsOrnmentChipsEnough(ornamentDataInfo.ornamentsTempVO))
		{
			canCompose = true;
			if (Main.myIcon == 1)
			{
				btnHeCheng.normalSprite = SPRITE_BUTTON_ORANGE;
				labelHeCheng.text = StormLocalization.Get("Bag_button_Synthesis");
			}else
			{
				btnHeCheng.normalSprite = SPRITE_BUTTON_GREEN;
				labelHeCheng.text = StormLocalization.Get("Bag_button_Synthesis");
			}
		}
		else
		{
			canCompose = false;
			if (Main.myIcon == 1)
			{
				labelHeCheng.text = StormLocalization.Get("OrnamentPick_btnLabel");
			}else
			{
				btnHeCheng.gameObject.SetActive(false);
				btnOneKeyPick.gameObject.SetActive(true);
			}
		}
	}

	public void OnBtnMianZhanClicked()
	{
		mianzhanPanel.OpenAndSetData();
	}

	public void OnBtnHeChengClicked()
	{
		if (ornamentDataInfo!= null && ornamentDataInfo.ornamentsTempVO!=null)
		{
			if (Main.myIcon == 1)
			{
				// With myIcon 1, this button runs the automatic flow instead of a single compose.
				OnBtnAutoClicked();
			}
			else if (canCompose)
			{
				// Input is blocked while the effect plays; the ID is saved now so the delayed
				// SendComposeMsgToServer sends this ornament even if the selection changes.
				ForceInputPanel.ShowForceInputPanel(true);
				suipianItems.PlayEffect();
				composeResultTempID = ornamentDataInfo.ornamentsTempVO.ornamentsID;
				Invoke("SendComposeMsgToServer", DelaySendMsgToServerTime);
				Invoke("PlayItemComposeEffect", DelayAniPlayTime);
			}
		}
	}

	public void SetOneKeyPickInfo(params object[] objs)
	{
		if (RoleDataCenter.roleInfoData.roleInfoBean.vipLv < OnekeyPickOpenVipLev)
		{
			lblOneKeyOpenNotice.text = string.Format(StormLocalization.Get("OrnamentPick_OneKeyPick_openVip"), OnekeyPickOpenVipLev);
		}
		else
		{
			lblOneKeyOpenNotice.text = string.Empty;
		}
	}

	public void SetOneKeyPickFuncOpenVipLev()
	{
		// The first entry in template order that has automaticSnatch 1 wins.
		foreach (VipPrivilegeTemplateVO vipVO in VipPrivilegeTemplateVODataCenter.instance.array)
		{
			if (vipVO.automaticSnatch == 1)
			{
				OnekeyPickOpenVipLev = vipVO.vipLv;
				break;
			}
		}
	}

	public void OnBtnOneKeyPickClicked()
	{
		//一键抢夺功能判断
		if (RoleDataCenter.roleInfoData.roleInfoBean.vipLv < OnekeyPickOpenVipLev)
		{
			MUtils.ShowNotice(string.Format(StormLocalization.Get("OrnmentPick_OneKeyPick_VipLev"), OnekeyPickOpenVipLev), delegate() {
				UIPanelManagerMainCity.GetInstance().OpenPanel(UIPanelDefine.UIRechargePanel);
			}, null);
		}
		else if (RoleDataCenter.strengthEnergyInfo.energy < StaticDataCenter.GetConstVO().energyConsumption && BagDataCenter.GetItemNumByID(StaticDataCenter.GetConstVO().energyCode) < 1)
		{
			UIPanelManagerMainCity.GetInstance().OpenPanel("StrengthEnergyBuyPanel", 6);
		}
		else
		{
			lblOneKeyPickOrnamentNotice.text = string.Format(StormLocalization.Get("OrnmentPick_OneKeyPick_ConfirmNotice"), string.Format("{0}{1}[-]", MUtils.GetHeroQualityColor(ornamentDataInfo.ornamentsTempVO.grade), StormLocalization.Get(ornamentDataInfo.ornamentsTempVO.nameID)));
			objOneKeyPickConfirmPanel.gameObject.SetActive(true);
		}
	}

	public void OnBtnComfirmOneKeyPickClicked()
	{
		OnBtnCloseOneKeyPickPanel();
		// With the toggle off, energy must cover energyConsumption; with it on, that check is
		// skipped and 1 is sent instead of 0.
		if (!toggleConsumeJingLi.value && RoleDataCenter.strengthEnergyInfo.energy < StaticDataCenter.GetConstVO().energyConsumption)
		{
			UIPanelManagerMainCity.GetInstance().OpenPanel("StrengthEnergyBuyPanel", 6);
			return;
		}
		isOneKeyPicking = toggleConsumeJingLi.value;
		OrnamentCGMessage.CG_Grab_OrnamentsChip(toggleConsumeJingLi.value ? 1 : 0, ornamentDataInfo.ornamentsTempVO.ornamentsID, 3, true);
	}

	public void OnBtnCloseOneKeyPickPanel()
	{
		objOneKeyPickConfirmPanel.gameObject.SetActive(false);
	}

	//自动合成
	public void OnBtnAutoClicked()
	{
		if (canCompose)
		{
			StartAutoCompose();
		}
		else
		{
			// Snapshot energy, reset the counter and clear collected rewards before the loop
			// starts.
			startEnergy = RoleDataCenter.strengthEnergyInfo.energy;
			qiangDuoNumber = 0;
			CommonRewardPanel.Clear();
			StartAutoQiangDuo();
		}
	}

	public void StartAutoCompose()
	{
		if (ornamentDataInfo == null || ornamentDataInfo.ornamentsTempVO == null)
		{
			return;
		}
		autoStep = STEP_COMPOSE;
		// Fragment IDs are ornamentsID * 100 + 1 to stack. minChipsNum ends as the smallest count,
		// or 0 if any fragment is missing. Example: ornamentsID 12, stack 3, counts 4, 2, 5 for
		// 1201 to 1203 give 2 compose requests.
		int minChipsNum = int.MaxValue;
		OrnamentsTemplateVO ornamentVO = ornamentDataInfo.ornamentsTempVO;
		OrnamentChipsDataInfo info = null;
		for(int i = 0; i < ornamentVO.stack; i++)
		{
			info = OrnamentDataCenter.GetOrnamentChipsInBag(ornamentVO.ornamentsID * 100 + i + 1);
			if (info == null)
			{
				minChipsNum = 0;
			}
			else if (minChipsNum > info.OrnamentChipsInfo.count)
			{
				minChipsNum = info.OrnamentChipsInfo.count;
			}
		}
		// The effect plays once, then one single-ID request is sent for each compose the bag
		// allows.
		suipianItems.PlayEffect();
		composeResultTempID = ornamentDataInfo.ornamentsTempVO.ornamentsID;
		PlayItemComposeEffect();
		for (int i = 0; i < minChipsNum; i++)
			SendComposeMsgToServer();
	}

	public static void StopAutoQiangDuo()
	{
		// Turns the snapshot into energy spent. Example: start 100, now 60 gives 40, and the tip
		// shows 40 / 2 = 20. The summary appears only if rewards were collected, but the step
		// resets in every case.
		startEnergy -= RoleDataCenter.strengthEnergyInfo.energy;
		if (CommonRewardPanel.rewardList.Count > 0)
		{
			string shipingName = StormLocalization.Get(OrnamentDataCenter.curQiangDuoOrnamentInfo.ornamentsTempVO.nameID);
			string tips = string.Format(StormLocalization.Get("OrnamentPick_AutoPick_Get_tips"), shipingName, (startEnergy/2), qiangDuoNumber);

			CommonRewardPanel.ShowList(tips);
		}
		autoStep = STEP_STOP;
	}

	public void StartAutoQiangDuo()
	{
		if (autoStep == STEP_CANCEL)
		{
			StopAutoQiangDuo();
			return;
		}
		OrnamentsTemplateVO ornamentVO = OrnamentDataCenter.curQiangDuoOrnamentInfo.ornamentsTempVO;
		// The first fragment that is missing or at zero becomes the target; energy below the cost
		// opens the shop and ends the loop.
		for(int i = 0; i < ornamentVO.stack; i++)
		{
			OrnamentChipsDataInfo info = OrnamentDataCenter.GetOrnamentChipsInBag(ornamentVO.ornamentsID * 100 + i + 1);
			if (info == null || info.OrnamentChipsInfo.count == 0)
			{
				if (RoleDataCenter.strengthEnergyInfo.energy < StaticDataCenter.GetConstVO().energyConsumption)
				{
					UIPanelManagerMainCity.GetInstance().OpenPanel("StrengthEnergyBuyPanel", 6);
					StopAutoQiangDuo();
					return;
				}

				// SetAutoGrabRoleInfoList reads this target when the role-list reply arrives.
				OrnamentDataCenter.curQiangDuoSPItemVO = OrnamentsTemplateVODataCenter.GetTemplateVO(ornamentVO.ornamentsID * 100 + i + 1, true);
				OrnamentCGMessage.CG_Grab_RoleList(OrnamentDataCenter.curQiangDuoSPItemVO.ornamentsID, 0, true);
				autoStep = STEP_REQUEST_PLAYER;
				return;
			}
		}
		// Every fragment is present, so the loop moves to composing.
		StartAutoCompose();
	}

	public static void SetAutoGrabRoleInfoList(GC_Grab_RoleInfoList_Msg msg)
	{
		if (autoStep == STEP_CANCEL)
		{
			StopAutoQiangDuo();
			return;
		}
		List<RoleInfo> infoList = msg.grabRoleInfoList;
		// Only the first role with type 2 is grabbed from.
		foreach (RoleInfo info in infoList)
		{
			if (info.type == 2)
			{
				OrnamentCGMessage.CG_Grab_OrnamentsChip(info.rolekey, OrnamentDataCenter.curQiangDuoSPItemVO.ornamentsID, 2, true);
				autoStep = STEP_FIVE_TIMES;
				return;
			}
		}
	}

	public static void SetAutoGrabResult(GC_Grab_Result_Msg msg)
	{
		// Every reward is added to CommonRewardPanel, and a card is added as its item. The loop
		// stops at the first group containing a fragment, so qiangDuoNumber rises at most once per
		// result and later groups are not added.
		if (msg.rewardsList != null && msg.rewardsList.Count > 0)
		{
			foreach (RewardsList rewardsList in msg.rewardsList)
			{
				foreach (RewardData rewardData in rewardsList.rewardDataList)
				{
					CommonRewardPanel.AddItem(rewardData.rewardKind, rewardData.rewardId, rewardData.rewardCount);
				}
				if(rewardsList.cardId > 0 ){//将卡牌转为道具
					CardTemplateVO cardvo = CardTemplateVODataCenter.GetTemplateVO(rewardsList.cardId, true);
					CommonRewardPanel.AddItem(cardvo.itmeType, cardvo.itmeID, cardvo.itmeNum);
				}
				if (OrnamentQiangDuoResultpanel.HasSPInRewardList(rewardsList.rewardDataList))
				{
					qiangDuoNumber++;
					break;
				}
				else if (OrnamentQiangDuoResultpanel.HasSPInCard(rewardsList.cardId))
				{
					qiangDuoNumber++;
					break;
				}
			}
		}
		// Lets the next Update continue the loop.
		autoStep = STEP_START;
	}

	private void SendComposeMsgToServer()
	{
		// The ornament ID is recorded in OrnamentDataCenter before the request is sent.
		OrnamentDataCenter.ComposeOrnamentID = composeResultTempID;
		List<int> ids = new List<int>();
		ids.Add(composeResultTempID);
		OrnamentCGMessage.CG_Streng_Compose(ids, true);
	}

	public void PlayItemComposeEffect()
	{

		if (composeEffect != null)
		{
			composeEffect.Play();
		}
	}

	public void OpenOrnamentDetailInfoPanel()
	{
		if (ornamentDataInfo != null && ornamentDataInfo.ornamentsTempVO != null)
		{
			UIPanelManagerGlobal.GetInstance().OpenPanel("OrnamentDetailPanel", 0, ornamentDataInfo.ornamentsTempVO);
		}
	}

	public void OnClickFindPathItem()
	{
		UIPanelManagerGlobal.GetInstance().OpenPanel("MaterialOriginPanel", StaticDataCenter.GetConstVO().ornamentobtain, EItemType.ornaments, false);
	}

	public void OnBtnComposeAllOrnamentChips()
	{
		List<int> ornamentIds = new List<int>();
		foreach (OrnamentDataInfo ornamentData in dataList)
		{
			// Each ID is added once per possible compose, so a single request carries them all.
			// Example: two of A and one of B give [A, A, B].
			int numj = OrnamentDataCenter.IsOrnmentChipsEnoughReturnNum(ornamentData.ornamentsTempVO);
			for (int i = 0; i < numj; i++)
			{
				ornamentIds.Add((int)ornamentData.ornamentsTempVO.ornamentsID);
			}
		}
		// When nothing can be composed, a tip is shown and no request is sent.
		if (ornamentIds.Count == 0)
		{
			UIPopTipsManager.PopText(StormLocalization.Get("Ornament_no_Can_Compose"), true, "ffffff");
			return;
		}
		// The flag is set before the request goes out.
		OrnamentDataCenter.isOneKeyCompose= true;
		OrnamentCGMessage.CG_Streng_Compose(ornamentIds, true);
	}
}
