/*
 * Drives the pre-battle screen where the player puts heroes on towers. Opening it fills the wave
 * labels and hero limit for the current battle type. Tower select and lost-focus events then slide
 * a grid of free heroes in and out, and clicking a grid item places that hero on the selected
 * tower through LevelTowerHero. Hero portraits, a hero-out button and tower lock labels track
 * towers on screen through UIFollowMainCam. Static state (selectedTower, heroCountLimit, grid
 * positions, instance) is set on open and cleared on close, and Init must run before any grid
 * tween because it computes the show and hide positions.
 */
using UnityEngine;
using System.Collections.Generic;
using com.snail.GuideSystem;

public class UIPostedPanel : UIPanelCtrlBase
{
    const string CLUBBATTLE_PVE_POSTED_CANOTFIGHT_COMPLATE = "clubbattle_pve_posted_canotfight_complate";
    const string CLUBBATTLE_PVE_POSTED_CANOTFIGHT_NOHEROIN = "clubbattle_pve_posted_canotfight_noheroin";

    public GameObject objAppstoreHide;
    public UIButton returnToCityBtn;

    public UIButton returnBtun;
    public UILabel waveNameLabel;
    public UILabel waveNumLabel;
    public UILabel heroLimitLabel;
    public UIButton btnFighting;
    public UIPanel popPanel;

    public UISuperGrid heroGrid;
    public GameObject heroGridRoot;
    public GameObject heroItemPerfab;

    public UIButton heroOutBtn;
    public UILabel waveLabel;

    public GuideMountPointCtrl heroMountPoint;
    public GuideBgDragTipAnimation bgDragTipAnimation;

    public GameObject RecruitNowGo;

    /// <summary>
    /// Tower the player is placing a hero on. OnTowerSelect sets it and _OnClose clears it. Most
    /// grid and button handlers return early when it is null.
    /// </summary>
    public static TowerCtrl selectedTower;

    /// <summary>
    /// Slide targets for heroGridRoot, computed in Init from half the UI root's active height; the
    /// hidden position sits 180 units lower. Example: activeHeight 720 gives show (0,-360,0) and
    /// hide (0,-540,0).
    /// </summary>
    public static Vector3 posHideList;
    public static Vector3 posShowList;
    /// <summary>
    /// Maximum number of heroes on towers for this wave. Each Init*Post method copies it from the
    /// wave's BattleNormalSetVO, and the limit label, the placement check and the fight check all
    /// read it.
    /// </summary>
    public static int heroCountLimit;
    /// <summary>
    /// Offset of the hero-out button from the selected tower, passed to UIFollowMainCam.SetFollow
    /// so the button sits below the tower.
    /// </summary>
    const float HEROOUT_OFFSET_X = 0;
    const float HEROOUT_OFFSET_Y = -100;

    /// <summary>
    /// Offset of each tower lock label from its tower, placing the label above it.
    /// </summary>
    const float TOWERLOCK_OFFSET_X = 0;
    const float TOWERLOCK_OFFSET_Y = 140;

    /// <summary>
    /// Pool of portrait widgets. Element 0 is cloned into the same parent when no free widget
    /// remains, so the list must hold at least one entry.
    /// </summary>
    public List<UIHeroTitle> heroTitleList = new List<UIHeroTitle>();
    /// <summary>
    /// Pool of lock labels. ShowTowerLock reuses element 0 and clones it for each further locked
    /// tower.
    /// </summary>
    public List<UILabel> towerLockList = new List<UILabel>();
    const int HERO_SHOUSHA_LIMIT = 2;//战士守塔英雄数量上限

    /// <summary>
    /// Set by RecommendHero from the selected empty tower's mark; 0 means no recommendation.
    /// </summary>
    public int recommendHeroType = 0;

    // 教学小怪物相关
    public GameObject tutorialMonsterBtn;         // 教学小怪物入口按钮
    public BattleTutorialMonster tutorialMonster;           // 教学小怪物

    public GameObject objOneKeyUpTeam;

    /// <summary>
    /// Set on open and cleared on close, so it is null while the panel is closed.
    /// </summary>
    public static UIPostedPanel instance;

    void Start()
    {
        objOneKeyUpTeam.SetActive(false);
    }

    protected override void _OnOpen(params object[] obj)
    {
        instance = this;
        Init();

        SetOneKeyUpTeamBtnState();
    }

    protected override void _OnClose()
    {
        // Close resets every overlay and the static references so the next open starts from an
        // empty state.
        if (heroMountPoint != null)
        {
            heroMountPoint.gameObject.SetActive(false);
        }
        HideHeroOutBtn();
        HideHeroTitles();
        HideTowerLock();
        selectedTower = null;
        instance = null;
    }

    #region 窗口操作

    #region HeroOut

    public void ShowHeroOutBtn()
    {
        // The hero-out button only appears for a tower that holds a hero, while a main camera
        // exists and the panel is active.
        if (null == selectedTower || null == selectedTower.myHero)
            return;
        if (null == Camera.main)
            return;
        if (!MUtils.IsActive(transform))
            return;
        UIFollowMainCam uiFollowCam = heroOutBtn.GetComponent<UIFollowMainCam>();
        // The button is shown only if it carries a UIFollowMainCam, which pins it to the selected
        // tower.
        if (null != uiFollowCam)
        {
            uiFollowCam.SetFollow(selectedTower.transform, HEROOUT_OFFSET_X, HEROOUT_OFFSET_Y);
            heroOutBtn.gameObject.SetActive(true);
        }
    }

    public void HideHeroOutBtn()
    {
        heroOutBtn.gameObject.SetActive(false);
    }
    #endregion 

    #region Hero Title
    /// <summary>
    /// 显示所有英雄的头像
    /// </summary>
    public void ShowAllHeroTitles()
    {
        // Depth is reset before redrawing, so ShowHeroTitle does not find the depth counter
        // already at its maximum.
        UIHeroTitle.ResetDepth();
        List<ActorAIBase> heroList = LevelManagerBattle.GetHeroList();
        foreach (ActorAIBase hero in heroList)
        {
            // The cast yields null for a list entry that is not a HeroAI, and ShowHeroTitle skips
            // null.
            ShowHeroTitle(hero as HeroAI);
        }
    }
    /// <summary>
    /// 仅显示选中的英雄头像
    /// </summary>
    /// <param name="actor"></param>
    public void ShowHeroTitle(HeroAI actor)
    {
        if (actor == null)
            return;
        // When UIHeroTitle reports the depth counter at its maximum, all portraits are redrawn
        // first, which resets the counter.
        if (UIHeroTitle.ReachMaxDepth())
        {
            ShowAllHeroTitles();
        }
        // A widget already following this actor is only raised in depth, so one hero never gets
        // two portraits.
        foreach (UIHeroTitle item in heroTitleList)
        {
            if (item.heroFollow == actor)
            {
                item.SetDepth();
                return;
            }
        }
        // Otherwise the first widget with no hero is taken, or heroTitleList[0] is cloned into the
        // same parent when all widgets are busy.
        UIHeroTitle free = null;
        foreach (UIHeroTitle item in heroTitleList)
        {
            if (item.heroFollow == null)
            {
                free = item;
                break;
            }
        }
        if (null == free)
        {
            GameObject gb = GameObject.Instantiate(heroTitleList[0].gameObject) as GameObject;
            free = gb.GetComponent<UIHeroTitle>();
            gb.transform.parent = heroTitleList[0].transform.parent;
            gb.transform.localScale = Vector3.one;
            heroTitleList.Add(free);
        }
        free.SetActor(actor);
    }

    public void HideHeroTitle(ActorAIBase actor)
    {
        // Only the first widget following the actor is cleared.
        foreach (UIHeroTitle item in heroTitleList)
        {
            if (item.heroFollow == actor)
            {
                item.Clear();
                return;
            }
        }
    }
    public void HideHeroTitles()
    {
        foreach (UIHeroTitle item in heroTitleList)
        {
            item.Clear();
        }
    }
    #endregion 

    #region Tower lock
    public void ShowTowerLock()
    {
        // One label is shown per tower whose unlockLevel is above 0. The first reuses
        // towerLockList[0], and each later one is a clone of it appended to the list. Example:
        // towers with unlock levels 0, 5 and 10 show the template for level 5 and a clone for
        // level 10, leaving num at 2.
        int num = 0;
        UILabel towerLock = towerLockList[0];
        foreach (TowerCtrl item in LevelManagerBattle.towerCtrlList)
        {
            if (item.unlockLevel > 0)
            {
                if (num > 0)
                {
                    GameObject gb = UnityEngine.Object.Instantiate(towerLockList[0].gameObject) as GameObject;
                    gb.transform.parent = towerLockList[0].transform.parent;
                    gb.transform.localScale = Vector3.one;
                    towerLock = gb.GetComponent<UILabel>();
                    towerLockList.Add(towerLock);
                }
                towerLock.gameObject.SetActive(true);
                towerLock.text = string.Format(StormLocalization.Get("BattleTowerOpenLevel"), item.unlockLevel);
                UIFollowMainCam uiFollowCam = towerLock.GetComponent<UIFollowMainCam>();
                uiFollowCam.SetFollow(item.transform, TOWERLOCK_OFFSET_X, TOWERLOCK_OFFSET_Y);
                num++;
            }
        }
        // When no tower is locked, the template label is hidden.
        if (num == 0)
        {
            towerLock.gameObject.SetActive(false);
        }
    }

    public void HideTowerLock()
    {
        // Each label is detached from its tower before hiding, so every label must carry a
        // UIFollowMainCam.
        foreach (UILabel item in towerLockList)
        {
            UIFollowMainCam uiFollowCam = item.GetComponent<UIFollowMainCam>();
            uiFollowCam.SetFollow(null, 0, 0);
            item.gameObject.SetActive(false);
        }
    }
    #endregion 

    public void Init()
    {
        // The shift by one halves activeHeight.
        int num = UIRoot.list[0].activeHeight >> 1;
        posShowList = new Vector3(0, -num, 0);
        posHideList = new Vector3(0, -num - 180, 0);

        heroMountPoint.gameObject.SetActive(false);
        btnFighting.gameObject.SetActive(true);
        btnFighting.enabled = true;

        returnBtun.gameObject.SetActive(true);
        returnToCityBtn.gameObject.SetActive(true);

        if (objAppstoreHide != null)
            objAppstoreHide.SetActive(true);
        HideHeroOutBtn();
        HideHeroTitles();
        HideTowerLock();
        // Portraits are cleared first, then redrawn for every hero currently in the level.
        ShowAllHeroTitles();
        // Each branch sets the labels and heroCountLimit for its battle type, and unlisted types
        // fall back to the normal setup. Tower locks are shown only on the normal and Warhighest
        // paths.
        if (Main.battleType == BattleType.CLUB_BATTLE)
        {
            InitClubPost();
        }
        else if (Main.battleType == BattleType.DAILY_BATTLE)
        {
            InitDailyPost();
        }
        else if(Main.battleType == BattleType.NORMAL_BATTLE)
        {
            InitNormalPost();
        }
        else if (Main.battleType == BattleType.WARHIGHEST_BATTLE)
        {
            InitWarHighestPost();
        }
        else // 超巨boss战
        {
            InitNormalPost();
        }
        InitTutorialMonster();// 小怪物教学按钮
        // Runs after the branch above so the label uses the new heroCountLimit.
        RefreshHeroLimit();
        // A time of 0 snaps the grid to its hidden position at once.
        HideHeroGrid(0);
        // The drag tip plays only for wave 201 on first play with an aspect ratio above 1.34.
        // Example: 1920x1080 (1.78) qualifies, 1024x768 (1.33) does not.
        if(Main.waveID == 201 && LevelManagerBattle.isFirstPlay && (float)Screen.width/(float)Screen.height > 1.34)
        {
            bgDragTipAnimation.gameObject.SetActive(true);
            bgDragTipAnimation.StartBgDragTip();
        }
    }
    /// <summary>
    /// 初始化通天的英雄占位
    /// </summary>
    private void InitWarHighestPost()
    {
        WarhighestTemplateVO league = WarhighestTemplateVODataCenter.GetTemplateVO(WarhighestDataCenter.curEnterLevelID, true);
        // The level name is left unchanged when no template matches curEnterLevelID.
        if (league != null)
        {
            waveNameLabel.text = StormLocalization.Get(league.levelName);
        }
        waveNumLabel.text = string.Format(StormLocalization.Get("warhighest_waveIndex"), MUtils.GetUPPERNum(WarhighestDataCenter.curEnterWaveData.waveIndex));
        BattleNormalSetVO data2 = StaticDataCenter.GetBattleNormalTemplate(Main.waveID);
        heroCountLimit = data2.heroCountLimit;
        if (LevelManagerBattle.battlePanel != null)
        {
            LevelManagerBattle.battlePanel.gameObject.SetActive(false);
        }

        ShowTowerLock();
    }
    public void InitClubPost()
    {
        BattleNormalSetVO waveSetData = StaticDataCenter.GetBattleNormalTemplate(Main.waveID);
        string difficultWord = StormLocalization.Get("castle_pve_difficult");
        // The difficulty text key is built from the fight level. Example: fightLevel 3 gives
        // "Id_General_3", which is formatted into the castle_pve_difficult text.
        string difficultIndex = "Id_General_" + ClubBattleDataCenter.fightLevel;
        waveNameLabel.text = string.Format(difficultWord, StormLocalization.Get(difficultIndex));

        waveNumLabel.text = StormLocalization.Get(waveSetData.levelInfoName);
        heroCountLimit = waveSetData.heroCountLimit;
        // RefreshHeroGrid skips the recruit toggle in club battles, so the recruit entry stays
        // hidden.
        RecruitNowGo.SetActive(false);
        if (LevelManagerBattle.battlePanel != null)
        {
            LevelManagerBattle.battlePanel.gameObject.SetActive(false);
        }
    }
    public void InitNormalPost()
    {
        BattleLevelInfoVO levelInfoData = StaticDataCenter.GetBattleLevelInfoTemplate(Main.levelID);
        BattleNormalSetVO waveSetData = StaticDataCenter.GetBattleNormalTemplate(Main.waveID);
        waveNameLabel.text = StormLocalization.Get(levelInfoData.levelInfoName);
        waveNumLabel.text = StormLocalization.Get(waveSetData.levelInfoName);
        heroCountLimit = waveSetData.heroCountLimit;
        // The wave banner is skipped for wave 100000. Fight checks the same ID to hide the skill
        // bar.
        if (Main.waveID != 100000)
        {
            ShowWaveInfo(StormLocalization.Get(levelInfoData.levelInfoName) + "-" + StormLocalization.Get(waveSetData.levelInfoName));
        }
        if (LevelManagerBattle.battlePanel != null)
        {
            LevelManagerBattle.battlePanel.gameObject.SetActive(false);
        }
        ShowTowerLock();
    }
    public void InitDailyPost()
    {
        DailyInstanceTemplateVO insData = DailyInstanceDataCenter.curInstance;
        BattleNormalSetVO waveSetData = StaticDataCenter.GetBattleNormalTemplate(Main.waveID);
        waveNameLabel.text = StormLocalization.Get(insData.instanceNameID2);
        // Daily instances show no wave number.
        waveNumLabel.text = string.Empty;
        heroCountLimit = waveSetData.heroCountLimit;

        if (LevelManagerBattle.battlePanel != null)
        {
            LevelManagerBattle.battlePanel.gameObject.SetActive(false);
        }
    }

    private void InitTutorialMonster()
    {
        // The tutorial entry is shown only when the level reports a new monster ID above 0.
        if(LevelManagerBattle.instance.newMonsterId > 0 && tutorialMonsterBtn != null)
        {
            tutorialMonsterBtn.SetActive(true);
        }
        else if (tutorialMonsterBtn != null)
        {
            tutorialMonsterBtn.SetActive(false);
        }

        // Falls back to a BattleTutorialMonster on this object. Either way the tutorial starts
        // hidden.
        if(tutorialMonster == null)
        {
            tutorialMonster = this.GetComponent<BattleTutorialMonster>();
        }

        if (tutorialMonster != null)
        {
            tutorialMonster.gameObject.SetActive(false);
        }
    }

    void ShowWaveInfo(string text)
    {
        // The label grows from zero scale to full size over 0.5s. After 1s, ShowWaveInfo1 starts a
        // 0.75s move up by 200 with a fade-out, and ShowWaveInfo2 then hides the label. Invoke
        // looks these methods up by name, so renaming them breaks the chain.
        waveLabel.gameObject.SetActive(true);
        waveLabel.transform.localPosition = Vector3.zero;
        waveLabel.transform.localScale = Vector3.zero;
        waveLabel.text = text;
        TweenScale.Begin(waveLabel.gameObject, 0.5f, Vector3.one);
        Invoke("ShowWaveInfo1", 1);
    }

    void ShowWaveInfo1()
    {
        TweenPosition.Begin(waveLabel.gameObject, 0.75f, new Vector3(0, 200, 0));
        TweenAlpha.Begin(waveLabel.gameObject, 0.75f, 0);
        Invoke("ShowWaveInfo2", 0.75f);
    }

    void ShowWaveInfo2()
    {
        // Alpha is restored before hiding so the next banner starts opaque.
        waveLabel.alpha = 1;
        waveLabel.gameObject.SetActive(false);
    }

    #endregion

    #region 逻辑操作
    /// <summary>
    /// 鼠标脱离箭塔时调用
    /// </summary>
    /// <param name="tower"></param>
    public void OnLostFocusEvent(TowerCtrl tower)
    {
        // selectedTower is kept, so the hero-out button and the grid can return on the next
        // select.
        if (null != selectedTower)
        {
            HideHeroGrid();
        }
        HideHeroOutBtn();
    }
    /// <summary>
    /// 鼠标划动箭塔时调用
    /// </summary>
    /// <param name="tower"></param>
    public void OnTowerSelect(TowerCtrl tower)
    {
        // selectedTower must be set before RecommendHero, which reads it, and before OpenGrid.
        selectedTower = tower;
        RecommendHero();
        OpenGrid();
    }

    void OpenGrid()
    {
        ShowHeroGrid();
        if (null != selectedTower && null != selectedTower.myHero)
        {
            ShowHeroOutBtn();
            ShowHeroTitle(selectedTower.myHero);
        }
    }

    /// <summary>
    /// 打开英雄选择sxgrid
    /// </summary>
    public void ShowHeroGrid()
    {
        // The grid is rebuilt from the current free heroes before it slides in.
        RefreshHeroGrid();
        heroGridRoot.SetActive(true);
        TweenPosition.Begin(heroGridRoot, 0.3f, posShowList);
    }
    /// <summary>
    /// 关闭英雄选择sxgrid
    /// </summary>
    public void HideHeroGrid(float time = 0.3f)
    {
        TweenPosition.Begin(heroGridRoot, time, posHideList);
    }
    /// <summary>
    /// 刷新出战英雄数量信息
    /// </summary>
    void RefreshHeroLimit()
    {
        int num = LevelTowerHero.heroCountOnTower;
        // Shows remaining slots over the limit. Example: a limit of 5 with 2 heroes placed shows
        // "3/5".
        heroLimitLabel.text = (heroCountLimit - num) + "/" + heroCountLimit;
    }
    /// <summary>
    /// 刷新英雄指示Grid
    /// </summary>
    void RefreshHeroGrid()
    {
        // The previous highlight is dropped because the grid items are rebuilt.
        ClearSelectHeroItem();
        heroGrid.SetInfoList(LevelTowerHero.freeHeroList, heroItemPerfab, false, false);
        // Grid clicks reach onItemClick by method name.
        heroGrid.SetCallBackFunction(this.gameObject, "onItemClick", true);
        if (heroGrid.itemObjList.Count > 0)
        {
            // The guide mount point is bound to the first grid item and moved to its position.
            heroMountPoint.bindOjbect = heroGrid.itemObjList[0];
            heroMountPoint.transform.position = heroMountPoint.bindOjbect.transform.position;
            heroMountPoint.gameObject.SetActive(true);
        }

        if (Main.battleType != BattleType.CLUB_BATTLE)
        {
            // The recruit entry appears when no free hero is left and function 3 is opened.
            if (LevelTowerHero.freeHeroList.Count <= 0 && RoleDataCenter.IsFunctionOpened(3))
            {
                RecruitNowGo.SetActive(true);
            }
            else
            {
                RecruitNowGo.SetActive(false);
            }
        }
    }
    /// <summary>
    /// 取消grid中item的选中状态
    /// </summary>
    void ClearSelectHeroItem()
    {
        if (null != selectHeroItem)
        {
            selectHeroItem.SetSelect(false);
            selectHeroItem = null;
        }
    }
    #endregion

    #region btn控制区
    /// <summary>
    /// 离开按钮
    /// </summary>
    public void onBackBtnClick()
    {
        // Hero positions are sent before leaving. The scene to return to depends on the battle
        // mode.
        LevelTowerHero.SendHeroXyToServer();
        if (Main.IsInClubPveBattle())
        {
            Main.StartClubBattleScene();
        }
        else if (Main.IsInWarHighestPveBattle())
        {
            Main.StartWarhighestScene();
        }
        else
        {
            Main.StartLevelMapScene(-1, -1);
        }
    }

    /// <summary>
    /// 回主城按钮
    /// </summary>
    public void onMainCityBtnClick()
    {
        LevelTowerHero.SendHeroXyToServer();
        Main.StartCityScene();
    }

    // 招募英雄
    public void OnRecruitNow()
    {
        LevelTowerHero.SendHeroXyToServer();
        // The panel name is set before the scene change so the city opens that panel.
        Main.SetChangeScenePanel("RecruitUIpanel");
        Main.StartCityScene();
    }

    // 小怪物教学
    public void OnTutorialMonster()
    {
        UIPanelManagerBattle.GetInstance().OpenPanel("MonsterTutorial");
    }

    /// <summary>
    /// 福利按钮
    /// </summary>
    public void onTipMarkBtnClick()
    {
        popPanel.gameObject.SetActive(true);
    }

    public void onPopCloseBtnClick()
    {
        popPanel.gameObject.SetActive(false);
    }

    /// <summary>
    /// 免费任务
    /// </summary>
    public void OnTaskBtnClick()
    {
        // The city scene opens the task panel after loading.
        Main.SetChangeScenePanel("TaskPanel");
        Main.StartCityScene();
    }
    /// <summary>
    /// 星级奖励
    /// </summary>
    public void OnStarBtnClick()
    {
        // The city scene opens the FbLevelUIPanel after loading.
        Main.SetChangeScenePanel("FbLevelUIPanel");
        Main.StartCityScene();
    }

    /// <summary>
    /// The grid item currently highlighted; cleared whenever the grid is rebuilt.
    /// </summary>
    UIHeroTowerOnItem selectHeroItem;

    void onItemClick(UIHeroTowerOnItem heroItemView)
    {
        TDDebug.LogUI("onItemClick");
        
        // The highlight moves to the clicked item even when no tower is selected.
        ClearSelectHeroItem();
        selectHeroItem = heroItemView;
        selectHeroItem.SetSelect(true);

        if (null == selectedTower)
            return;
        // The limit applies only to an empty tower, since swapping a hero does not raise the
        // count.
        if ((null == selectedTower.myHero) && (LevelTowerHero.heroCountOnTower >= heroCountLimit))
        {
            UIPopTipsManager.PopText(StormLocalization.Get("HeroLimitPrompt"), true, "ffffff");
            return;
        }
        // Once HERO_SHOUSHA_LIMIT (2) ShouSha heroes are placed, another ShouSha hero is refused
        // if the tower is empty or its hero belongs to the local role. A tower held by another
        // player's hero may still be swapped.
        if (LevelTowerHero.heroCountOnTowerShouSha >= HERO_SHOUSHA_LIMIT && heroItemView.towerHeroData.isShouSha)
        {
            if (null == selectedTower.myHero || selectedTower.myHero.playerKey == RoleDataCenter.roleInfoData.roleInfoBean.roleKey)
            {
                UIPopTipsManager.PopText(StormLocalization.Get("hero_shousha_limit"), true, "ffffff");
                return;
            }
        }

        // The old hero is kept before HeroIn replaces it, so its portrait can be hidden.
        HeroAI oldHeroAI = selectedTower.myHero;
        HeroAI newHeroAI = LevelTowerHero.HeroIn(selectedTower, heroItemView.towerHeroData);

        // The UI refreshes only when HeroIn returns a hero. It updates the limit label, rebuilds
        // and hides the grid, then shows the button and the new portrait.
        if (null != newHeroAI)
        {
            if (null != oldHeroAI)
            {
                HideHeroTitle(oldHeroAI);
            }
            RefreshHeroLimit();
            RefreshHeroGrid();
            HideHeroGrid();
            ShowHeroOutBtn();
            ShowHeroTitle(newHeroAI);
        }

        //点击了其中一个英雄
        SetOneKeyUpTeamBtnState();
    }

    /// <summary>
    /// 手动下阵英雄
    /// </summary>
    public void OnHeroOutBtnClick()
    {
        HeroOut();

        SetOneKeyUpTeamBtnState();
    }

    void HeroOut()
    {
        // The hero is captured before LevelTowerHero.HeroOut removes it, so its portrait can be
        // cleared.
        HeroAI lastHeroAi = selectedTower.myHero;
        if (LevelTowerHero.HeroOut(selectedTower))
        {
            HideHeroTitle(lastHeroAi);
            HideHeroOutBtn();
            // The tower is now empty, so a recommendation may apply and the grid reopens for a new
            // pick.
            RecommendHero();
            RefreshHeroLimit();
            ShowHeroGrid();
        }
    }

    void RecommendHero()
    {
        // The type is reset first so a stale value does not carry over. Only an empty tower with a
        // non-zero mark sets a recommendation.
        recommendHeroType = 0;
        if (null == selectedTower || null != selectedTower.myHero)
            return;
        if (selectedTower.mark.recommendHeroType == 0)
            return;
        recommendHeroType = (int)selectedTower.mark.recommendHeroType;
        LevelTowerHero.SetRecommendHero(recommendHeroType);
    }

    /// <summary>
    /// 初见按钮
    /// </summary>
    public void onFightBtnClick()
    {
        int heroNum = LevelTowerHero.heroCountOnTower;
        // At least one hero must be placed. Roles below level 15 who still have empty posts see
        // the EmptyTowerTip panel instead of starting.
        if (heroNum == 0)
        {
            MUtils.ShowNotice(StormLocalization.Get("NoneHeroONTower"));
            return;
        }
        if (RoleDataCenter.roleInfoData.roleInfoBean.lv < 15 && LevelTowerHero.HasRemainedTowerPost(heroCountLimit))
        {
            UIPanelManagerBattle.GetInstance().OpenPanel("EmptyTowerTip");
            return;
        }

        LevelTowerHero.SendHeroXyToServer();
        ReadyToFight();
    }

    

    public void ChallengeSuccees(params object[] obj) // 进入超巨BOSS战斗
    {

        // With no argument the code defaults to 1. Any other code is logged and the fight does not
        // start.
        int code = 1;
        if (obj.Length > 0)
        {
            code = (int)obj[0];
        }
        if (code != 1)
        {
            Debug.LogError("ChallengeSuccees Wrong Type=" + code);
            return;
        }
        ReadyToFight();

    }

    public void ReadyToFight()
    {
        // The battle is prepared before this panel closes.
        Fight();
        CloseClick();
    }

    public void Fight()
    {
        HideHeroGrid();
        // The grid is hidden and towers without heroes are hidden before preparation starts, then
        // the battle panel is shown.
        LevelTowerHero.HideNoHeroTower();
        LevelManagerBattle.instance.StartPrepare();

        if (LevelManagerBattle.battlePanel != null)
        {
            if (Main.waveID == 100000)// 如果是超巨Boss战斗,隐藏技能栏
                LevelManagerBattle.battlePanel.ShowSkillBar(false);
            MUtils.SetActive(LevelManagerBattle.battlePanel.transform, true);
        }
    }
    #endregion

    #region 一键布阵，一键布阵有关代码和按钮在此暂时隐藏，UIPostedPanel.prefab里直接隐藏按钮物体，以后要开启一键布阵功能代码逻辑不用改

    public void onOneKeyUpTeamBtnClick()
    {

    }

    bool onAutoUpTeam(TowerHeroData towerData, TowerCtrl towerctrl)
    {
        return false;
    }

    void SetOneKeyUpTeamBtnState()
    {
        return;
    }
    #endregion
}
