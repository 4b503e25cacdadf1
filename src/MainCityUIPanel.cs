/*
 * Drives the main city HUD. On open it stores itself in the static instance, applies
 * opened-function data to five button groups and subscribes SetExp and SetStrengthEnergy to player
 * info and strength/energy updates; on close it clears the instance and removes the same two
 * callbacks. Button lookups and enable/show requests walk the groups in a fixed order and stop at
 * the first group that reports a match. The fold button collapses or expands every group together.
 * The remaining handlers open named panels through the main city panel manager, some first
 * checking a function-open or activity state and showing a localized tip instead.
 */
using UnityEngine;
using Net;
using Message;


public class MainCityUIPanel : UIPanelCtrlBase
{
	/// <summary>
	/// Set in _OnOpen and cleared in _OnClose and ClearLogicRef, so it is null whenever the panel
	/// is closed and outside callers must check it.
	/// </summary>
	public static MainCityUIPanel instance;

	public GameObject btnBag;

	public FunctionBtnGroupCtrl topGroup;
	public FunctionBtnGroupCtrl bottomGroup;
	public FunctionBtnGroupCtrl leftGrup;
	public FunctionBtnGroupCtrl rightGroup;
	/// <summary>
	/// Hidden whenever opened-function data is applied and on folding; only
	/// OnEquipmentOrnamentCombineBtnClicked shows it.
	/// </summary>
	public FunctionBtnGroupCtrl equipOrnamnetGroup;

	public UIBestSellCtrl bestSellBtn;

	public TweenRotation bottomFoldBtnRotation;

	public UILabel labelName;
	public UILabel labelLevel;
	public UILabel labelExp;
	public UILabel labelStrength;
	public UILabel labelEnergy;

	public UISlider sliderExp;
	public UISlider sliderStrenght;
	public UISlider sliderEnergy;

	public UIImageCtrl roleImg;

	public UIVIPCtrl vipCtrl;
	public GameObject mailRedicon;

	public CompetitionMainUICtrl competitionMainUICtrl;

    public GameObject testBtnGo;

    protected override void _OnOpen(params object[] obj)
    {
		instance = this;
        if(testBtnGo != null)
        {
            testBtnGo.SetActive(false);
        }

		// Button states are applied before the data callbacks are registered.
		OnOpenedFunctionDataReceived();

		// 注册数据回调
		DynamicDataCenter.RequestData(EmDataType.PLAYERINFO, SetExp, true);
		DynamicDataCenter.RequestData(EmDataType.PLAYER_STRENGTH_ENERY, SetStrengthEnergy, true);
	}

	protected override void _OnClose()
	{
		// The removals below mirror the two registrations in _OnOpen, so later data updates no
		// longer call into this closed panel.
		instance = null;

		//反注册数据回调
		DynamicDataCenter.RemoveCallBack(EmDataType.PLAYERINFO, SetExp);
		DynamicDataCenter.RemoveCallBack(EmDataType.PLAYER_STRENGTH_ENERY, SetStrengthEnergy);
	}

	protected override void _OnResume()
	{
		base._OnResume();
		// Rechecks the competition entry each time the panel comes back to the top.
		competitionMainUICtrl.CheckFunctionOpen();
	}

	/// <summary>
	/// Tries bottom, right, top, left, then the equip/ornament group, stopping at the first group
	/// whose EnableBtn returns true; if the id is in more than one group only the first in this
	/// order changes, and if none matches nothing happens.
	/// </summary>
	public void EnableFunctionBtn(int functionID, bool bEnable, bool bShow)
	{
		if (bottomGroup.EnableBtn(functionID, bEnable, bShow))
		{
			return;;
		}

		if (rightGroup.EnableBtn(functionID, bEnable, bShow))
		{
			return;;
		}

		if (topGroup.EnableBtn(functionID, bEnable, bShow))
		{
			return;;
		} 

		if (leftGrup.EnableBtn(functionID, bEnable, bShow))
		{
			return;;
		} 

		if (equipOrnamnetGroup.EnableBtn(functionID, bEnable, bShow))
		{
			return;;
		} 
	}

	/// <summary>
	/// Same search order and first-match rule as EnableFunctionBtn, but only changes visibility.
	/// </summary>
	public void ShowFuncionBtn(int functionID, bool bShow)
	{
		if (bottomGroup.ShowBtn(functionID, bShow))
		{
			return;;
		}

		if (rightGroup.ShowBtn(functionID, bShow))
		{
			return;;
		}

		if (topGroup.ShowBtn(functionID, bShow))
		{
			return;;
		} 

		if (leftGrup.ShowBtn(functionID, bShow))
		{
			return;;
		} 

		if (equipOrnamnetGroup.ShowBtn(functionID, bShow))
		{
			return;;
		} 
	}

	/// <summary>
	/// Searches top, bottom, right, left, then equip/ornament (a different order from
	/// EnableFunctionBtn) and returns null when no group has the id.
	/// </summary>
	public FunctionBtnCtrl GetFunctionBtn(int founctionID)
	{
		FunctionBtnCtrl funsBtn = topGroup.GetFunctionBtn(founctionID);
		if (funsBtn != null)
			return funsBtn;
		
		funsBtn = bottomGroup.GetFunctionBtn (founctionID);
		if (funsBtn != null)
			return funsBtn;

		funsBtn = rightGroup.GetFunctionBtn (founctionID);
		if (funsBtn != null)
			return funsBtn;

		funsBtn = leftGrup.GetFunctionBtn (founctionID);
		if (funsBtn != null)
			return funsBtn;

		funsBtn = equipOrnamnetGroup.GetFunctionBtn (founctionID);
		if (funsBtn != null)
			return funsBtn;
		
		return null;
	}

	/// <summary>
	/// Same order as GetFunctionBtn, keyed by button name; null when no group has it.
	/// </summary>
	public FunctionBtnCtrl GetFunctionBtnByName(EmFunctionBtnName btnName)
	{
		FunctionBtnCtrl funsBtn = topGroup.GetFunctionBtnByName (btnName);
		if (funsBtn != null)
			return funsBtn;

		funsBtn = bottomGroup.GetFunctionBtnByName (btnName);
		if (funsBtn != null)
			return funsBtn;

		funsBtn = rightGroup.GetFunctionBtnByName (btnName);
		if (funsBtn != null)
			return funsBtn;

		funsBtn = leftGrup.GetFunctionBtnByName (btnName);
		if (funsBtn != null)
			return funsBtn;

		funsBtn = equipOrnamnetGroup.GetFunctionBtnByName (btnName);
		if (funsBtn != null)
			return funsBtn;

		return null;
	}
	/// <summary>
	/// Each Reset method re-applies opened-function data to one group only; unlike
	/// OnOpenedFunctionDataReceived it does not hide the equip/ornament group.
	/// </summary>
	public void ResetTopBtnGroup()
	{
		topGroup.SetBtnStatusWithOpenedFunctionData ();
	}

	public void ResetBottomGroup()
	{
		bottomGroup.SetBtnStatusWithOpenedFunctionData ();
	}

	public void ResetLeftBtnGroup()
	{
		leftGrup.SetBtnStatusWithOpenedFunctionData ();
	}

	public void ResetRightBtnGroup()
	{
		rightGroup.SetBtnStatusWithOpenedFunctionData ();
	}

	public void ResetEquipOrnamentGroup()
	{
		equipOrnamnetGroup.SetBtnStatusWithOpenedFunctionData ();
	}

	/// <summary>
	/// Name, portrait, level and VIP are written before the level template lookup, so if no
	/// template exists for the level those update while the exp label and slider keep their old
	/// values.
	/// </summary>
	public void SetExp(params object[] paras)
	{
		if(RoleDataCenter.roleInfoData.roleInfoBean == null)
		{
			Debug.LogError("There is no player info data");
			return;
		}
		
		RoleInfoBean playerInfo = RoleDataCenter.roleInfoData.roleInfoBean;
		
		int playerLv = playerInfo.lv;
		
		labelName.text = playerInfo.name;
		
		roleImg.SetImage(playerInfo.image);
		
		labelLevel.text = "Lv." + playerLv.ToString();
		
		vipCtrl.SetVIP(playerInfo.vipLv);
		
		PlayerExpTemplateVO playerExpTempVO = StaticDataCenter.GetPlayerExpTemplateVO(playerLv);
		if(playerExpTempVO == null)
		{
			return;;
		}
		
		labelExp.text = string.Format("{0} / {1}", playerInfo.curExp, playerExpTempVO.exp);
		// The float casts keep the ratio from becoming integer division: curExp 150 against
		// template exp 600 shows "150 / 600" and a slider value of 0.25, where int division would
		// give 0.
		sliderExp.value = (float)playerInfo.curExp / (float)playerExpTempVO.exp;   
	}
	
	/// <summary>
	/// Needs both role info and strength/energy info; the maximums come from the current level's
	/// exp template, so a level without a template leaves both bars unchanged.
	/// </summary>
	public void SetStrengthEnergy(params object[] paras)
	{
		if(RoleDataCenter.roleInfoData.roleInfoBean == null)
		{
			Debug.LogError("There is no player info data");
			return;
		}
		
		if(RoleDataCenter.strengthEnergyInfo == null)
		{
			Debug.LogError("There is no player strength and energy data");
			return;
		}
		
		int playerLv = RoleDataCenter.roleInfoData.roleInfoBean.lv;
		
		PlayerExpTemplateVO playerExpTempVO = StaticDataCenter.GetPlayerExpTemplateVO(playerLv);
		if(playerExpTempVO == null)
		{
			return;
		}
		
		int strengthOnPlayer = RoleDataCenter.strengthEnergyInfo.physical;
		// A value above the maximum gives a ratio above 1, e.g. 130 strength against 120 gives
		// about 1.083.
		sliderStrenght.value = (float)strengthOnPlayer / (float)playerExpTempVO.physical;
		
		if(strengthOnPlayer > playerExpTempVO.physical)
		{
			// Over the maximum, the current value is wrapped in NGUI color markup to show red,
			// ended by [-].
			labelStrength.text = string.Format("[ff0000]{0}[-] / {1}", strengthOnPlayer, playerExpTempVO.physical);
		}
		else
		{
			labelStrength.text = string.Format("{0} / {1}", strengthOnPlayer, playerExpTempVO.physical);
		}
		
		
		int energyOnPlayer = RoleDataCenter.strengthEnergyInfo.energy;
		sliderEnergy.value = (float)energyOnPlayer / (float)playerExpTempVO.energy;
		
		if(energyOnPlayer > playerExpTempVO.energy)
		{
			labelEnergy.text = string.Format("[ff0000]{0}[-] / {1}", energyOnPlayer, playerExpTempVO.energy);
		}
		else
		{
			labelEnergy.text = string.Format("{0} / {1}", energyOnPlayer, playerExpTempVO.energy);
		}
	}
	
	/// <summary>
	/// Applies the same flag to both enable and show for the button with function id 19.
	/// </summary>
	public void SetMailRedPoint(bool visiable)
	{
		EnableFunctionBtn(19, visiable, visiable);
		TDDebug.LogUI ("SetMailRedPoint" + visiable);
	}

	/// <summary>
	/// Only clears the static instance; the data callbacks are removed in _OnClose.
	/// </summary>
	public override void ClearLogicRef() {
        instance = null;
    }

    #region message handlers

	/// <summary>
	/// Refreshes all five groups, then hides the equip/ornament group regardless of its data, so it
	/// appears only through the combine button.
	/// </summary>
	public void OnOpenedFunctionDataReceived()
	{
		topGroup.SetBtnStatusWithOpenedFunctionData ();
		bottomGroup.SetBtnStatusWithOpenedFunctionData ();
		rightGroup.SetBtnStatusWithOpenedFunctionData ();
		leftGrup.SetBtnStatusWithOpenedFunctionData ();
		equipOrnamnetGroup.SetBtnStatusWithOpenedFunctionData ();
		equipOrnamnetGroup.gameObject.SetActive(false);
	}

	/// <summary>
	/// bottomGroup.isFloded is the only fold state read; every other group is set to match.
	/// Unfolding reverses the rotation and rechecks the competition entry; folding plays it
	/// forward, hides the competition entry and hides the equip/ornament group if showing.
	/// </summary>
	public void OnBottomFoldBtnClicked()
	{
		if (bottomGroup.isFloded) 
		{
			bottomFoldBtnRotation.PlayReverse ();
			bottomGroup.Flod (false);
			rightGroup.Flod (false);
			topGroup.Flod (false);
			leftGrup.Flod (false);
			equipOrnamnetGroup.Flod (false);
			competitionMainUICtrl.CheckFunctionOpen ();
		}
		else
		{
			bottomFoldBtnRotation.PlayForward ();
			bottomGroup.Flod (true);
			rightGroup.Flod (true);
			topGroup.Flod (true);
			leftGrup.Flod (true);
			equipOrnamnetGroup.Flod (true);
			competitionMainUICtrl.Hide ();

			if (equipOrnamnetGroup.gameObject.activeInHierarchy)
			{
				equipOrnamnetGroup.gameObject.SetActive (false);
			}
		}
	}
	public void OnHeroBtnClicked()
	{
		UIPanelManagerMainCity.GetInstance ().OpenPanel ("HeroPanel");
	}

	public void OnBagBtnClicked()
	{
		UIPanelManagerMainCity.GetInstance ().OpenPanel ("bagUIpanel");
	}

	public void OnEquipmentOrnamentCombineBtnClicked()
	{
		// Toggles on activeInHierarchy, so if a parent is inactive this always sets the group
		// active.
		equipOrnamnetGroup.gameObject.SetActive(!equipOrnamnetGroup.gameObject.activeInHierarchy);
	}
	public void OnEquipmentBtnClicked()
	{
		UIPanelManagerMainCity.GetInstance ().OpenPanel ("EquipListPanel");
	}

	public void OnStoreBtnClicked()
	{
		UIPanelManagerMainCity.GetInstance ().OpenPanel ("TotalShop");
	}

	public void OnSettingBtnClicked()
	{
		UIPanelManagerMainCity.GetInstance ().OpenPanel ("SetUpPanel");
	}

	public void OnTaskBtnClicked()
	{
		UIPanelManagerMainCity.GetInstance ().OpenPanel ("TaskPanel");
	}

	public void OnEnterOrnamentBagClick()
	{
		UIPanelManagerMainCity.GetInstance().OpenPanel("OrnamentBagPanel");
	}

	public void OnMailBtnClick()
	{
		UIPanelManagerMainCity.GetInstance().OpenPanel("MailPanel");
    }
    public void OnVipBtnClicked()
    {
        UIPanelManagerMainCity.GetInstance().OpenPanel("VipPanel");
    }
    public void OnOperationActivityBtnClick()
    {
        UIPanelManagerMainCity.GetInstance().OpenPanel("OperationActivity");
    }
    public void OnRankingBtnClicked()
    {
        UIPanelManagerMainCity.GetInstance().OpenPanel("TotalRankingPanel");
    }

	public void OnGodBeastBtnClicked()
	{
		UIPanelManagerMainCity.GetInstance().OpenPanel("GodBeastPanel");
	}

	public void OnBettingBtnClicked()
	{
		UIPanelManagerMainCity.GetInstance().OpenPanel("BettingPanel");
	}
	
    public void OnGrowthFundBtnClicked()
    {
        UIPanelManagerMainCity.GetInstance().OpenPanel("GrowthFundPanel");
    }
	/// <summary>
	/// CG_Open_Charge is called before the function-open check, so it runs even when function 7 is
	/// locked; locked shows that function's localized click tip and opens nothing.
	/// </summary>
	public void OnRechargeBtnClicked()
	{
		ChargeCGMessage.CG_Open_Charge (true);
		if (!RoleDataCenter.IsFunctionOpened (7)) 
		{
			NewFunctionTemplateVO newFunctionTemVo = NewFunctionTemplateVODataCenter.GetTemplateVO (7, true);
			MUtils.ShowNotice (StormLocalization.Get (newFunctionTemVo.clickTips));
			return;
		}
		UIPanelManagerMainCity.GetInstance ().OpenPanel (UIPanelDefine.UIRechargePanel);
	}
	/// <summary>
	/// Same pattern as recharge, with CG_Open_First_Charge and function 6.
	/// </summary>
	public void OnFirstRechargeBtnClicked()
	{
		ChargeCGMessage.CG_Open_First_Charge (true);
		if (!RoleDataCenter.IsFunctionOpened (6)) 
		{
			NewFunctionTemplateVO newFunctionTemVo = NewFunctionTemplateVODataCenter.GetTemplateVO (6, true);
			MUtils.ShowNotice (StormLocalization.Get (newFunctionTemVo.clickTips));
			return;
		}
		UIPanelManagerMainCity.GetInstance ().OpenPanel ("FirstChargePanel");
	}
	/// <summary>
	/// Gated on function 8; OnMonthCardClick opens the same panel with no check.
	/// </summary>
	public void OnMonthCardBtnClicked()
	{
		if (!RoleDataCenter.IsFunctionOpened (8)) 
		{
			NewFunctionTemplateVO newFunctionTemVo = NewFunctionTemplateVODataCenter.GetTemplateVO (8, true);
			MUtils.ShowNotice (StormLocalization.Get (newFunctionTemVo.clickTips));
			return;
		}
		UIPanelManagerMainCity.GetInstance ().OpenPanel ("MonthCardPanel");
	}
	public void OnRoleDetailBtnClicked()
	{
		UIPanelManagerMainCity.GetInstance ().OpenPanel ("CharacterDetailsInfoPanel");
	}

	//打开活动界面
    public void OnActivityBtnClicked()
    {
        UIPanelManagerMainCity.GetInstance().OpenPanel("ActivityPanel");
    }

    public void OnDailyTaskClick()
    {
        UIPanelManagerMainCity.GetInstance().OpenPanel("DailyTaskPanel");
    }
    public void OnMonthCardClick()
    {
        UIPanelManagerMainCity.GetInstance().OpenPanel("MonthCardPanel");
    }
    /// <summary>
    /// If the limited recruit activity is not open, a localized "closed" tip pops instead of the
    /// panel.
    /// </summary>
    public void OnTimeLimitedActivityBtnClick()
    {
        bool open = OperationActivityDataCenter.IsActivityOpen(ActivityType.LIMIT_RECRUIT);
        if (!open)
        {
            UIPopTipsManager.PopText(StormLocalization.Get("limit_recruit_close"));
            return;
        }
        UIPanelManagerMainCity.GetInstance().OpenPanel("limit_find_hero");
    }
	public void OnCompetionBtnClicked()
	{
	}

	/// <summary>
	/// Starts the mass PVP scene directly rather than opening a panel.
	/// </summary>
	public void OnMassPVPBtnClicked()
	{
		Main.StartMassPvpBattleScene ();
	}

	public void OnArtifactBagBtnClicked()
	{
		UIPanelManagerMainCity.GetInstance ().OpenPanel ("ArtifactBagPanel");
	}

	public void OnRoulettePlayBtnClicked()
	{
		UIPanelManagerMainCity.GetInstance ().OpenPanel ("RoulettePanel");
	}

	public void OnExchangeBtnClicked()
	{
		bool leftTimeIsNormal = false;
		// Remaining time is lastTime minus the time elapsed since the exchange data was received,
		// both on the realtimeSinceStartup clock: lastTime 3600, received at 100 s, now 1000 s
		// gives 3600 − 900 = 2700, so the panel opens; at 0 or below the "over" tip shows.
		float leftTime = ActivityDataCenter.lastTime - (Time.realtimeSinceStartup - ActivityDataCenter.GetExchangeDataServerTime);
		leftTimeIsNormal = leftTime > 0;
		if (leftTimeIsNormal) {
			UIPanelManagerMainCity.GetInstance ().OpenPanel ("OperationActivityExchangePanel");
		}else{
			UIPopTipsManager.PopText(StormLocalization.Get("Exchange_is_over"));
		}
	}

    /// <summary>
    /// Starts a normal battle with fixed id 31002; its button object is hidden on every open.
    /// </summary>
    public void OnTestBtnClicked()
    {
        Main.StartBattleScene(BattleType.NORMAL_BATTLE, 31002);
    }
    #endregion
}
