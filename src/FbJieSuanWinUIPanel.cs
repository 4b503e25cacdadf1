/*
 * Runs the victory screen as a chain in which each step starts the next from an animation's end
 * callback. SetInfo stores the message, hides every part and starts the title; the title leads to
 * the stars, the stars to either the points readout or the animated reward icons, the icons to the
 * reward grid, and the grid to the back and refight buttons. The stored message is read by every
 * later step, so SetInfo must run before any of them. The button handlers pick the next scene from
 * the battle type and the wave's template.
 */
using UnityEngine;

public class FbJieSuanWinUIPanel : MonoBehaviour
{
    public UILabel lblNotGetExtraAward;
    public GameObject taskFinishLabel;
    public AwardGridCtrl awardGrid;
    public GameObject backBtn;
    public GameObject refightBtn;
    public UIIconCtrl[] awardCtrlArray = new UIIconCtrl[3];
    public FbJieSuanWinTitleAnimation titleAnimation;
    public FbJieSuanStarAnimation starAnimation;
    public FbJieSuanWinAwardArrayAnimation awardCtrlAnimation;
    public FbJieSuanWinAwardGridAnimation awardGridAnimation;
    public FbJieSuanWinBtnAnimation backBtnAnimation;
    public FbJieSuanWinBtnAnimation refightBtnAnimation;
    public FbJieSuanWinBtnAnimation wrHighestBackBtnAnimation;
    public GameObject jifengObj;
    public UILabel lblJifen;

    public GameObject doubleRewardTip;
    
    private GC_War_End_Msg resultMsg;
    private bool isBackBtnShow;
    private bool isContinueBtnShow;
    /// <summary>
    /// X position of the back button when the refight button is also shown; daily battles center it
    /// at 0 instead.
    /// </summary>
    private float xbackBtn = -140;

    public bool test = false;

    void Update()
    {
        if (test)
        {
            // Setting test in the inspector replays the whole sequence with the last stored
            // message.
            SetInfo(resultMsg);
            test = false;
        }
    }

    void InitUI()
    {
        for (int i = 0; i < awardCtrlArray.Length; i++)
        {
            awardCtrlArray[i].gameObject.SetActive(false);
        }

        titleAnimation.gameObject.SetActive(false);
        starAnimation.gameObject.SetActive(false);
        awardCtrlAnimation.gameObject.SetActive(false);
        awardGridAnimation.gameObject.SetActive(false);
        backBtnAnimation.gameObject.SetActive(false);
        refightBtnAnimation.gameObject.SetActive(false);
        lblNotGetExtraAward.gameObject.SetActive(false);
        jifengObj.gameObject.SetActive(false);
        wrHighestBackBtnAnimation.gameObject.SetActive(false);
    }

    public void SetInfo(GC_War_End_Msg msg)
    {
        resultMsg = msg;
        // Parts are hidden before the null check, so a null message leaves the panel empty with no
        // animation started.
        InitUI();

        if (msg == null)
        {
            return;
        }

        ShowTitle();

        // The double-reward tip shows only for normal battles outside wave 100000 whose template
        // has isXtreme below 3, and only while the double-reward activity is open.
        if (Main.battleType == BattleType.NORMAL_BATTLE && Main.waveID != 100000)
        {
            BattleNormalSetVO curData = BattleNormalSetVODataCenter.GetTemplateVO(resultMsg.waveId, true);
            doubleRewardTip.SetActive(curData.isXtreme < 3
                && OperationActivityDataCenter.IsActivityOpen(ActivityType.WAR_REWARD_DOUBLE));
        }
        else
        {
            doubleRewardTip.SetActive(false);
        }
    }

    public void ShowTitle()
    {
        titleAnimation.gameObject.SetActive(true);
        titleAnimation.Play(ShowStar);
    }

    public void ShowStar()
    {
        if (resultMsg.star > 0)
        {
            starAnimation.gameObject.SetActive(true);
            // When the only reward is a single points entry, the stars lead to the points readout
            // instead of the reward icons and grid.
            if (resultMsg.RewardsList.Count == 1 
                && resultMsg.RewardsList[0].rewardDataList.Count == 1 
                && resultMsg.RewardsList[0].rewardDataList[0].rewardKind == (int)EItemType.JiFeng)
            {
                starAnimation.Play(resultMsg.star, ShowJifen);
            }
            else
            {
                starAnimation.Play(resultMsg.star, ShowAwardCtrlArray);
            }
        }
        else
        {
            // With no stars the points readout is shown directly; it reads the first reward of the
            // first list, so the message must carry one.
            ShowJifen();
        }
    }

    public void ShowJifen()
    {
        lblJifen.text = resultMsg.RewardsList[0].rewardDataList[0].rewardCount.ToString(); 
        jifengObj.gameObject.SetActive(true);
        // This path ends with the war-highest back button only; the normal back and refight
        // buttons stay hidden.
        ShowWarHighestBackBtn();
    }

    public void ShowWarHighestBackBtn()
    {
        wrHighestBackBtnAnimation.Play(true, null);
    }

    public void ShowAwardCtrlArray()
    {
        awardCtrlAnimation.gameObject.SetActive(true);

        // One flag per icon slot; awardCtrlArray needs at least three entries because every slot
        // is toggled below.
        bool[] awardCtrlShowArray = new bool[3];
        int showCount = 0;
        if (resultMsg.RewardsList != null && resultMsg.RewardsList.Count > 0)
        {
            foreach (RewardData current in resultMsg.RewardsList[0].rewardDataList)
            {
                // Gold, diamond and both kinds of experience go into the animated icons, up to three.
                // ShowAwardGrid takes every other kind and any beyond three, so each reward shows in exactly one place.
                if (current.rewardCount > 0 && showCount < awardCtrlShowArray.Length)
                {
                    switch ((EItemType)current.rewardKind)
                    {
                        case EItemType.Gold:
                        case EItemType.Diamond:
                        case EItemType.HeroExp:
                        case EItemType.PlayerExp:
                            awardCtrlArray[showCount].SetInfo(current.rewardId, current.rewardKind, current.rewardCount);
                            awardCtrlShowArray[showCount] = true;
                            showCount++;
                            break;
                    }
                }
            }
        }

        for (int i = 0; i < awardCtrlShowArray.Length; i++)
        {
            awardCtrlArray[i].gameObject.SetActive(awardCtrlShowArray[i]);
        }

        int isShowCount = 0;
        for (int i = 0; i < awardCtrlShowArray.Length; i++)
        {
            if (awardCtrlShowArray[i])
            {
                isShowCount++;
            }
        }

        // With no qualifying rewards the icon animation is skipped and the grid starts at once.
        if (isShowCount == 0)
        {
            ShowAwardGrid();
        }
        else
        {
            // Award mode parses each icon's number label text, so those labels must already hold
            // numbers.
            awardCtrlAnimation.Play(ShowAwardGrid, isShowCount, true);
        }
    }

    public void ShowAwardGrid()
    {
        awardGridAnimation.gameObject.SetActive(true);

        lblNotGetExtraAward.text = StormLocalization.Get("Pve_Result_No_Extra_Reward");

        System.Collections.Generic.List<RewardData> awardList = null;
        if (resultMsg.RewardsList != null && resultMsg.RewardsList.Count > 0)
        {
            awardList = new System.Collections.Generic.List<RewardData>();
            int iconCount = 0;
            foreach (RewardData current in resultMsg.RewardsList[0].rewardDataList)
            {
                switch ((EItemType)current.rewardKind)
                {
                    case EItemType.Gold:
                    case EItemType.Diamond:
                    case EItemType.HeroExp:
                    case EItemType.PlayerExp:
                        // iconCount counts positive gold, diamond and experience rewards in list
                        // order, so the fourth and later go to the grid; entries of these kinds
                        // with a count of zero appear nowhere.
                        if (current.rewardCount > 0 && ++iconCount > 3)
                        {
                            awardList.Add(current);
                        }
                        break;
                    default:
                        // Every other kind goes to the grid, including entries with a count of
                        // zero.
                        awardList.Add(current);
                        break;
                }
            }
    
            awardGrid.ShowAwards(awardList);
            lblNotGetExtraAward.gameObject.SetActive(awardList.Count == 0);
        }
        else
        {
            lblNotGetExtraAward.gameObject.SetActive(true);
        }

        // An empty grid skips its animation and goes straight to the buttons.
        if (awardList == null || awardList.Count == 0)
        {
            ShowBackBtn();
        }
        else
        {
            awardGridAnimation.Play(ShowBackBtn);
        }
    }

    public void ShowBackBtn()
    {
        backBtnAnimation.gameObject.SetActive(true);

        // Both branches show the back button; only its X position differs, centered for daily
        // battles and at xbackBtn otherwise so the refight button fits beside it.
        if (Main.battleType == BattleType.DAILY_BATTLE)
        {
            isBackBtnShow = true;
            backBtn.transform.localPosition = new Vector3(0, backBtn.transform.localPosition.y, 0);
        }
        else
        {
            isBackBtnShow = true;
            backBtn.transform.localPosition = new Vector3(xbackBtn, backBtn.transform.localPosition.y, 0);
        }

        backBtn.gameObject.SetActive(isBackBtnShow);
        backBtnAnimation.Play(isBackBtnShow, null);

        ShowRefightBtn();
    }

    public void ShowRefightBtn()
    {
        refightBtnAnimation.gameObject.SetActive(true);

        // Daily battles hide the refight button, matching the centered back button.
        if (Main.battleType == BattleType.DAILY_BATTLE)
        {
            isContinueBtnShow = false;
        }
        else
        {
            isContinueBtnShow = true;
        }
        refightBtnAnimation.Play(isContinueBtnShow, null);
    }

    public void OnBtnRefightClicked()
    {
        UIPanelManagerBattle.GetInstance().ClosePanel("FbJieSuanUIpanel", false);
        // Wave 100000 opens a story panel instead of starting a battle here.
        if (Main.waveID == 100000)
        {
            if (Main.waveID == 100000)
            {
                UIPanelManagerGlobal.GetInstance().OpenPanel("StorytellingPanel", new object[] { StormLocalization.Get("HistoryStory1") });
            }
        }
        else if (Main.waveID == 105 && !BeginnersGuideLogic.IsFinished())
        {
            // On wave 105 with the beginners' guide unfinished, refight opens the rename dialogue
            // through a message instead of loading a scene.
            UIRenamePanel.showDialogue = true;
            RoleCGMessage.CG_ReFreshname(true);
        }
        else
        {
            Refight();
            ShareDataCenter.ShowShareJumpPanel();
        }
    }

    void Refight()
    {
        if (Main.waveID != 100000)
        {
            // Daily battles return to the level map with -1 for both ids; battle types other than
            // daily and normal load nothing here.
            if (Main.battleType == BattleType.DAILY_BATTLE)
            {
                Main.StartLevelMapScene(-1, -1);
            }
            else if (Main.battleType == BattleType.NORMAL_BATTLE)
            {
                BattleNormalSetVO curData = BattleNormalSetVODataCenter.GetTemplateVO(resultMsg.waveId, true);

                // Wave 105 with a max wave of 201 passes the current and the next wave id; every
                // other case passes one id twice.
                if (curData.waveID == 105
                    && RoleDataCenter.roleInfoData.roleWarBean.maxWave == 201)
                {
                    Main.StartLevelMapScene(curData.waveID, curData.nextWaveID);
                }
                else if (curData.isXtreme == 3)
                {
                    //部分难度波次配在噩梦的waveid中
                    Main.StartLevelMapScene(curData.xtremeWave, curData.xtremeWave);
                }
                else if (curData.isXtreme == 4)
                {
                    Main.StartLevelMapScene(curData.hardWaveID, curData.hardWaveID);
                }
                else
                {
                    Main.StartLevelMapScene(curData.nextWaveID, curData.nextWaveID);
                }
            }
        }
        else
        {
            BattleFieldDataCenter.StartFirstBattle();
        }
    }

    public void OnBtnReturnToCityClicked()
    {
        //检查是否处于武神试炼 如是 则直接跳入武神试炼界面
        if (Main.IsInWarHighestPveBattle())
        {
            // The war-highest trial returns to its own scene and skips the task and red-point
            // steps below.
            Main.StartWarhighestScene();
            return;
        }

        // When the task-finished label is showing, TaskPanel is passed to Main.SetChangeScenePanel
        // before the city scene starts.
        if (taskFinishLabel.activeSelf)
        {
            Main.SetChangeScenePanel("TaskPanel");
        }

        Main.StartCityScene();

        RedPointManager.GetInstance().NewFunctionOpen(false);
    }
}
