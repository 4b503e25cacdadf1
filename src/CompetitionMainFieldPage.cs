/*
 * Drives the competition main page. It listens for competition status and sign-up changes, and on
 * each real change shows one of three layouts: the sign-up view with hero models, the audition
 * view, or the top-8 knockout view. OnOpen subscribes OnStatusChange to both data types.
 * OnStatusChange skips repeats using the cached status, round and sign-up flag.
 * ShowCompetitionGroup then toggles the groups and hands off to SetSignUpGroup, SetPreelectGroup
 * or SetTop8Group. While a knockout battle runs, the knockout view also polls the server once a
 * second. OnClose unsubscribes and resets the cache so the next open redraws.
 */
using UnityEngine;

public class CompetitionMainFieldPage : MonoBehaviour
{
    public GameObject signUpGroup;      //报名资料组
    public CompetitionAuditionPage preelectionGroup;//海选组
    public UILabel endGroup;          //结束提示组

    public GameObject heroModelGroup;   //英雄组

    public CompetionTop8Ctrl top8Ctrl;

    public GameObject betbutton;
    public GameObject bg;
    public GameObject lightSignUpBtn;
    public GameObject graySignUpBtn;
    public GameObject missSignUpBtn;


    /// <summary>
    /// Snapshot from the last redraw; OnStatusChange compares the live values against these three
    /// fields to ignore notifications that change nothing.
    /// </summary>
    EmCompetitionStatus preStatus = EmCompetitionStatus.NONE;
    int preRound = 0;
    /// <summary>
    /// Starts at -1 because the live flag is only ever 0 or 1, so the first notification after open
    /// or close never matches and always redraws.
    /// </summary>
    int preSignUp = -1;



    //开启界面
    public void OnOpen()
    {
        //监听竞技场状态
        DynamicDataCenter.RequestData(EmDataType.Competition_Status, OnStatusChange, true);
        // Status and sign-up state feed the same handler, so an unchanged snapshot arriving from
        // either source is dropped by the same check.
        DynamicDataCenter.RequestData(EmDataType.Competition_SignState, OnStatusChange, true);
    }

    //关闭界面
    public void OnClose()
    {
        // Removes exactly the two subscriptions made in OnOpen.
        DynamicDataCenter.RemoveCallBack(EmDataType.Competition_Status, OnStatusChange);
        DynamicDataCenter.RemoveCallBack(EmDataType.Competition_SignState, OnStatusChange);

        preelectionGroup.OnClose();
        top8Ctrl.gameObject.SetActive(false);
        this.bg.gameObject.SetActive(true);

        // Resetting the cache means reopening the page redraws even if the competition state has
        // not changed meanwhile.
        preStatus = EmCompetitionStatus.NONE;
        preRound = 0;
        preSignUp = -1;
    }

    public void OnStatusChange(params object[] param)
    {
        // Turns the sign-up flag into 0 or 1 so it can be compared with preSignUp.
        int sign = CompetitionDataCenter.HasSignUp ? 1 : 0;

        if (preStatus == CompetitionDataCenter.Status &&
            preRound == CompetitionDataCenter.RoundNum &&
            preSignUp == sign)
        {
            return;
        }

        // The cache is updated before drawing, so a notification raised while drawing with the
        // same values is ignored.
        preSignUp = sign;
        preStatus = CompetitionDataCenter.Status;
        preRound = CompetitionDataCenter.RoundNum;

        ShowCompetitionGroup();
    }



    void ShowCompetitionGroup()
    {
        // Sign-up phase: sign-up group and hero models shown, end notice hidden, bet button on.
        if (CompetitionDataCenter.Status == EmCompetitionStatus.CONTEST_STATUS_SIGNUP)
        {
            signUpGroup.SetActive(true);
            heroModelGroup.SetActive(true);
            preelectionGroup.gameObject.SetActive(false);
            top8Ctrl.gameObject.SetActive(false);
            this.endGroup.gameObject.SetActive(false);
            SetSignUpGroup();
            this.betbutton.SetActive(true);
        }
        else if (CompetitionDataCenter.Status == EmCompetitionStatus.NONE)
        {
            // Idle state uses the same layout but shows the end notice and hides the bet button;
            // SetSignUpGroup hides all three sign-up buttons in this state.
            signUpGroup.SetActive(true);
            heroModelGroup.SetActive(true);
            preelectionGroup.gameObject.SetActive(false);
            top8Ctrl.gameObject.SetActive(false);
            this.endGroup.gameObject.SetActive(true);
            SetSignUpGroup();
            this.betbutton.SetActive(false);
            // Picks the idle message by comparing the countdown with the template's signupStart
            // less a fixed offset. For example, if signupStart were 72,000,000, any countdown
            // above 54,000,000 shows the completed text and anything else shows the cannot-sign-up
            // text.
            if (CompetitionDataCenter.GetCountDownTime() > CompetitionConstantsTemplateVODataCenter.GetTemplateVO(1).signupStart - 18000000)
            {
                this.endGroup.text = StormLocalization.Get("competition_complete");
            }
            else
            {
                endGroup.text = StormLocalization.Get("competition_freetime_cannot_signup");
            }

        }
        else
        {
            //没报名的情况下都屏蔽
            if (!CompetitionDataCenter.HasSignUp)
            {
                // In every other state a player who has not signed up sees only the missed-sign-up
                // button, whichever view the switch below then picks.
                lightSignUpBtn.gameObject.SetActive(false);
                graySignUpBtn.gameObject.SetActive(false);
                missSignUpBtn.gameObject.SetActive(true);
            }

            // The switch has no default, so a status not listed here leaves group visibility as it
            // was.
            switch (CompetitionDataCenter.Status)
            {
                // 正在匹配海选
                case EmCompetitionStatus.CONTEST_STATUS_START_MATCHING:
                // 匹配结束
                case EmCompetitionStatus.CONTEST_STATUS_END_MATCHING:
                    //无数据显示，退回到报名数据
                    signUpGroup.SetActive(true);
                    // Matching phases have no match data to show yet, so the sign-up layout is
                    // reused.
                    heroModelGroup.SetActive(true);
                    preelectionGroup.gameObject.SetActive(false);
                    top8Ctrl.gameObject.SetActive(false);
                    this.endGroup.gameObject.SetActive(false);
                    SetSignUpGroup();
                    break;

                // 海选轮次
                case EmCompetitionStatus.CONTEST_STATUS_AUDITION_ADJUSTMENT:
                // 海选轮次-进入开始战斗
                case EmCompetitionStatus.CONTEST_STATUS_AUDITION_START_BATTLE:
                // 海选轮次-进入结束战斗
                case EmCompetitionStatus.CONTEST_STATUS_AUDITION_END_BATTLE:
                    // Audition rounds: only the audition group is shown and it is opened through
                    // SetPreelectGroup.
                    signUpGroup.SetActive(false);
                    heroModelGroup.SetActive(false);
                    preelectionGroup.gameObject.SetActive(true);
                    top8Ctrl.gameObject.SetActive(false);
                    this.endGroup.gameObject.SetActive(false);
                    SetPreelectGroup();
                    break;


                // 淘汰赛轮次
                case EmCompetitionStatus.CONTEST_STATUS_ELIMINATE_ADJUSTMENT:
                // 淘汰赛轮次-进入开始战斗
                case EmCompetitionStatus.CONTEST_STATUS_ELIMINATE_START_BATTLE:
                // 淘汰赛轮次-进入结束战斗
                case EmCompetitionStatus.CONTEST_STATUS_ELIMINATE_END_BATTLE:
                //开始结算
                case EmCompetitionStatus.CONTEST_STATUS_BEGIN_SETTLEMENT:
                    // Knockout rounds and settlement share the top-8 view.
                    signUpGroup.SetActive(false);
                    heroModelGroup.SetActive(false);
                    preelectionGroup.gameObject.SetActive(false);
                    top8Ctrl.gameObject.SetActive(true);
                    this.endGroup.gameObject.SetActive(false);
                    SetTop8Group();
                    break;
            }
        }
        // The background is visible exactly when the hero models are hidden.
        bg.SetActive(!heroModelGroup.activeSelf);
    }

    public void SetData()
    {
        // Draws immediately from current data without updating the cache, so the next notification
        // is still compared with the previous snapshot.
        OnOpen();
        ShowCompetitionGroup();
    }

    public void SetSignUpGroup()
    {
        if (CompetitionDataCenter.Status == EmCompetitionStatus.CONTEST_STATUS_SIGNUP)
        {
            // During sign-up the bright button is offered until the player signs up, then the grey
            // one replaces it.
            lightSignUpBtn.gameObject.SetActive(!CompetitionDataCenter.HasSignUp);
            graySignUpBtn.gameObject.SetActive(CompetitionDataCenter.HasSignUp);
            missSignUpBtn.gameObject.SetActive(false);
        }
        else if (CompetitionDataCenter.Status == EmCompetitionStatus.NONE)
        {
            lightSignUpBtn.gameObject.SetActive(false);
            graySignUpBtn.gameObject.SetActive(false);
            missSignUpBtn.gameObject.SetActive(false);
        }
        else
        {
            // Outside sign-up and idle, the button shows only whether the player missed sign-up or
            // already joined.
            if (!CompetitionDataCenter.HasSignUp)
            {
                lightSignUpBtn.gameObject.SetActive(false);
                graySignUpBtn.gameObject.SetActive(false);
                missSignUpBtn.gameObject.SetActive(true);
            }
            else
            {
                lightSignUpBtn.gameObject.SetActive(false);
                graySignUpBtn.gameObject.SetActive(true);
                missSignUpBtn.gameObject.SetActive(false);
            }
        }
    }

    public void SetPreelectGroup()
    {
        // Entering the audition view drops the sign-up-state subscription and any today-knockout
        // subscription left by SetTop8Group. After this, only Competition_Status changes reach
        // OnStatusChange until OnOpen runs again.
        DynamicDataCenter.RemoveCallBack(EmDataType.Competition_SignState, OnStatusChange);
        DynamicDataCenter.RemoveCallBack(EmDataType.Competition_TodayKnockout, ShowTop8Data);

        preelectionGroup.OnOpen();
    }
    /// <summary>
    /// 淘汰赛状态
    /// </summary>
    public void SetTop8Group()
    {
        // Closes the audition group before the knockout view takes over.
        this.preelectionGroup.OnClose();
        ContestCGMessage.CG_Get_MainContestInfo();
        // Polls once a second only while a knockout battle is starting. In any other status, a
        // poll still running is stopped.
        if (CompetitionDataCenter.Status == EmCompetitionStatus.CONTEST_STATUS_ELIMINATE_START_BATTLE)
        {
            InvokeRepeating("CheckBattleStateRepeat", 1, 1);
        }
        else {
            CancelInvoke("CheckBattleStateRepeat");
        }
        // Bracket data arriving for today's knockout redraws the top-8 control through
        // ShowTop8Data.
        DynamicDataCenter.RequestData(EmDataType.Competition_TodayKnockout, ShowTop8Data, true);
    }

    void CheckBattleStateRepeat()
    {
        // Asks for fresh status while the battle state lasts; the first tick that sees another
        // status cancels the poll itself.
        if (CompetitionDataCenter.Status == EmCompetitionStatus.CONTEST_STATUS_ELIMINATE_START_BATTLE)
        {
            ContestCGMessage.CG_Get_ContestStatus();
        }
        else
        {
            CancelInvoke("CheckBattleStateRepeat");
        }
    }



    public void ShowTop8Data(params object[] param)
    {
        this.top8Ctrl.SetData(CompetitionDataCenter.CurKnockoutResoult, false);
    }

    public void SetEndGroup()
    {
    }

    //报名按钮
    public void OnSignUpBtnClicked()
    {
        UIPanelManagerMainCity.GetInstance().OpenPanel("CompetitionLineUpPanel");
        Debug.Log("OnSignUpBtnClicked");
    }


    //押注按钮
    public void OnBetBtnClicked()
    {
        Debug.Log("OnBetBtnClicked");
        // Betting is only possible during the sign-up phase; at other times a tip is shown.
        if (CompetitionDataCenter.Status == EmCompetitionStatus.CONTEST_STATUS_SIGNUP)
        {

            UIPanelManagerMainCity.GetInstance().OpenPanel("CompetitionBetPanel");
        }
        else
        {
            UIPopTipsManager.PopText(StormLocalization.Get("Competition_OnlySignTimeCanBet"));
        }
    }
}
