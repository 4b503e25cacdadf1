/*
 * Runs the main city scene: entry swaps which UI panel managers are live, opens the city panels,
 * restores a saved camera position and sends the requests behind red-point badges. At the end of
 * StartLevel it waits for sign-in data before deciding whether to show the sign-in panel. Building
 * taps go through OnBuildingFunctionCall, which checks that the function is open and then either
 * pops the locked hint or opens that building's panel. Release removes the sign-in callback that
 * StartLevel registers, so the two calls pair up.
 */
using UnityEngine;
using FengBao_StaticData;

public class LevelManagerCity : LevelManagerBase
{
    /// <summary>
    /// Factor applied to each background mark's local scale after base setup. A mark left at scale
    /// (10,10,10) ends at (1,1,1).
    /// </summary>
    public const float BACKGROUND_SCALE = 0.1f;

    /// <summary>
    /// Static handle to the live city manager. Awake sets it and OnDestroy clears it, so it is null
    /// once the scene object is destroyed.
    /// </summary>
    public static LevelManagerCity instance;
    /// <summary>
    /// Value reported by StartLevelOver. StartLevel sets it false when entering the city proper and
    /// true otherwise.
    /// </summary>
    public bool isStartLevelOver;

    void Awake()
    {
        instance = this;
    }

    void OnDestroy()
    {
        instance = null;
    }

    public override void InitUIPanel()
    {
        if (UIPanelManagerBattle.GetInstance() != null)
        {
            UIPanelManagerBattle.GetInstance().Release();
        }

        if (UIPanelManagerLogin.GetInstance() != null)
        {
            UIPanelManagerLogin.GetInstance().Release();
        }

        if (UIPanelManagerClub.GetInstance() != null)
        {
            UIPanelManagerClub.GetInstance().Release();
        }

        if (UIPanelManagerWarhighest.GetInstance() != null)
        {
            UIPanelManagerWarhighest.GetInstance().Release();
        }

        // Roots are toggled only after the releases. The main-city root stays enabled and its
        // manager is not released here, while the club root is enabled although its manager was
        // just released.
        UIPanelManagerWarhighest.SetUIActive(false);
        UIPanelManagerBattle.SetUIActive(false);
        UIPanelManagerLogin.SetUIActive(false);
        UIPanelManagerMainCity.SetUIActive(true);
        UIPanelManagerClub.SetUIActive(true);
    }

    /// <summary>
    /// After base cleanup, display models are released only if a DisplayModelManager instance
    /// exists. The sign-in callback that StartLevel registered with RequestData is then removed.
    /// The talk panel is closed with a second argument that is false only when Main.curState is
    /// GS_CLUB.
    /// </summary>
    public override void Release(bool half = false)
    {
        base.Release(half);
        if (DisplayModelManager.instance)
        {
            DisplayModelManager.Release();
        }

        DynamicDataCenter.RemoveCallBack(EmDataType.SignInData, CheckIfOpenSignInPanel);
        UIPanelManagerGlobal.GetInstance().ClosePanel("UITalkPanel", Main.curState != GameState.GS_CLUB);
    }

    /// <summary>
    /// Null marks are ignored. Base handling runs first and the scale multiply comes after, so
    /// whatever scale the base sets is shrunk as well.
    /// </summary>
    public override void InstanceBackgroundMarks(InstanceMark mark)
    {
        if (null != mark)
        {
            base.InstanceBackgroundMarks(mark);
            mark.transform.localScale *= BACKGROUND_SCALE;
        }
    }

    public override void StartLevel()
    {
        // The background track ID depends only on whether this is the PvP city.
        if (Main.IsInPVPCity())
            AudioMgr.PlayBackGround(100005);
        else
            AudioMgr.PlayBackGround(100004);

        // Only the city proper counts as still starting. Elsewhere isStartLevelOver is true at
        // once.
        if (Main.IsInCity())
        {
            isStartLevelOver = false;
            UIPanelManagerMainCity.GetInstance().OpenPanel("MainCityUIPanel");
            UIPanelManagerMainCity.GetInstance().OpenPanel("SceneUIPanelCity");
            UIPanelManagerGlobal.GetInstance().OpenPanel("UITalkPanel");

            //Globle UI
            if (LoginManager.isYKLogin && !LoginManager.everOpendBindAccountPanel && RoleDataCenter.roleInfoData.roleInfoBean.lv >= StaticDataCenter.GetConstVO().bindAccountRoleLev)
            {
                // The bind notice needs all three conditions: LoginManager.isYKLogin, the bind
                // panel never opened, and a role level at or above bindAccountRoleLev from the
                // const table.
                UIPanelManagerGlobal.GetInstance().OpenPanel("GuestBindNoticeInGame");
            }
        }
        else
        {
            isStartLevelOver = true;
        }

        // Each link of roleInfoData is null-checked before use. A maxWave of 106 with an empty
        // name sets the rename dialogue flag and requests a name refresh. A maxWave of exactly 105
        // does not.
        if (RoleDataCenter.roleInfoData != null && RoleDataCenter.roleInfoData.roleWarBean != null && 
            RoleDataCenter.roleInfoData.roleInfoBean != null && RoleDataCenter.roleInfoData.roleWarBean.maxWave > 105 &&
            string.IsNullOrEmpty(RoleDataCenter.roleInfoData.roleInfoBean.name))
        {
            UIRenamePanel.showDialogue = true;
            RoleCGMessage.CG_ReFreshname();
        }

        // A pending dialogue ID above zero plays once and is reset to -1, so the next city entry
        // does not replay it.
        if (DialogueLogic.waveOpenDlg > 0)
        {
            DialogueLogic.PlayDialog(DialogueLogic.waveOpenDlg);
            DialogueLogic.waveOpenDlg = -1;
        }

        CheckRedPoint();
        RedPointManager.GetInstance().CanStrengthRaise();

        if (RoleDataCenter.isShowLevelUpPanel)
        {
            // The notice opens when maxWave is at least lvupbanlevel, unless the previous state
            // was a PvP battle of Arena type.
            bool isOpen = RoleDataCenter.roleInfoData.roleWarBean.maxWave >= StaticDataCenter.GetConstVO().lvupbanlevel;
            bool isPvp = Main.prevState == GameState.GS_BATTLE_PVP && PvpDataCenter.pvpType == EmPVPType.Arena;

            if (isOpen && !isPvp)
            {
                UIPanelManagerMainCity.GetInstance().OpenPanel("LevelUpNotepanel");
            }
        }

        BeginnersGuideLogic.ProcessEvent(EmGuideEvent.EnterCity);

        // Zeroing w turns off the camera restore below. Pending new-function tips therefore leave
        // the camera where it is and cancel the change-scene panel.
        if (BeginnersGuideLogic.HasNewFunctionTipToShow())
        {
            Main.CancelChangeScenePanel();
            Main.preMainCityCameraPos.w = 0;
        }

        if (Main.IsInCity())
        {
            // The w component acts as the marker that a position was saved. Only x, y and z are
            // passed to the drag camera, and nothing happens if the drag instance is missing.
            if (Main.preMainCityCameraPos.w > 0)
            {
                Vector4 pos = Main.preMainCityCameraPos;
                if (UIScreenBackgroundDrag.instance != null)
                    UIScreenBackgroundDrag.instance.SetCameraPos(new Vector3(pos.x, pos.y, pos.z));
            }
        }

        if (FunctionOpenMgr.hideInReview)
        {
            BasePlatform fc = PlatformManager.GetInstance().GetCurrentPlatformController();

            // Under hideInReview, AdPanel opens unless the platform is one of these three types
            // and a platform controller exists.
            if ((Main.platformType == (int)EmPlatformType.PT_SINA || Main.platformType==(int)EmPlatformType.PT_YOUKU || Main.platformType==(int)EmPlatformType.PT_DDIANDANKAN)  && fc != null)
            { }
            else
                UIPanelManagerMainCity.GetInstance().OpenPanel("AdPanel");
        }
        // CheckIfOpenSignInPanel runs as the data callback. Release removes it again through
        // RemoveCallBack.
        DynamicDataCenter.RequestData(EmDataType.SignInData, CheckIfOpenSignInPanel);
    }

    /// <summary>
    /// The params are ignored. The method stops on an empty sign-in list or outside the city.
    /// Otherwise the panel opens if the forced guide just finished, or if today is not yet signed,
    /// the previous state was login and the guide is finished. The just-finished flag is cleared
    /// only when the panel opens, so one forced showing happens per guide finish.
    /// </summary>
    public void CheckIfOpenSignInPanel(params object[] paras)
    {
        if (SignInLogic.signInDataList.Count == 0) return;
        if (!Main.IsInCity()) return;
        bool isSignInFirst = BeginnersGuideLogic.isForcedGuideJustFinish;
        if (!isSignInFirst) isSignInFirst = !SignInLogic.IsTodaySignIned() && Main.prevState == GameState.GS_LOGIN && BeginnersGuideLogic.IsFinished();
        if (isSignInFirst)
        {
            UIPanelManagerMainCity.GetInstance().OpenPanelIndependent("SignInPanel");
            BeginnersGuideLogic.isForcedGuideJustFinish = false;
        }
    }

    public override bool StartLevelOver()
    {
        return isStartLevelOver;
    }

    /// <summary>
    /// For each function that RoleDataCenter reports open, the matching request or check is sent,
    /// each with false as its argument. Locked functions send nothing.
    /// </summary>
    void CheckRedPoint()
    {
        if (RoleDataCenter.IsFunctionOpened((int)EmFunctionPointType.Arena))
        {
            ArenaDataCenter.RequestArenaList(false);
        }

        if (RoleDataCenter.IsFunctionOpened((int)EmFunctionPointType.SignIn))
        {
            SignInCGMessage.CG_Show_SignIn(false);
        }

        if (RoleDataCenter.IsFunctionOpened((int)EmFunctionPointType.Recruit))
        {
            RecruitCGMessage.CG_Show_Recruit(false);
        }

        if (RoleDataCenter.IsFunctionOpened((int)EmFunctionPointType.MysteryShop))
        {
            MysteryShopCGMessage.CG_Show_MysteryShop(false);
        }

        if (RoleDataCenter.IsFunctionOpened((int)EmFunctionPointType.Carnival))
            ClimbCGMessage.CG_Get_ClimbInfo(false);

        if (RoleDataCenter.IsFunctionOpened((int)EmFunctionPointType.Boss))
            BossCGMessage.CG_Get_BossList(false);

        if (RoleDataCenter.IsFunctionOpened((int)EmFunctionPointType.Serial))
            WarDailyCGMessage.CG_WarDaily_ChallengeTimes(false);

        if (RoleDataCenter.IsFunctionOpened((int)EmFunctionPointType.Lottery))
            LotteryCGMessage.CG_Show_Lottery(false);

        if (RoleDataCenter.IsFunctionOpened((int)EmFunctionPointType.LevelUpFund))
            LevelupfundCGMessage.CG_Show_LevelUpFund(false);

        if (RoleDataCenter.IsFunctionOpened((int)EmFunctionPointType.Lottery))
            LotteryCGMessage.CG_Show_Lottery(false);
    }

    /// <summary>
    /// Functions switched off by GM return silently. Locked functions show the localized clickTips
    /// of their template, if a template exists, and then return. Only opened functions reach the
    /// switch.
    /// </summary>
    protected override void OnBuildingFunctionCall(EmBuildingName buildingName, int functionID)
    {
        if (FunctionOpenMgr.CheckFunctionOffByGM(functionID))
            return;

        bool isOpened = RoleDataCenter.IsFunctionOpened(functionID);
        if (!isOpened)
        {
            NewFunctionTemplateVO vo = NewFunctionTemplateVODataCenter.GetTemplateVO(functionID);
            if (vo != null)
            {
                UIPopTipsManager.PopText(StormLocalization.Get(vo.clickTips));
            }
            return;
        }

        switch (buildingName)
        {
            // None and any building name not listed below do nothing.
            case EmBuildingName.None:
                break;
            case EmBuildingName.CityInstanceEntrance:
                UIPanelManagerMainCity.GetInstance().OpenPanel("FbLevelUIPanel");
                break;
            case EmBuildingName.CityArena:
                // The same entrance panel is opened by three buildings with different ints: 1 for
                // the infinite tower, 2 for the arena and 3 for the grab field.
                UIPanelManagerMainCity.GetInstance().OpenPanel("CompetitiveEntranceUIpanel", 2);
                break;
            case EmBuildingName.CityJuXianTai:
                UIPanelManagerMainCity.GetInstance().OpenPanel("RecruitUIpanel");
                break;
            case EmBuildingName.CityKunLunMirror:
                UIPanelManagerMainCity.GetInstance().OpenPanel("DailyInstance");
                break;
            case EmBuildingName.CityLunHuiFurnase:
                UIPanelManagerMainCity.GetInstance().OpenPanel("RetrievePanel");
                break;
            case EmBuildingName.CityGrabField:
                UIPanelManagerMainCity.GetInstance().OpenPanel("CompetitiveEntranceUIpanel", 3);
                break;
            case EmBuildingName.CityShop:
                UIPanelManagerMainCity.GetInstance().OpenPanel("OrnamentPickPanel");
                break;
            case EmBuildingName.CityMysteriousShop:
                UIPanelManagerMainCity.GetInstance().OpenPanel("MysteryShopPanel");
                break;
            case EmBuildingName.CityInfiniteTower:
                UIPanelManagerMainCity.GetInstance().OpenPanel("CompetitiveEntranceUIpanel", 1);
                break;
            case EmBuildingName.CityMailOffice:
                UIPanelManagerMainCity.GetInstance().OpenPanel("MailPanel");
                break;
            case EmBuildingName.CityGuillotineForMonsters:
                UIPanelManagerMainCity.GetInstance().OpenPanel("WorldBossUIPanel");
                break;
            case EmBuildingName.CityLookForFairy:
                UIPanelManagerMainCity.GetInstance().OpenPanel("TreasureUIPanel");
                break;
            case EmBuildingName.CityClub:
                // The club building sends a request for the club ID instead of opening a panel
                // directly.
                ClubCGMessage.CG_Get_Club_Id();
                break;
        }
    }
}
