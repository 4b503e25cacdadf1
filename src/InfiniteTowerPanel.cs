/*
 * Runs the main tower screen: the player header, star scores, the current floor with its three
 * level buttons, the sweep or reset controls, and the entry points to the mysterious floor,
 * treasure, rank, awards and help. Each On...Received method redraws one part from a message
 * cached in InfiniteTowerDataCenter, and _OnOpen and OnSweepPageClosed call all four in the same
 * order. Pages and popups are chained through shared static state: the cached messages,
 * preFloorStarList, ExpandInfoFunc, Main.pvpSkipPlay, isAutoSweepOut and the static intance that
 * the level buttons call back through. Rewards go into CommonRewardPanel's shared list, which is
 * cleared and filled before it is shown.
 */
using UnityEngine;


public class InfiniteTowerPanel : UIPanelCtrlBase {

    //the text data is set at prefab
    public UIImageCtrl playerPortrait;
    public UILabel playerLv;
    public UILabel playerName;
    public UILabel playerPower;
    public UIVIPCtrl playerVip;
    public UILabel bestScoresInHistory;
    public UILabel curScores;
    public UILabel availableStars;
    public UILabel attributeAddition;//enable only when under normal mode
    public GameObject floorTitleGroup;
    public UILabel floorNumber;
    public UILabel passCondition;

    public GameObject sweepGroup;//扫荡界面的按钮组
    public UIToggle skipPlayToggle;
    public GameObject resetGroup;//重置界面的按钮组
    public GameObject enabledResetBtn;
    public GameObject disabledResetBtn;
    public UILabel resetCost;
    public UILabel resetTimes;

    public GameObject mysteriousFloorBtn;
    public GameObject infiniteTreasureBtn;
    public InfiniteTowerLevelCtrl[] levelCtrlArray;
    public GameObject levelCtrlGroup;
    public GameObject failedTip;
    public UILabel failedTipText;

    //角色图
    public UITextureCtrl roleImage;

    public SceneUIConnector[] sceneUIConnectorArray;

    //pages
    public InfiniteTowerPanelChooseAttributePage chooseAttributePage;
    public InfiniteTowerPanelInfiniteTreasurePage infiniteTreasurePage;
    public InfiniteTowerPanelMysteriousFloorPage mysteriousFloorPage;
    public InfiniteTowerPanelSweepResultPage sweepResultPage;
    public InfiniteTowerPanelAdditionalAttributesPage additionalAttributePage;
    public InfiniteTowerPanelExtraRewardAttributeTipPage extraRewardAttributeTipPage;

    /// <summary>
    /// Set in _OnOpen and cleared in _OnClose. InfiniteTowerLevelCtrl.OnClick calls through it, so
    /// it holds this panel only while the panel is open.
    /// </summary>
    public static InfiniteTowerPanel intance;
    /// <summary>
    /// Reset to false on every open; no other code in this class reads or writes it.
    /// </summary>
    public bool isChallengeBtnClicked = false;

    /// <summary>
    /// 本次扫荡不需要玩家点击，就能扫荡出门
    /// </summary>
    public static bool isAutoSweepOut = false;

    protected override void _OnOpen(params object[] obj)
    {
        // Assigned first so that code reached from the refresh calls below can already find this
        // panel through intance.
        intance = this;
        isChallengeBtnClicked = false;

        for (int i = 0; i < sceneUIConnectorArray.Length; i++)
        {
            sceneUIConnectorArray[i].InitStatus();
        }

        SetPlayerInfo();

        // The order of these calls matters. OnClimbInfoReceived may open the star award popup or
        // the attribute choice. OnClimbInfoAndFloorInfoReceived lays out the level buttons.
        // OnExpandInfoReceived then shows or defers the mysterious floor and treasure prompts,
        // depending on whether an attribute choice is still pending. All four see Main.pvpSkipPlay
        // as it was before OnSkipPlay copies the toggle below.
        OnClimbInfoReceived();
        OnFloorInfoReceived();
        OnClimbInfoAndFloorInfoReceived();
        OnExpandInfoReceived();

        //加速(2016/03/28:显示跳过，4号位开启加速）
        //呵呵哒，本来就是按加速功能实现的，现在我改名跳过。
        skipPlayToggle.gameObject.SetActive(Main.myIcon == (int)EmAccount.WanBa);
        //可能就是foolish序列了，必须晚于 OnClimbInfoAndFloorInfoReceived 的执行
        OnSkipPlay();

        // SetPower runs when arena data arrives. The callback is removed in _OnClose, so a closed
        // panel receives no updates.
        DynamicDataCenter.RequestData(EmDataType.ARENA_DATA, SetPower, true);
    }

    protected override void _OnClose()
    {
        intance = null;
        DynamicDataCenter.RemoveCallBack(EmDataType.ARENA_DATA, SetPower);
    }

    public void SetPlayerInfo()
    {
        RoleInfoBean playerInfo = RoleDataCenter.roleInfoData.roleInfoBean;

        playerPortrait.SetImage(playerInfo.image);
        playerLv.text = "Lv." + playerInfo.lv.ToString();
        playerName.text = playerInfo.name;
        playerVip.SetVIP(playerInfo.vipLv);
    }

    public void SetPower(params object[] paras)
    {
        // paras is ignored; the power is read from ArenaDataCenter.
        playerPower.text = ArenaDataCenter.GetMyPower().ToString();
    }

    public void OnClimbInfoReceived()
    {
        // While the sweep result page is open, the whole refresh is skipped; OnSweepPageClosed
        // runs it again afterwards.
        if (this.sweepResultPage.gameObject.activeSelf)
            return;

        GC_Climb_Info_Msg msg = InfiniteTowerDataCenter.climbInfo;

        bestScoresInHistory.text = msg.historymaxstar.ToString();
        curScores.text = msg.todaymaxstar.ToString();
        availableStars.text = msg.currentstar.ToString();

        //有_PRE_FLOOR_STAR_LIST数据，就要先展示上一层的奖励
        if (InfiniteTowerDataCenter.preFloorStarList != null)
        {
            // A non-null preFloorStarList means the previous floor just finished. The award popup
            // comes first, and ShowChooseAttributePage follows through OnCommonAwardPanelClosed
            // when the popup closes.
            this.ShowFloorAwardNotePage();
        }
        else
        {
            ShowChooseAttributePage();
        }

        //lastresult == 1时，表示上一层已经被挑战成功
        //allPass == 1时，表示当前层已是本次挑战的最后一层
        if (msg.lastresult == 1 && msg.allPass == 0)
        {
            // lastresult 1 with allPass 0 shows the sweep group; every other combination shows the
            // reset group. OnClimbInfoAndFloorInfoReceived uses the same split to choose between
            // the level buttons and the failed tip.
            sweepGroup.SetActive(true);
            resetGroup.SetActive(false);
        }
        else
        {
            sweepGroup.SetActive(false);
            resetGroup.SetActive(true);
            // resetcount is the number of resets left. At 0, only the disabled button shows and
            // the cost label keeps its previous text.
            enabledResetBtn.SetActive(msg.resetcount > 0);
            disabledResetBtn.SetActive(msg.resetcount <= 0);
            resetTimes.text = string.Format("{0}/{1}", msg.resetcount, RoleDataCenter.GetVipPrivilegeTemplateVo().endlessCount);

            //resetCost
            if (msg.resetcount > 0)
            {
                // Converts resets left into the ordinal of the next reset. With endlessCount 3,
                // resetcount 3 gives 1 and resetcount 1 gives 3. That ordinal keys the restart
                // cost template; if no template matches, resetCost keeps its old text.
                int canResetCount = RoleDataCenter.GetVipPrivilegeTemplateVo().endlessCount - msg.resetcount + 1;
                RestartCostTemplateVO vo = RestartCostTemplateVODataCenter.GetTemplateVO(canResetCount, true);
                if (vo != null)
                {
                    resetCost.text = vo.cost.ToString();
                }
            }

        }

        //additionalAttribute
        SetAdditionalAttribute();
    }

    public void OnFloorInfoReceived()
    {
        GC_Climb_StepsInfo_Msg msg = InfiniteTowerDataCenter.floorInfo;

        floorNumber.text = string.Format(StormLocalization.Get("Id_General_Floor2"), msg.steps);

        // The floor's pass condition comes from level 1, difficulty 1 of the current floor; for
        // example, steps 7 reads template 711. A missing template leaves the label unchanged.
        int endlessDekaronTemplateVOID = msg.steps * 100 + 10 + 1;
        EndlessDekaronTemplateVO endlessDekaronTemplateVO = StaticDataCenter.GetEndlessDekaronTemplate(endlessDekaronTemplateVOID);
        if (endlessDekaronTemplateVO == null)
            return;

        passCondition.text = InfiniteTowerDataCenter.GetPassConditionText(endlessDekaronTemplateVO.condition, endlessDekaronTemplateVO.conditionType);
    }

    public void OnClimbInfoAndFloorInfoReceived()
    {
        GC_Climb_Info_Msg climbInfo = InfiniteTowerDataCenter.climbInfo;
        GC_Climb_StepsInfo_Msg floorInfo = InfiniteTowerDataCenter.floorInfo;

        // The failed state is set first as a default, then overwritten or repeated by the branch
        // below.
        failedTip.SetActive(true);
        levelCtrlGroup.SetActive(false);
        floorTitleGroup.SetActive(false);
        failedTipText.text = string.Format(StormLocalization.Get("Id_InfiniteTower_FailedTip"), InfiniteTowerDataCenter.floorInfo.steps);

        if (climbInfo.lastresult == 1 && climbInfo.allPass == 0)
        {
            failedTip.SetActive(false);
            levelCtrlGroup.SetActive(true);
            floorTitleGroup.SetActive(true);

            // Level buttons are redrawn only in the playable state; otherwise the group stays
            // hidden behind the failed tip.
            SetLevelInfo(1);
            SetLevelInfo(2);
            SetLevelInfo(3);
        }
        else
        {
            failedTip.SetActive(true);
            levelCtrlGroup.SetActive(false);
            floorTitleGroup.SetActive(false);
            failedTipText.text = string.Format(StormLocalization.Get("Id_InfiniteTower_FailedTip"), InfiniteTowerDataCenter.floorInfo.steps);
        }

        if (floorInfo.steps == 1)
        {
            // Show runs each time this method runs on floor 1, including when the panel reopens
            // and when the sweep page closes.
            extraRewardAttributeTipPage.Show();
        }
    }

    /// <summary>
    /// 如果既有神秘层又有神秘商店，只一个一个地播放（神秘层优先）
    /// </summary>
    private void ShowMysteriousOrTreasure()
    {
        bool isNewMysteriousFloorOpened = InfiniteTowerDataCenter.isMysteriousFloorNewOpen;
        // This branch runs only when the mysterious floor alone is newly open. When both flags are
        // new, only the treasure page opens in this call and isMysteriousFloorOpened stays unset.
        if (isNewMysteriousFloorOpened && !InfiniteTowerDataCenter.isInfiniteTreasureNewOpen)
        {
            InfiniteTowerDataCenter.isMysteriousFloorOpened = true;

            // The NewFunction template ID for the unlock animation comes from the mysticalLayer
            // field of constant template 1. The animation targets mysteriousFloorBtn.
            int visionId = constantTemplateVODataCenter.GetTemplateVO(1, true).mysticalLayer;
            NewFunctionTemplateVO newFunctionTemplateVO = NewFunctionTemplateVODataCenter.GetTemplateVO(visionId, true);

            UIOpenFunctionPanel openFunctionPanel = UIPanelManagerMainCity.GetInstance().OpenPanel("OpenFunctionPanel") as UIOpenFunctionPanel;
            openFunctionPanel.SetData(newFunctionTemplateVO, mysteriousFloorBtn.gameObject, delegate(UIOpenFunctionPanel.PanelState state)
            {
                // The state callback takes no action in any state; every case just breaks.
                switch (state)
                {
                    case UIOpenFunctionPanel.PanelState.None:
                        break;
                    case UIOpenFunctionPanel.PanelState.PanelOpen:
                        break;
                    case UIOpenFunctionPanel.PanelState.MovePoint:
                        break;
                    case UIOpenFunctionPanel.PanelState.BtnEffect:
                        break;
                    case UIOpenFunctionPanel.PanelState.Over:
                        break;
                    default:
                        break;
                }
            });

        }
        if (InfiniteTowerDataCenter.isInfiniteTreasureNewOpen)
        {
            OnInfiniteTresureBtnClicked();
            // Marked as opened after the treasure page is shown.
            InfiniteTowerDataCenter.isInfiniteTreasureOpened = true;
        }

        // Cleared after running, so the prompts run at most once for each assignment made by
        // OnExpandInfoReceived.
        InfiniteTowerDataCenter.ExpandInfoFunc = null;
    }

    public void OnExpandInfoReceived()
    {
        GC_Climb_ExpandInfo_Msg msg = InfiniteTowerDataCenter.expandInfo;

        //神秘层
        mysteriousFloorBtn.SetActive(msg.hiddenpassstatus == 1);

        //神秘商店
        infiniteTreasureBtn.SetActive(msg.preciousstatus > 0);

        if (infiniteTreasurePage.gameObject.activeSelf)
        {
            // An open treasure page is refreshed in place so its purchase state follows the new
            // message.
            infiniteTreasurePage.SetBuyStatus();
        }

        //神秘商店 /神秘层
        InfiniteTowerDataCenter.ExpandInfoFunc = this.ShowMysteriousOrTreasure;

        GC_Climb_Info_Msg climbInfo = InfiniteTowerDataCenter.climbInfo;

        //status == 0时，属性选择界面的按钮（共3个）为可点击状态
        if (climbInfo == null || climbInfo.status != 0)
        {
            // While status is 0, the attribute choice page is pending. The prompts then wait in
            // ExpandInfoFunc until that page's close button invokes it. A null climbInfo runs them
            // at once.
            InfiniteTowerDataCenter.ExpandInfoFunc();
        }
    }

    public void SetAdditionalAttribute()
    {
        GC_Climb_Info_Msg climbInfo = InfiniteTowerDataCenter.climbInfo;
        if (climbInfo.addAttList.Count > 0)
        {
            AddAtt addAtt = climbInfo.addAttList[0];
            // Only the first added attribute is shown, followed by "...". The full list is on
            // additionalAttributePage. attvalue is in hundredths of a percent, so 1250 shows as
            // +12.5% inside the color tag.
            attributeAddition.text = string.Format("{0} [8ffe4c]+{1:0.##}%[-]...", MUtils.GetAttibuteName((EmHeroAttributes)addAtt.atttype), addAtt.attvalue / 100f);
        }
        else
        {
            attributeAddition.text = string.Empty;
        }
    }

    //numLevel: 1~3
    private void SetLevelInfo(int numLevel)
    {
        GC_Climb_StepsInfo_Msg floor = InfiniteTowerDataCenter.floorInfo;
        if (floor.passRoleList.Count >= numLevel)
        {
            Pass p = floor.passRoleList[numLevel - 1];
            // climbInfo.pass is the 1-based current level. For example, pass 2 with lastresult 1
            // gives level 1 status 2, level 2 status 1 and level 3 status 0; with any other
            // lastresult, level 2 gets status 3.
            int currentLevel = InfiniteTowerDataCenter.climbInfo.pass;

            //status: 0--cannotChallenge, 1-- canChallenge, 2--hasChallengedSucccess, 3--hasChallengedFailed,
            int status = 0;
            if (numLevel < currentLevel)
            {
                status = 2;
            }
            else if (numLevel == currentLevel)
            {
                if (InfiniteTowerDataCenter.climbInfo.lastresult == 1)
                {
                    status = 1;
                }
                else
                {
                    status = 3;
                }
            }
            else
            {
                status = 0;
            }

            //stars
            int stars = 0;
            //根据numLevel取得对应的passStars里的value
            for (int i = 0; i < InfiniteTowerDataCenter.climbInfo.passStarList.Count; i++)
            {
                if (i + 1 == numLevel)
                {
                    // Takes passStarList[numLevel - 1] when the list is long enough; otherwise
                    // stars stays 0.
                    stars = InfiniteTowerDataCenter.climbInfo.passStarList[i].starcount;
                }
            }

            HeroTemplateVO heroTemplateVO = StaticDataCenter.GetHeroTemplate(p.passRole);
            string bossName = string.Empty;
            if (heroTemplateVO != null)
            {
                bossName = StormLocalization.Get(heroTemplateVO.nameType);
            }

            // levelCtrlArray is 0-based. When passRoleList lacks the level, its button is not
            // updated at all.
            levelCtrlArray[numLevel - 1].SetData(bossName, status, stars, numLevel);
        }
    }

    public void ShowSweepResult(int floorID)
    {
        // Automatic sweeps skip the result page entirely.
        if (!isAutoSweepOut)
        {
            this.sweepResultPage.gameObject.SetActive(true);
            this.sweepResultPage.SetData(floorID);
        }
    }

    public bool ShowReward()
    {
        if (PvpDataCenter.pvpBattleResult == null)
        {
            return false;
        }
        
        // Adds every reward of the last battle result to CommonRewardPanel's list without showing
        // it. For any card ID above 0, it also adds the item configured in that card's template.
        // The caller decides when the list is shown.
        foreach (RewardsList rl in PvpDataCenter.pvpBattleResult.rewardsList)
        {
            foreach (RewardData rd in rl.rewardDataList)
            {
                CommonRewardPanel.AddItem(rd.rewardKind, rd.rewardId, rd.rewardCount);
            }
            if (rl.cardId > 0)
            {
                CardTemplateVO vo = CardTemplateVODataCenter.GetTemplateVO(rl.cardId, true);
                CommonRewardPanel.AddItem(vo.itmeType, vo.itmeID, vo.itmeNum);
            }
        }
        // Cleared so the same battle rewards are not added twice. The method returns true whenever
        // a result existed, even one with no rewards.
        PvpDataCenter.pvpBattleResult = null;

        return true;
    }

    public void ShowChooseAttributePage()
    {
        GC_Climb_Info_Msg climbInfo = InfiniteTowerDataCenter.climbInfo;

        // status 0 means an attribute choice is pending.
        if (climbInfo.status == 0)
        {
            if (isAutoSweepOut && Main.pvpSkipPlay)//是否为自动扫荡（且需要自动加速
            {
                chooseAttributePage.SetData(climbInfo.selectAttList);
                // During an automatic sweep with skip play, the page is filled but not shown, and
                // the second option (itemCtrlArray[1]) is picked for the player.
                chooseAttributePage.OnAttributeClicked(chooseAttributePage.itemCtrlArray[1]);
            }
            else
            {
                this.chooseAttributePage.gameObject.SetActive(true);
                this.chooseAttributePage.SetData(climbInfo.selectAttList);
            }

        }
        else if (Main.pvpSkipPlay)
        {
            //加速打开奖励窗口
            CommonRewardPanel.Clear();
            // ShowReward returns false when there is no battle result, and then no popup opens.
            if (ShowReward())
            {
                // The title is the win text when the list holds any reward and the lose text when
                // it is empty.
                string title = CommonRewardPanel.rewardList.Count > 0 ? StormLocalization.Get("CommonLabel_win") : StormLocalization.Get("CommonLabel_lose");
                CommonRewardPanel.ShowList(title);
            }
        }
    }

    public void ShowFloorAwardNotePage()
    {
        if (InfiniteTowerDataCenter.preFloorStarList == null)
            return;

        int totalStar = 0;
        // Sums the previous floor's stars. For example, 3 + 2 + 3 = 8 earns the first and second
        // tiers but not the third.
        foreach (PassStar pstar in InfiniteTowerDataCenter.preFloorStarList)
        {
            totalStar += pstar.starcount;
        }

        int floor = InfiniteTowerDataCenter.challengeFloor;

        // With skip play, the list is left as it is, and ShowReward below appends the battle
        // rewards so they appear in the same popup.
        if (!Main.pvpSkipPlay)
        {
            CommonRewardPanel.Clear(); 
        }

        // Star tiers are stored in the difficulty-3 rows of levels 1, 2 and 3, so floor 4 reads
        // 413, then 423 and 433.
        int endlessDekaronTemplateVOID = floor * 100 + 10 + 3;//楼层*100 + 关卡*10 + 难度（1 2 3）

        //第1个星奖励
        EndlessDekaronTemplateVO endlessDekaronTemplateVO = StaticDataCenter.GetEndlessDekaronTemplate(endlessDekaronTemplateVOID);
        if (endlessDekaronTemplateVO != null)
        {
            // The first tier is added with no star check. Only reward slots 1 and 2 of each tier
            // are added here.
            CommonRewardPanel.AddItem(endlessDekaronTemplateVO.rewardLayerType1, endlessDekaronTemplateVO.rewardLayerID1, endlessDekaronTemplateVO.rewardLayerNum1);
            CommonRewardPanel.AddItem(endlessDekaronTemplateVO.rewardLayerType2, endlessDekaronTemplateVO.rewardLayerID2, endlessDekaronTemplateVO.rewardLayerNum2);
        }

        //第2个星奖励
        endlessDekaronTemplateVOID = endlessDekaronTemplateVOID + 10;
        if (totalStar >= 6)
        {
            endlessDekaronTemplateVO = StaticDataCenter.GetEndlessDekaronTemplate(endlessDekaronTemplateVOID);
            if (endlessDekaronTemplateVO != null)
            {
                CommonRewardPanel.AddItem(endlessDekaronTemplateVO.rewardLayerType1, endlessDekaronTemplateVO.rewardLayerID1, endlessDekaronTemplateVO.rewardLayerNum1);
                CommonRewardPanel.AddItem(endlessDekaronTemplateVO.rewardLayerType2, endlessDekaronTemplateVO.rewardLayerID2, endlessDekaronTemplateVO.rewardLayerNum2);
            }
        }
        //第3个星奖励
        endlessDekaronTemplateVOID = endlessDekaronTemplateVOID + 10;
        // The second and third tiers need total stars of at least 6 and 9; for example, 9 stars
        // adds all three tiers.
        if (totalStar >= 9)
        {
            endlessDekaronTemplateVO = StaticDataCenter.GetEndlessDekaronTemplate(endlessDekaronTemplateVOID);
            if (endlessDekaronTemplateVO != null)
            {
                CommonRewardPanel.AddItem(endlessDekaronTemplateVO.rewardLayerType1, endlessDekaronTemplateVO.rewardLayerID1, endlessDekaronTemplateVO.rewardLayerNum1);
                CommonRewardPanel.AddItem(endlessDekaronTemplateVO.rewardLayerType2, endlessDekaronTemplateVO.rewardLayerID2, endlessDekaronTemplateVO.rewardLayerNum2);
            }
        }

        // ShowReward appends the last battle rewards to the same list, and its return value is
        // ignored here.
        if (Main.pvpSkipPlay)
        {
            ShowReward();
        }

        // Cleared before the popup opens, so OnClimbInfoReceived does not show it again. The popup
        // opens even with an empty list, and closing it calls OnCommonAwardPanelClosed on this
        // object.
        InfiniteTowerDataCenter.preFloorStarList = null;
        string title = string.Format(StormLocalization.Get("InfiniteTower_rank_StarAwardTip"), floor, totalStar);
        UIPanelManagerGlobal.GetInstance().OpenPanel("CommonRewardPanel", CommonRewardPanel.rewardList,
            title, this.gameObject, "OnCommonAwardPanelClosed");
    }

    public void OnCloseBtnClicked()
    {
        LevelManagerInfiniteTower.instance.BackToCity();
    }

    public void OnRankBtnClicked()
    {
        UIPanelManagerMainCity.GetInstance().OpenPanel("ClimbRankingPanel");
    }

    public void OnCurFloorAwardBtnClicked()
    {
        UIPanelManagerMainCity.GetInstance().OpenPanel("InfiniteTowerAwardsPreviewPanel", InfiniteTowerDataCenter.floorInfo.steps);
    }

    public void OnMysteriousFloorBtnClicked()
    {
        this.mysteriousFloorPage.gameObject.SetActive(true);
        this.mysteriousFloorPage.SetData(InfiniteTowerDataCenter.expandInfo.hiddenpass);
    }

    public void OnInfiniteTresureBtnClicked()
    {
        this.infiniteTreasurePage.gameObject.SetActive(true);
        this.infiniteTreasurePage.SetData();
    }

    public void OnSweepOutBtnClicked()
    {
        // The automatic sweep setup applies only to one account type, checked the same way that
        // _OnOpen uses to decide whether to show the skip toggle.
        if (Main.myIcon == (int)EmAccount.WanBa)
        {
            isAutoSweepOut = true;
            //chooseAttributePage.BoxCollider不为null时，会自动触发closeClick()
            BoxCollider colider = chooseAttributePage.GetComponent<BoxCollider>();
            if (colider != null)
            {   // 避免触发closeClick触发显示
                // Disables the page's collider so that clicks on the page itself do nothing while
                // the sweep chooses an attribute automatically.
                colider.enabled = false;
            }
            //为了让属性加成界面不被奖励界面遮挡，将其深度提高
            UIPanel pnl = additionalAttributePage.GetComponent<UIPanel>();
            if (pnl != null)
            {
                // Depth 21 raises the bonus page above the reward popup; nothing in this class
                // restores the original depth.
                pnl.depth = 21;
            }
        }

        sweepResultPage.Record();
        InfiniteTowerDataCenter.SweepOut();
    }

    public void OnResetBtnClicked()
    {
        if (InfiniteTowerDataCenter.climbInfo.resetcount == 0)
        {
            // With no resets left, compares the player's current allowance with the VIP template
            // at GetConstVO().vip + 1. One tip is shown when the two match and another when they
            // differ.
            int maxResetCount = VipPrivilegeTemplateVODataCenter.GetTemplateVO(StaticDataCenter.GetConstVO().vip + 1, true).endlessCount;
            if (maxResetCount == RoleDataCenter.GetVipPrivilegeTemplateVo().endlessCount)
            {
                UIPopTipsManager.PopText(StormLocalization.Get("Id_InfiniteTower_CannotReset2"));
            }
            else
            {
                UIPopTipsManager.PopText(StormLocalization.Get("Id_InfiniteTower_CannotReset"));
            }
        }
        else
        {
            // The reset happens only after the notice's OK button runs
            // OnResetConfirmDialogOkBtnClicked.
            MUtils.ShowNotice(StormLocalization.Get("Id_InfiniteTower_ManualResetTip"), OnResetConfirmDialogOkBtnClicked, null);
        }
    }

    public void OnResetConfirmDialogOkBtnClicked()
    {
        InfiniteTowerDataCenter.Reset();
    }

    public void OnLevelCtrlClicked(int numLevel)
    {
        // Only the playable level opens the difficulty panel; this is the same condition that
        // gives status 1 in SetLevelInfo. steps and numLevel become that panel's floor and level
        // index.
        if (InfiniteTowerDataCenter.climbInfo.pass == numLevel && InfiniteTowerDataCenter.climbInfo.lastresult == 1)
        {
            UIPanelManagerMainCity.GetInstance().OpenPanel("InfiniteTowerChooseDifficultyPanel", InfiniteTowerDataCenter.floorInfo.steps, numLevel);
        }
    }

    public void OnClickForDetailsBtnClicked()
    {
        this.additionalAttributePage.gameObject.SetActive(true);
        // Passes the full addAttList, whereas the header label in SetAdditionalAttribute shows
        // only its first entry.
        this.additionalAttributePage.SetData(InfiniteTowerDataCenter.climbInfo.addAttList);
    }

    //pages
    public void OnSweepPageClosed()
    {
        // Re-runs the refresh that OnClimbInfoReceived skipped while the sweep page was open, in
        // the same order as _OnOpen, then rebuilds the boss models.
        this.OnClimbInfoReceived();
        this.OnFloorInfoReceived();
        this.OnClimbInfoAndFloorInfoReceived();
        this.OnExpandInfoReceived();

        InfiniteTowerDataCenter.CreateBossModels();
    }

    public void OnCommonAwardPanelClosed()
    {
        // Continues the chain from ShowFloorAwardNotePage once the star award popup closes.
        ShowChooseAttributePage();
    }


    public void OnHelpBtnClick()
    {
        UIPanelManagerGlobal.GetInstance().OpenPanel("UIHelpPanel", StormLocalization.Get("Id_InfiniteTower_Help"));
    }

    //加速（4号位才显示）
    public void OnSkipPlay()
    {
        // Main.pvpSkipPlay is static, so the choice applies to ShowChooseAttributePage,
        // ShowFloorAwardNotePage and the difficulty panel's challenge buttons.
        Main.pvpSkipPlay = skipPlayToggle.value;
    }
}
