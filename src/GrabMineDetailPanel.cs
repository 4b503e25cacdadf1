/*
 * Shows one mine's occupant, output and helpers, and offers the grab, help, give-up and set-time
 * actions that fit the player's role. _OnOpen takes a mine id, fills the cost labels, draws an
 * empty placeholder, subscribes to server data events and starts a polling coroutine. The one-mine
 * data event lands in RefreshOneMineInfo, while the other events and the coroutine only ask the
 * server again through RefreshMine_Player. RefreshOneMineInfo stores the message in CurrentMsg and
 * derives CurrentPlayerStatus. SetButtonShow reads that status to wire buttons whose handlers read
 * CurrentMsg when clicked. _OnClose unsubscribes, stops polling and clears that state.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GrabMineDetailPanel : UIPanelCtrlBase
{
	/// <summary>
	/// Role of the local player on the shown mine; SetButtonShow uses it to choose which buttons to
	/// wire.
	/// </summary>
	public enum PlayerStatus
	{
		None,
		MineOwner,
		MineHelper
	}

	/// <summary>
	/// Seconds between periodic requests in ContinuiToGetMineData: passTime counts 0..39 and wraps
	/// at 40, so a request goes out on open and every 40 ticks after.
	/// </summary>
	private const int RefreshDataTime = 40;

	private int currentMineId;

	public UILabel TitleLabel;

	public UILabel NameLabel;

	public UILabel VipLabel;

	public UILabel FightLabel;

	public UILabel ContinueTimeLabel;

	public UILabel RewardLabel;

	public UILabel RewardDescLabel;

	public UILabel NowRewardLabel;

	public UILabel CanGrabRewardLabel;

	public UILabel GrabRewardRateLabel;

	public UILabel TiedLabel;

	public GameObject SelfMark;

	public GameObject HelperContainer;

	public GameObject EmptyHelperSign;

	public UIEventListener Btn_set;

	public UIEventListener Btn_grab;

	public UILabel Btn_grabCostLabel;

	public UIImageCtrl Btn_grabImg;

	public UIEventListener Btn_grab2;

	public UILabel Btn_grab2CostLabel;

	public UIImageCtrl Btn_grab2Img;

	public UIEventListener Btn_grabhelp;

	public UIEventListener Btn_cancel;

	public GameObject Btn_cancelLb1;

	public GameObject Btn_cancelLb2;

	public UILabel helperDesc;

	public UILabel wholeDesc;

	private GC_Mine_Data_Msg CurrentMsg;

	private mineTemplateVO Currentmt;

	private produceTemplateVO OneHourProduce;

	/// <summary>
	/// Reset to None on each data refresh and on close; SetButtonShow and the Btn_set handler read
	/// it.
	/// </summary>
	private GrabMineDetailPanel.PlayerStatus CurrentPlayerStatus = GrabMineDetailPanel.PlayerStatus.None;

	/// <summary>
	/// Ticks counted by the coroutine since the last periodic request; zeroed on open and on close.
	/// </summary>
	private int passTime;

	/// <summary>
	/// Seconds in one day; when the occupation timer reaches it, or two seconds later, the
	/// coroutine requests fresh data.
	/// </summary>
	private int allSecOneday = 86400;

	/// <summary>
	/// Owner's chosen occupation length in seconds (setTime hours × 3600, so 2 hours gives 7200); 0
	/// disables the coroutine's check.
	/// </summary>
	private int settimeSec;

	/// <summary>
	/// Set in Start and read through GetInstance; _OnClose does not clear it.
	/// </summary>
	private static GrabMineDetailPanel _instance;

	/// <summary>
	/// Helper slot views filled by index in SetHelperInfo; slots past the helper count stay hidden.
	/// </summary>
	public List<SingleHelperInfo> grabHelperList = new List<SingleHelperInfo>();

	private static UILogPanel.handlefunc ht;

	public static GrabMineDetailPanel GetInstance()
	{
		return GrabMineDetailPanel._instance;
	}

	private void Start()
	{
		GrabMineDetailPanel._instance = this;
		this.OneHourProduce = StaticDataCenter.GetProduceDataByID(1);
		constantTemplateVO templateVO = constantTemplateVODataCenter.GetTemplateVO(1, true);
		mineTemplateVO templateVOByAreaId = StaticDataCenter.GetTemplateVOByAreaId(1, true);
		mineTemplateVO templateVOByAreaId2 = StaticDataCenter.GetTemplateVOByAreaId(2, true);
		// The summary line quotes the cost of the first mine of area 1 and of area 2.
		this.wholeDesc.text = string.Format(StormLocalization.Get("GrabMineDetail_Tips_GrabCostAndGet"), templateVOByAreaId.costnum, templateVOByAreaId2.costnum);
		// helpproduce is divided by 100 with integer division before "%" is appended, so 1000
		// shows "10%" and 150 shows "1%".
		this.helperDesc.text = string.Format(StormLocalization.Get("GrabMineDetail_Tips_helperDesc"), templateVO.helpproduce / 100 + "%");
		this.EmptyHelperSign.SetActive(true);
		// Set-time opens only for the owner of a loaded mine and receives the current message;
		// with no data, or for anyone else, a tip is shown instead.
		this.Btn_set.onClick = delegate(GameObject go)
		{
			if (this.CurrentMsg == null)
			{
				UIPopTipsManager.PopText(StormLocalization.Get("GrabMineDetail_Tips_SetTimeWithEmpty"), true, "ffffff");
			}
			else if (this.CurrentPlayerStatus != GrabMineDetailPanel.PlayerStatus.MineOwner)
			{
				UIPopTipsManager.PopText(StormLocalization.Get("GrabMineDetail_Tips_SetTimeWithOwner"), true, "ffffff");
			}
			else
			{
				UIPanelManagerMainCity.GetInstance().OpenPanel("GrabMineSetTimePanel", new object[]
				{
					this.CurrentMsg
				});
			}
		};
	}

	protected override void _OnOpen(params object[] obj)
	{
		base._OnOpen(obj);
		this.passTime = 0;
		// obj[0] must be the mine id as a boxed int, or the cast throws.
		this.currentMineId = (int)obj[0];
		this.Currentmt = StaticDataCenter.GetMineDataByID(this.currentMineId);
		this.TitleLabel.text = StormLocalization.Get(this.Currentmt.name);
		coinTemplateVO templateVO = coinTemplateVODataCenter.GetTemplateVO(this.Currentmt.costtype, true);
		// Both grab buttons show the same cost and currency icon; SetButtonShow decides which
		// action each one gets.
		this.Btn_grabCostLabel.text = this.Currentmt.costnum.ToString();
		this.Btn_grabImg.SetImage(templateVO.piture);
		this.Btn_grab2CostLabel.text = this.Currentmt.costnum.ToString();
		this.Btn_grab2Img.SetImage(templateVO.piture);
		// With no arguments this draws the empty placeholder and hides every action button until
		// the server answers.
		this.RefreshOneMineInfo(new object[0]);
		// Only the one-mine event carries a message to draw; every other mine event just triggers
		// a new request for this mine, and that reply arrives back through this event.
		DynamicDataCenter.RequestData(EmDataType.GetOneMine_Data, new DynamicDataCenter.DataReceiveDelegate(this.RefreshOneMineInfo), true);
		DynamicDataCenter.RequestData(EmDataType.Mine_KickPlayer, new DynamicDataCenter.DataReceiveDelegate(this.RefreshMine_Player), true);
		DynamicDataCenter.RequestData(EmDataType.OccupyMineSuccess, new DynamicDataCenter.DataReceiveDelegate(this.RefreshMine_Player), true);
		DynamicDataCenter.RequestData(EmDataType.HelpMineSuccess, new DynamicDataCenter.DataReceiveDelegate(this.RefreshMine_Player), true);
		DynamicDataCenter.RequestData(EmDataType.GiveUpMine, new DynamicDataCenter.DataReceiveDelegate(this.RefreshMine_Player), true);
		DynamicDataCenter.RequestData(EmDataType.HelperGiveUpMine, new DynamicDataCenter.DataReceiveDelegate(this.RefreshMine_Player), true);
		DynamicDataCenter.RequestData(EmDataType.GrabMineSettime, new DynamicDataCenter.DataReceiveDelegate(this.RefreshMine_Player), true);
		// Started by name so _OnClose can stop it with the same string.
		base.StartCoroutine("ContinuiToGetMineData");
	}

	public void RefreshMine_Player(params object[] paras)
	{
		// Only sends the request; the panel redraws when the reply arrives through the
		// GetOneMine_Data callback.
		GrabMineDataCenter.GetSingleMineDataFromServer(this.currentMineId);
	}

	/// <summary>
	/// Redraws from paras[0], a GC_Mine_Data_Msg, or from nothing when paras is null or empty. A
	/// null message hides all actions, and a message with uid 0 is an unoccupied mine. Otherwise
	/// the panel shows the occupant, fatigue-adjusted fight power, output, helpers and timer, with
	/// buttons chosen by the player's role.
	/// </summary>
	private void RefreshOneMineInfo(params object[] paras)
	{
		this.CurrentPlayerStatus = GrabMineDetailPanel.PlayerStatus.None;
		this.CurrentMsg = ((paras == null || paras.Length == 0) ? null : ((GC_Mine_Data_Msg)paras[0]));
		if (this.CurrentMsg == null || this.CurrentMsg.uid == 0L)
		{
			this.SelfMark.SetActive(false);
			this.NameLabel.text = string.Empty;
			this.VipLabel.gameObject.SetActive(false);
			this.VipLabel.text = string.Format("V{0}", 0);
			this.FightLabel.text = string.Empty;
			this.TiedLabel.text = string.Empty;
			this.TiedLabel.gameObject.SetActive(false);
			this.ContinueTimeLabel.text = "00:00:00";
			produceTemplateVO dataByID = StaticDataCenter.GetProduceDataByID(1);
			// Base rate for an empty mine: first-row units scaled by the mine ratio in
			// ten-thousandths, e.g. 60 × 15000 / 10000 = 90 per minute.
			int absValuesTime = dataByID.produceunittimenum * this.Currentmt.ratio / 10000;
			this.RewardLabel.text = string.Format(StormLocalization.Get("GrabMineDetail_RewardPerMinute"), absValuesTime);
			this.NowRewardLabel.text = string.Empty;
			this.CanGrabRewardLabel.text = string.Empty;
			this.GrabRewardRateLabel.text = string.Empty;
			this.RewardDescLabel.text = string.Empty;
			this.settimeSec = 0;
			for (int i = 0; i < this.grabHelperList.Count; i++)
			{
				this.grabHelperList[i].gameObject.SetActive(false);
			}
			// Without a message there is nothing to act on, so every button stays hidden.
			if (this.CurrentMsg == null)
			{
				this.SetButtonShow(true, false);
				return;
			}
			// uid 0 means no occupant, and the occupy button is offered; SetButtonShow reads
			// CurrentMsg.helperList here, so the message must carry a list.
			this.SetButtonShow(false, true);
		}
		else
		{
			this.settimeSec = this.CurrentMsg.setTime * 3600;
			this.NameLabel.text = this.CurrentMsg.name;
			this.SelfMark.SetActive(false);
			// This name match only drives the self marker; SetHelperInfo sets the status again by
			// role key before the buttons are built.
			if (RoleDataCenter.roleInfoData.roleInfoBean.name.Equals(this.CurrentMsg.name))
			{
				this.CurrentPlayerStatus = GrabMineDetailPanel.PlayerStatus.MineOwner;
				this.SelfMark.SetActive(true);
			}
			if (this.CurrentMsg.viplvl > 0)
			{
				this.VipLabel.gameObject.SetActive(true);
				this.VipLabel.text = string.Format("V{0}", this.CurrentMsg.viplvl);
			}
			else
			{
				this.VipLabel.gameObject.SetActive(false);
				this.VipLabel.text = string.Format("V{0}", this.CurrentMsg.viplvl);
			}
			// The produce row is the number of occupied hours rounded up, at least 1: time 0 gives
			// row 1, 5400 s (1.5 h) gives row 2, and 7200 s also gives row 2.
			float num = (float)this.CurrentMsg.time / 3600f;
			num = ((num <= 0f) ? 1f : num);
			produceTemplateVO produceDataByID = StaticDataCenter.GetProduceDataByID(Mathf.CeilToInt(num));
			// fatigue is in hundredths of a percent: 2000 gives 20, shown as the fatigue percent,
			// and fight power 10000 becomes (int)(10000 × 0.8) = 8000.
			if (produceDataByID.fatigue > 0)
			{
				float num2 = (float)produceDataByID.fatigue / 100f;
				int num3 = (int)((float)this.CurrentMsg.fightPower * (1f - num2 / 100f));
				this.FightLabel.text = string.Format("{0}", num3);
				this.TiedLabel.gameObject.SetActive(true);
				this.TiedLabel.text = string.Format(StormLocalization.Get("GrabMineDetail_FightLabel"), num2);
			}
			else
			{
				this.FightLabel.text = this.CurrentMsg.fightPower.ToString();
				this.TiedLabel.text = string.Empty;
			}
			this.SetProduceInfo(produceDataByID);
			// The robbable rate shown is rob/100 with integer division, or 0 while the mine has
			// produced nothing.
			int num4 = (this.CurrentMsg.outPut == 0) ? 0 : (produceDataByID.rob / 100);
			this.NowRewardLabel.text = this.CurrentMsg.outPut.ToString();
			this.CanGrabRewardLabel.text = this.CurrentMsg.caRob.ToString();
			this.GrabRewardRateLabel.text = string.Format(StormLocalization.Get("GrabMineDetail_NowRewardLabel"), num4);
			// Must run before SetButtonShow, because it decides CurrentPlayerStatus.
			this.SetHelperInfo();
			this.EmptyHelperSign.SetActive(this.CurrentMsg.helperList.Count == 0);
			// Starting value of the timer that ContinuiToGetMineData advances each second.
			this.ContinueTimeLabel.text = MUtils.GetTimeString(this.CurrentMsg.time);
			this.SetButtonShow(false, false);
		}
	}

	/// <summary>
	/// Hides all four action buttons and drops their handlers so that none from an earlier state
	/// stays live. Unless HideButtom is set, it then shows the buttons for CurrentPlayerStatus;
	/// isEmptyMine only matters for status None.
	/// </summary>
	private void SetButtonShow(bool HideButtom = false, bool isEmptyMine = false)
	{
		this.Btn_grab.gameObject.SetActive(false);
		this.Btn_grab2.gameObject.SetActive(false);
		this.Btn_grabhelp.gameObject.SetActive(false);
		this.Btn_cancel.gameObject.SetActive(false);
		this.Btn_grab.onClick = null;
		this.Btn_grab2.onClick = null;
		this.Btn_grabhelp.onClick = null;
		this.Btn_cancel.onClick = null;
		if (HideButtom)
		{
			return;
		}
		switch (this.CurrentPlayerStatus)
		{
		case GrabMineDetailPanel.PlayerStatus.None:
			// With three helpers no one can join, so only grab2 is offered, wired to loot rather
			// than occupy.
			if (this.CurrentMsg.helperList.Count == 3)
			{
				this.Btn_grab2.gameObject.SetActive(true);
				this.Btn_grab2.onClick = delegate(GameObject go)
				{
					this.OccupyMineAction(false, go);
				};
			}
			else if (isEmptyMine)
			{
				this.Btn_grab2.gameObject.SetActive(true);
				this.Btn_grab2.onClick = delegate(GameObject go)
				{
					this.OccupyMineAction(true, go);
				};
			}
			else
			{
				this.Btn_grab.gameObject.SetActive(true);
				this.Btn_grabhelp.gameObject.SetActive(true);
				this.Btn_grab.onClick = delegate(GameObject go)
				{
					this.OccupyMineAction(false, go);
				};
				this.Btn_grabhelp.onClick = new UIEventListener.VoidDelegate(this.HelpMineAction);
			}
			break;
		// Owner and helper share the cancel button; Btn_cancelLb1 and Btn_cancelLb2 switch its
		// label, and after confirmation the handler sends the give-up message that matches the
		// role.
		case GrabMineDetailPanel.PlayerStatus.MineOwner:
			this.Btn_cancel.gameObject.SetActive(true);
			this.Btn_cancelLb1.SetActive(true);
			this.Btn_cancelLb2.gameObject.SetActive(false);
			this.Btn_cancel.onClick = delegate(GameObject go)
			{
				MUtils.ShowNotice(StormLocalization.Get("GrabMineDetail_IsConfirmToGiveUp"), delegate
				{
					MineCGMessage.CG_Mine_GiveUp(this.CurrentMsg.mineId, true);
				}, null);
			};
			break;
		case GrabMineDetailPanel.PlayerStatus.MineHelper:
			this.Btn_cancel.gameObject.SetActive(true);
			this.Btn_cancelLb2.SetActive(true);
			this.Btn_cancelLb1.SetActive(false);
			this.Btn_cancel.onClick = delegate(GameObject go)
			{
				MUtils.ShowNotice(StormLocalization.Get("GrabMineDetail_IsConfirmToGiveUp"), delegate
				{
					MineCGMessage.CG_Mine_Helper_GiveUp(this.CurrentMsg.mineId, true);
				}, delegate
				{
				});
			};
			break;
		}
	}

	/// <summary>
	/// Joins as a helper only if the mine has fewer than three helpers and the player holds no mine
	/// in this area. The clicked button is then hidden, so the request cannot be sent twice before
	/// the reply redraws the panel.
	/// </summary>
	private void HelpMineAction(GameObject go)
	{
		if (this.CurrentMsg.helperList.Count == 3)
		{
			UIPopTipsManager.PopText(StormLocalization.Get("GrabMineDetail_ShowTips_helpersIsFull"), true, "ffffff");
			return;
		}
		if (this.IsHaveSameTypeMine())
		{
			return;
		}
		MineCGMessage.CG_Mine_Help(this.CurrentMsg.mineId, true);
		go.SetActive(false);
	}

	/// <summary>
	/// Cost is checked first. Cost type 5 uses physical strength and opens the purchase panel when
	/// short. Cost type 2 uses diamonds and opens recharge, or shows the unlock tip while function
	/// 7 is closed. Any other cost type is not checked here. Only then is the one-mine-per-area
	/// rule applied and occupy (empty) or loot sent.
	/// </summary>
	private void OccupyMineAction(bool isEmpty, GameObject go)
	{
		if (this.Currentmt.costtype == 5)
		{
			if (RoleDataCenter.strengthEnergyInfo.physical < this.Currentmt.costnum)
			{
				UIPanelManagerMainCity.GetInstance().OpenPanel("StrengthEnergyBuyPanel", new object[]
				{
					5
				});
				return;
			}
		}
		else if (this.Currentmt.costtype == 2 && RoleDataCenter.roleInfoData.roleResBean.diamond < this.Currentmt.costnum)
		{
			if (!RoleDataCenter.IsFunctionOpened(7))
			{
				NewFunctionTemplateVO templateVO = NewFunctionTemplateVODataCenter.GetTemplateVO(7, true);
				MUtils.ShowNotice(StormLocalization.Get(templateVO.clickTips), null, null);
				return;
			}
			UIPanelManagerMainCity.GetInstance().OpenPanel(UIPanelDefine.UIRechargePanel, new object[0]);
			return;
		}
		if (this.IsHaveSameTypeMine())
		{
			return;
		}
		if (isEmpty)
		{
			MineCGMessage.CG_Mine_Occupy(this.CurrentMsg.mineId, true);
		}
		else
		{
			GrabMineDataCenter.IsGrabPvpSuccess = false;
			MineCGMessage.CG_Mine_Loot(this.CurrentMsg.mineId, true);
		}
		go.SetActive(false);
	}

	/// <summary>
	/// Returns true, after a tip naming the area, when either of the first two entries in the
	/// player's mine list lies in this mine's area. Later entries are not checked, and a null
	/// CurrentMineMsg or a zero mine id counts as no mine.
	/// </summary>
	private bool IsHaveSameTypeMine()
	{
		bool result = false;
		List<MyMineInfo> list = new List<MyMineInfo>();
		if (GrabMineDataCenter.CurrentMineMsg != null)
		{
			list = GrabMineDataCenter.CurrentMineMsg.infoList;
		}
		int num = 0;
		if (list.Count > 0)
		{
			num = list[0].mineId;
		}
		if (num > 0)
		{
			mineTemplateVO mineDataByID = StaticDataCenter.GetMineDataByID(num);
			if (mineDataByID.areaid == this.Currentmt.areaid)
			{
				result = true;
			}
		}
		int num2 = 0;
		if (list.Count > 1)
		{
			num2 = list[1].mineId;
		}
		if (num2 > 0)
		{
			mineTemplateVO mineDataByID2 = StaticDataCenter.GetMineDataByID(num2);
			if (mineDataByID2.areaid == this.Currentmt.areaid)
			{
				result = true;
			}
		}
		if (result)
		{
			// areaid is 1-based: area 1 reads MineAreaNameList[0].
			UIPopTipsManager.PopText(string.Format(StormLocalization.Get("GrabMineDetail_ShowTips_HaveOwnMine"), GrabMineDataCenter.MineAreaNameList[this.Currentmt.areaid - 1]), true, "ffffff");
		}
		return result;
	}

	/// <summary>
	/// With no time bonus, no helpers and no global mine bonus, the rate is computed from pt and
	/// the mine ratio and no breakdown is shown. Otherwise the server's speed is shown, with the
	/// non-zero bonuses in brackets.
	/// </summary>
	private void SetProduceInfo(produceTemplateVO pt)
	{
		int timeAddition = this.CurrentMsg.timeAddition;
		// Each helper adds 10, so two helpers show 20.
		float num = (float)(10 * this.CurrentMsg.helperList.Count);
		int mineAddition = GrabMineDataCenter.MineAddition;
		if (timeAddition == 0 && num == 0f && mineAddition == 0)
		{
			int num2 = pt.produceunittimenum * this.Currentmt.ratio / 10000;
			this.RewardLabel.text = string.Format(StormLocalization.Get("GrabMineDetail_RewardPerMinute"), num2);
			this.RewardDescLabel.text = string.Empty;
		}
		else
		{
			string text = string.Empty;
			string text2 = string.Empty;
			string text3 = string.Empty;
			if (timeAddition > 0)
			{
				text = string.Format(StormLocalization.Get("GrabMineDetail_time_addition"), timeAddition);
			}
			if (num > 0f)
			{
				text2 = string.Format(StormLocalization.Get("GrabMineDetail_Ownhelper_addition"), num);
			}
			// Separators go only between non-empty parts: time and helper bonuses give "a , b",
			// while a helper bonus alone gives just "b".
			if (!string.IsNullOrEmpty(text) && !string.IsNullOrEmpty(text2))
			{
				text2 = " , " + text2;
			}
			if (mineAddition > 0)
			{
				// MineAddition is in hundredths: 1500 shows as 15.
				text3 = string.Format(StormLocalization.Get("GrabMineDetail_OperateActivity_addition"), mineAddition / 100);
			}
			if (!string.IsNullOrEmpty(text) || !string.IsNullOrEmpty(text2))
			{
				if (!string.IsNullOrEmpty(text3))
				{
					text3 = " , " + text3;
				}
			}
			this.RewardLabel.text = string.Format(StormLocalization.Get("GrabMineDetail_RewardPerMinute"), this.CurrentMsg.speed);
			this.RewardDescLabel.text = string.Format("（{0} {1} {2}）", text, text2, text3);
		}
	}

	/// <summary>
	/// Sets the status to MineOwner when the player's role key is the occupant's uid, else None,
	/// and to MineHelper when it matches a listed helper. Each slot is hidden, then, if a helper
	/// exists at its index, given that helper, the message and the status reached so far. Helpers
	/// beyond the slot count are neither shown nor checked.
	/// </summary>
	private void SetHelperInfo()
	{
		if (RoleDataCenter.roleInfoData.roleInfoBean.roleKey == this.CurrentMsg.uid)
		{
			this.CurrentPlayerStatus = GrabMineDetailPanel.PlayerStatus.MineOwner;
		}
		else
		{
			this.CurrentPlayerStatus = GrabMineDetailPanel.PlayerStatus.None;
		}
		for (int i = 0; i < this.grabHelperList.Count; i++)
		{
			this.grabHelperList[i].gameObject.SetActive(false);
			if (this.CurrentMsg.helperList.Count > i)
			{
				HelperData helperData = this.CurrentMsg.helperList[i];
				bool flag = RoleDataCenter.roleInfoData.roleInfoBean.roleKey == helperData.uid;
				if (flag)
				{
					this.CurrentPlayerStatus = GrabMineDetailPanel.PlayerStatus.MineHelper;
				}
				this.grabHelperList[i].SetHelpInfo(helperData, this.CurrentMsg, this.CurrentPlayerStatus);
			}
		}
	}

	/// <summary>
	/// Runs while the panel is open. At passTime 0 it sends a request, then each second it
	/// increments passTime and, for an occupied mine, increments CurrentMsg.time and updates the
	/// timer label. It also requests data when the timer reaches the owner's set time or one day,
	/// and again two seconds later.
	/// </summary>
	private IEnumerator ContinuiToGetMineData()
	{
		while (true)
		{
			if (this.passTime == RefreshDataTime)
			{
				this.passTime = 0;
			}
			if (this.passTime == 0)
			{
				this.RefreshMine_Player(new object[0]);
			}
			yield return new WaitForSeconds(1f);
			this.passTime++;
			// No occupant, so there is no timer to advance.
			if (this.CurrentMsg == null || this.CurrentMsg.uid <= 0L)
			{
				continue;
			}
			this.CurrentMsg.time++;
			this.ContinueTimeLabel.text = MUtils.GetTimeString(this.CurrentMsg.time);
			int elapsed = this.CurrentMsg.time;
			if (this.settimeSec > 0 && (elapsed == this.settimeSec || elapsed == this.settimeSec + 2))
			{
				this.RefreshMine_Player(new object[0]);
			}
			if (elapsed == this.allSecOneday || elapsed == this.allSecOneday + 2)
			{
				this.RefreshMine_Player(new object[0]);
			}
		}
	}

	/// <summary>
	/// Each callback is removed with a delegate built from the same handler as in _OnOpen, which
	/// compares equal. Clearing CurrentMsg makes Btn_set show its empty-mine tip until new data
	/// arrives.
	/// </summary>
	protected override void _OnClose()
	{
		base._OnClose();
		DynamicDataCenter.RemoveCallBack(EmDataType.GetOneMine_Data, new DynamicDataCenter.DataReceiveDelegate(this.RefreshOneMineInfo));
		DynamicDataCenter.RemoveCallBack(EmDataType.Mine_KickPlayer, new DynamicDataCenter.DataReceiveDelegate(this.RefreshMine_Player));
		DynamicDataCenter.RemoveCallBack(EmDataType.OccupyMineSuccess, new DynamicDataCenter.DataReceiveDelegate(this.RefreshMine_Player));
		DynamicDataCenter.RemoveCallBack(EmDataType.HelpMineSuccess, new DynamicDataCenter.DataReceiveDelegate(this.RefreshMine_Player));
		DynamicDataCenter.RemoveCallBack(EmDataType.GiveUpMine, new DynamicDataCenter.DataReceiveDelegate(this.RefreshMine_Player));
		DynamicDataCenter.RemoveCallBack(EmDataType.GrabMineSettime, new DynamicDataCenter.DataReceiveDelegate(this.RefreshMine_Player));
		DynamicDataCenter.RemoveCallBack(EmDataType.HelperGiveUpMine, new DynamicDataCenter.DataReceiveDelegate(this.RefreshMine_Player));
		base.StopCoroutine("ContinuiToGetMineData");
		this.passTime = 0;
		this.CurrentPlayerStatus = GrabMineDetailPanel.PlayerStatus.None;
		this.CurrentMsg = null;
	}

	public override void CloseClick()
	{
		base.CloseClick();
	}
}
