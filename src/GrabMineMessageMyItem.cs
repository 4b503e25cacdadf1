/*
 * Renders one entry of the player's own mine log in a grid. SetInfo takes the title from status,
 * picks the message from status, type and result, and chooses one of two layouts; the resource
 * name comes from produce row 1. An entry whose mine has no template hides itself. The view
 * buttons request a battle report. The fight button, wired only for a status 4 entry whose type is
 * not 0 and whose result is nonzero, sends a strike-back after cost and area checks.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class GrabMineMessageMyItem : UISuperGridItemCtrl
{
	/// <summary>
	/// Values of MineLogData.status; each also forms the title key "GrabMain_Mail_Status" + status.
	/// </summary>
	public const int STATUES_PICK_OTHERS = 0;

	public const int STATUES_PICK_EMPTY = 1;

	public const int STATUES_PICK_GIVEUP = 2;

	public const int STATUES_PICK_ABANDON_OTHERS = 3;

	public const int STATUES_PICK_BE_PICKED = 4;

	/// <summary>
	/// Values of MineLogData.type.
	/// </summary>
	public const int TYPE_HELPER = 0;

	public const int TYPE_OWNER = 1;

	public UILabel lblTime;

	public UILabel lblTitle;

	public GameObject ObjMailType1;

	public UILabel lblContent1;

	public GameObject ObjMailType2;

	public UILabel lblContent2;

	public UIEventListener objFightBtn;

	public UIEventListener objViewVideoBtn1;

	public UIEventListener objViewVideoBtn2;

	/// <summary>
	/// The entry rendered last; the button handlers read it when clicked.
	/// </summary>
	private MineLogData mineLogDataBean;

	public override void SetInfo(UISuperGridItemInfo data)
	{
		this.mineLogDataBean = (MineLogData)data.mDataBase;
		mineTemplateVO templateVO = mineTemplateVODataCenter.GetTemplateVO(this.mineLogDataBean.mineId, true);
		if (templateVO == null)
		{
			base.gameObject.SetActive(false);
			return;
		}
		produceTemplateVO produceDataByID = StaticDataCenter.GetProduceDataByID(1);
		string keyID = string.Empty;
		this.objViewVideoBtn1.gameObject.SetActive(false);
		this.objViewVideoBtn2.gameObject.SetActive(false);
		string text = RoleDataCenter.roleInfoData.roleInfoBean.roleKey.ToString();
		// When produceunittimeid is 0 the name comes from the coin table, otherwise from the item
		// table; it fills the resource slots of the messages.
		if (produceDataByID.produceunittimeid == 0)
		{
			coinTemplateVO templateVO2 = coinTemplateVODataCenter.GetTemplateVO(produceDataByID.produceunittimetype, true);
			keyID = templateVO2.nameID;
		}
		else
		{
			ItemTemplateVO templateVO3 = ItemTemplateVODataCenter.GetTemplateVO(produceDataByID.produceunittimetype, true);
			keyID = templateVO3.nameID;
		}
		this.lblTime.text = MUtils.GetTimeDesc(this.mineLogDataBean.createTime);
		this.lblTitle.text = StormLocalization.Get("GrabMain_Mail_Status" + this.mineLogDataBean.status);
		string text2 = StormLocalization.Get(templateVO.name);
		// Status 4: type 0 gets the helper text; otherwise result 0 gets the failure text; any
		// other result gets the owner text in layout 2, with loot, income and the fight button.
		if (this.mineLogDataBean.status == 4)
		{
			string text3 = string.Empty;
			if (this.mineLogDataBean.type == 0)
			{
				this.ObjMailType1.SetActive(true);
				this.ObjMailType2.SetActive(false);
				text3 = string.Format(StormLocalization.Get("GrabMain_Mail_Helper_Pick_Others"), new object[]
				{
					GrabMineDataCenter.MineAreaNameList[templateVO.areaid - 1],
					templateVO.tab,
					text2,
					this.mineLogDataBean.handelName,
					this.mineLogDataBean.income,
					StormLocalization.Get(keyID)
				});
				this.lblContent1.text = text3;
				if (this.mineLogDataBean.videoId > 0L)
				{
					this.objViewVideoBtn1.gameObject.SetActive(true);
					this.objViewVideoBtn1.onClick = new UIEventListener.VoidDelegate(this.OnBtnViewVideoClicked);
				}
				else
				{
					this.objViewVideoBtn1.gameObject.SetActive(false);
				}
			}
			else if (this.mineLogDataBean.result == 0)
			{
				this.ObjMailType1.SetActive(true);
				this.ObjMailType2.SetActive(false);
				text3 = string.Format(StormLocalization.Get("GrabMain_Mail_Pick_Others_fail"), new object[]
				{
					this.mineLogDataBean.handelName,
					GrabMineDataCenter.MineAreaNameList[templateVO.areaid - 1],
					templateVO.tab,
					text2
				});
				this.lblContent1.text = text3;
				if (this.mineLogDataBean.videoId > 0L)
				{
					this.objViewVideoBtn1.gameObject.SetActive(true);
					this.objViewVideoBtn1.onClick = new UIEventListener.VoidDelegate(this.OnBtnViewVideoClicked);
				}
				else
				{
					this.objViewVideoBtn1.gameObject.SetActive(false);
				}
			}
			else
			{
				this.ObjMailType1.SetActive(false);
				this.ObjMailType2.SetActive(true);
				// A positive oneHour appends an extra localized line to the owner text.
				string text4 = (this.mineLogDataBean.oneHour <= 0) ? string.Empty : StormLocalization.Get("GrabMain_Mail_Pick_Others_lessIncome");
				text3 = string.Format(StormLocalization.Get("GrabMain_Mail_Owner_Pick_Others"), new object[]
				{
					GrabMineDataCenter.MineAreaNameList[templateVO.areaid - 1],
					templateVO.tab,
					text2,
					this.mineLogDataBean.handelName,
					this.mineLogDataBean.loot,
					StormLocalization.Get(keyID),
					this.mineLogDataBean.income,
					StormLocalization.Get(keyID)
				}) + text4;
				this.lblContent2.text = text3;
				if (this.mineLogDataBean.videoId > 0L)
				{
					this.objViewVideoBtn2.gameObject.SetActive(true);
					this.objViewVideoBtn2.onClick = new UIEventListener.VoidDelegate(this.OnBtnViewVideoClicked);
				}
				else
				{
					this.objViewVideoBtn2.gameObject.SetActive(false);
				}
				this.objFightBtn.onClick = new UIEventListener.VoidDelegate(this.OnBtnFightClicked);
			}
		}
		else
		{
			this.ObjMailType1.SetActive(true);
			this.ObjMailType2.SetActive(false);
			string text5 = string.Empty;
			if (this.mineLogDataBean.status == 0)
			{
				text5 = string.Format(StormLocalization.Get("GrabMain_Mail_Pick_Others"), new object[]
				{
					this.mineLogDataBean.eventName,
					GrabMineDataCenter.MineAreaNameList[templateVO.areaid - 1],
					templateVO.tab,
					text2,
					this.mineLogDataBean.income,
					StormLocalization.Get(keyID)
				});
			}
			else if (this.mineLogDataBean.status == 1)
			{
				text5 = string.Format(StormLocalization.Get("GrabMain_Mail_Pick_Empty"), GrabMineDataCenter.MineAreaNameList[templateVO.areaid - 1], templateVO.tab, text2);
			}
			else if (this.mineLogDataBean.status == 2)
			{
				if (this.mineLogDataBean.type == 0)
				{
					// Role keys are compared as strings: if the handler is the player, the owner
					// text is used; otherwise the helper text names the handler.
					if (this.mineLogDataBean.handelUid.ToString().Equals(text))
					{
						text5 = string.Format(StormLocalization.Get("GrabMain_Mail_GiveUp_Owner"), new object[]
						{
							GrabMineDataCenter.MineAreaNameList[templateVO.areaid - 1],
							templateVO.tab,
							text2,
							this.mineLogDataBean.income,
							StormLocalization.Get(keyID)
						});
					}
					else
					{
						text5 = string.Format(StormLocalization.Get("GrabMain_Mail_GiveUp_Helper"), new object[]
						{
							GrabMineDataCenter.MineAreaNameList[templateVO.areaid - 1],
							templateVO.tab,
							text2,
							this.mineLogDataBean.handelName,
							this.mineLogDataBean.income,
							StormLocalization.Get(keyID)
						});
					}
				}
				else
				{
					text5 = string.Format(StormLocalization.Get("GrabMain_Mail_GiveUp_Owner"), new object[]
					{
						GrabMineDataCenter.MineAreaNameList[templateVO.areaid - 1],
						templateVO.tab,
						text2,
						this.mineLogDataBean.income,
						StormLocalization.Get(keyID)
					});
				}
			}
			else if (this.mineLogDataBean.status == 3)
			{
				text5 = string.Format(StormLocalization.Get("GrabMain_Mail_Abandon_Others"), new object[]
				{
					GrabMineDataCenter.MineAreaNameList[templateVO.areaid - 1],
					templateVO.tab,
					this.mineLogDataBean.handelName,
					this.mineLogDataBean.income,
					StormLocalization.Get(keyID)
				});
			}
			this.lblContent1.text = text5;
			if (this.mineLogDataBean.videoId > 0L)
			{
				this.objViewVideoBtn1.gameObject.SetActive(true);
				this.objViewVideoBtn1.onClick = new UIEventListener.VoidDelegate(this.OnBtnViewVideoClicked);
			}
			else
			{
				this.objViewVideoBtn1.gameObject.SetActive(false);
			}
		}
	}

	/// <summary>
	/// A zero video id means no replay; the flag is set before the report request goes out.
	/// </summary>
	public void OnBtnViewVideoClicked(GameObject go)
	{
		if (this.mineLogDataBean.videoId == 0L)
		{
			return;
		}
		GrabMineDataCenter.IsWatchGrabPvpReport = true;
		PvpCGMessage.CG_PVP_Battle_Report(this.mineLogDataBean.videoId, true);
	}

	/// <summary>
	/// Strike-back is refused with a tip when either of the first two owned mines lies in this
	/// entry's area. Cost is checked first, as in the detail panel: cost type 5 needs physical
	/// strength, and cost type 2 needs diamonds, leading to recharge or the function 7 tip. A
	/// shortfall is reported before the area tip.
	/// </summary>
	public void OnBtnFightClicked(GameObject go)
	{
		bool canStrikeBack = true;
		if (GrabMineDataCenter.CurrentMineMsg != null)
		{
			mineTemplateVO mineDataByID = StaticDataCenter.GetMineDataByID(this.mineLogDataBean.mineId);
			List<MyMineInfo> list = GrabMineDataCenter.CurrentMineMsg.infoList;
			int firstMineId = 0;
			if (list.Count > 0)
			{
				firstMineId = list[0].mineId;
			}
			int secondMineId = 0;
			if (list.Count > 1)
			{
				secondMineId = list[1].mineId;
			}
			if (firstMineId > 0)
			{
				mineTemplateVO mineDataByID2 = StaticDataCenter.GetMineDataByID(firstMineId);
				if (mineDataByID2.areaid == mineDataByID.areaid)
				{
					canStrikeBack = false;
				}
			}
			if (secondMineId > 0 && canStrikeBack)
			{
				mineTemplateVO mineDataByID3 = StaticDataCenter.GetMineDataByID(secondMineId);
				if (mineDataByID3.areaid == mineDataByID.areaid)
				{
					canStrikeBack = false;
				}
			}
		}
		mineTemplateVO mineDataByID4 = StaticDataCenter.GetMineDataByID(this.mineLogDataBean.mineId);
		if (mineDataByID4.costtype == 5)
		{
			if (RoleDataCenter.strengthEnergyInfo.physical < mineDataByID4.costnum)
			{
				UIPanelManagerMainCity.GetInstance().OpenPanel("StrengthEnergyBuyPanel", new object[]
				{
					5
				});
				return;
			}
		}
		else if (mineDataByID4.costtype == 2 && RoleDataCenter.roleInfoData.roleResBean.diamond < mineDataByID4.costnum)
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
		if (canStrikeBack)
		{
			GrabMineDataCenter.IsGrabPvpSuccess = false;
			MineCGMessage.CG_Mine_BeatBack(this.mineLogDataBean.mineId, this.mineLogDataBean.handelUid, true);
		}
		else
		{
			UIPopTipsManager.PopText(StormLocalization.Get("GrabMain_Mail_FightBack_Tips"), true, "ffffff");
		}
	}
}
