/*
 * Renders one row of the player's own battle list: round label, the two fighters with the player
 * in slot 0, a status line, and the record, reward, out and VS markers. SetInfo reads the row's
 * ContestBattleInfo. Only the first row (nDataIndex 0) is treated as the live round; it gets its
 * text from ShowBattlingInfo plus elimination messages based on
 * CompetitionDataCenter.myCurBattleInfo. Rows without a battle id also use ShowBattlingInfo.
 * ShowBattlingInfo maps the global status to a message, schedules a server status request while
 * matching or fighting, and starts the countdown when needed.
 */
using UnityEngine;


public class CompetitionMyBattleItemCtrl : UISuperGridItemCtrl {

    //nDataIndex 0 为第一排

    //角色展示控制
    public CompetitionRoleInfoCtrl[] compettionRoles;
    //倒计时
    public UICountDownTimer countDownCtrl;
    //轮数显示
    public UILabel roundNumLabel;

    public UILabel battlescore;
    //战斗信息显示
    public UILabel battleTips;
    //战报
    public GameObject recordbtn;
    //奖励
    public GameObject rewardBox;
    //出局
    public GameObject outMark;
    //VS
    public GameObject vsMark;
    //战斗中
    public GameObject battling;

    /// <summary>
    /// Row data cached by SetInfo; CheckIfGetAward and both button handlers read it, so they rely
    /// on SetInfo having run first.
    /// </summary>
    ContestBattleInfo _mdata;


    /// <summary>
    /// 检查是否是真的在打
    /// </summary>
    /// <returns></returns>
    private bool CheckIfBattling()
    {
        // Only the first row counts as the live battle; every later row is treated as a finished
        // one.
        if(nDataIndex == 0)
        {
            return true;
        }
        return false;
    }

    //设置显示内容
    public override void SetInfo(UISuperGridItemInfo data)
    {
        // The grid must pass a ContestBattleInfo; every line below dereferences _mdata without a
        // null check.
        _mdata = data.mDataBase as ContestBattleInfo;

        int allRoudnd = 0;
        // Stage 1 keeps the round number, any other stage adds 8; stage 2 round 3 gives 11.
        if(_mdata.stage == 1)
        {
            allRoudnd = _mdata.round;
        }
        else
        {
            allRoudnd = 8 + _mdata.round;
        }
        
        string s = CompetitionDataCenter.GetFightStateDes(_mdata.stage, _mdata.round);

        roundNumLabel.text = s;
        // Out mark, battling marker and countdown start hidden; the branches below turn on only
        // what applies.
        outMark.SetActive(false);
        battling.SetActive(false);
        countDownCtrl.gameObject.SetActive(false);
        // A positive battle id takes the recorded-battle path; zero or less only shows the live
        // status text.
        if (_mdata.battleinfoid > 0)
        {
            if (CheckIfBattling())
            {
                Debug.Log(string.Format("当前正在进行的轮数 {0}战斗{1}轮{2}状态", _mdata.stage, _mdata.round, CompetitionDataCenter.Status.ToString()));
                ShowBattlingInfo();
                // The out flag comes from the player's overall current battle info, not from this
                // row.
                if (CompetitionDataCenter.myCurBattleInfo.isout == 1)
                {
                    outMark.SetActive(true);

                    if (_mdata.stage == 1)
                    {
                        // Stage 1 round 8 shows the lose text only when the stored history has
                        // exactly 3 failures. A null history, as left by
                        // CompetitionMyYesterdayPage.OnClose, gives the out text instead.
                        if (_mdata.round == 8)
                        {
                            if (CompetitionDataCenter.myhistroyEliminateInfo != null && CompetitionDataCenter.myhistroyEliminateInfo.failcount == 3)
                            {
                                battleTips.text = StormLocalization.Get("Competition_Audition_Lose");
                            }
                            else
                            {
                                battleTips.text = StormLocalization.Get("Competition_Audition_out");
                            }
                        }
                        else
                        {
                            
                            battleTips.text = StormLocalization.Get("Competition_Audition_Lose");
                        }
                    }
                    else if (_mdata.stage == 2)
                    {
                        battleTips.text = StormLocalization.Get("Competition_knockout_Lose");
                    }

                    // Hides the countdown even if ShowBattlingInfo just started it.
                    countDownCtrl.gameObject.SetActive(false);
                }

            }
            else
            {

                // Finished rows: stage 1 round 8 shows the advance text only if the player is
                // still in. Every other finished row shows the battle-over text.
                if (_mdata.stage == 1 && _mdata.round == 8)
                {
                    if (CompetitionDataCenter.myCurBattleInfo.isout == 0)
                    {
                        battleTips.text = StormLocalization.Get("Competition_Audition_Advance");
                    }
                }
                else if (_mdata.stage == 1 && _mdata.round == 3)
                {
                    battleTips.text = StormLocalization.Get("Competition_battleOVer");
                }
                else
                {
                    battleTips.text = StormLocalization.Get("Competition_battleOVer");
                }
            }
        }
        else
        {
            ShowBattlingInfo();
            Debug.Log(string.Format("当前正在进行的轮数 {0}战斗{1}轮{2}状态", _mdata.stage, _mdata.round, CompetitionDataCenter.Status.ToString()));
        }
        // With two fighters, the player's own role always goes to slot 0, whichever list position
        // it arrives in.
        if (_mdata.contestRoleList.Count > 1)
        {
            if (_mdata.contestRoleList[0].roleKey == RoleDataCenter.roleInfoData.roleInfoBean.roleKey)
            {
                compettionRoles[0].SetContent(_mdata.contestRoleList[0], _mdata.winuid);
                compettionRoles[1].SetContent(_mdata.contestRoleList[1], _mdata.winuid);
            }
            else
            {
                compettionRoles[0].SetContent(_mdata.contestRoleList[1], _mdata.winuid);
                compettionRoles[1].SetContent(_mdata.contestRoleList[0], _mdata.winuid);
            }
        }
        else
        {
            // A single fighter fills slot 0 and clears slot 1. The list must hold at least one
            // entry, or indexing fails.
            compettionRoles[0].SetContent(_mdata.contestRoleList[0], _mdata.winuid);
            compettionRoles[1].SetContent(null, 0);
        }

        // A battle counts as settled only when both the winner id and battle id are nonzero. It
        // then hides the battling marker, shows the record button, and shows the reward box until
        // the reward is claimed.
        if(_mdata.winuid!=0 && _mdata.battleinfoid!=0)
        {
            battling.SetActive(false);
            recordbtn.SetActive(true);
            rewardBox.SetActive(!CheckIfGetAward());
        }
        else
        {
            rewardBox.SetActive(false);
            recordbtn.SetActive(false);
        }

        // VS appears only when neither the reward box nor the battling marker is visible.
        vsMark.SetActive(!rewardBox.activeSelf && !battling.activeSelf);


    }

    void ShowBattlingInfo()
    {
        // The message follows the global competition status, not this row's stage and round.
        if (CompetitionDataCenter.Status == EmCompetitionStatus.CONTEST_STATUS_SIGNUP)
        {
            //准备状态
            battleTips.text = StormLocalization.Get("Competition_battleIsReadyTOBegin");
        }
        else if (CompetitionDataCenter.Status == EmCompetitionStatus.CONTEST_STATUS_START_MATCHING)
        {
            //匹配状态
            battleTips.text = StormLocalization.Get("Competition_MatchingFighter");
            // While matching, a status request is scheduled under a fixed key with a delay
            // argument of 3 * 1000, so the row can move on once the server replies.
            TimerSchedule.GetInstance().AddSchedule("CompetitcionCheckBattleResult", () => { CompetitcionCheckBattleResult(); }, (long)(3 * 1000));
        }
        else if (CompetitionDataCenter.Status == EmCompetitionStatus.CONTEST_STATUS_END_MATCHING)
        {
            //匹配结束
            battleTips.text = StormLocalization.Get("Competition_MatchingFighterOver");
        }
        else if (CompetitionDataCenter.Status == EmCompetitionStatus.CONTEST_STATUS_AUDITION_ADJUSTMENT)
        {
            //准备状态
            battleTips.text = StormLocalization.Get("Competition_AUDITION_ADJUSTMENT");
        }
        else if (CompetitionDataCenter.Status == EmCompetitionStatus.CONTEST_STATUS_AUDITION_START_BATTLE)
        {
            //准备状态开始战斗状态
            battling.SetActive(true);
            //显示本据战斗信息，准备计时器计时
            battleTips.text = string.Format(StormLocalization.Get("Competition_STATUS_AUDITION_START_BATTLE_RoundX"), CompetitionDataCenter.RoundNum);
            TimerSchedule.GetInstance().AddSchedule("CompetitcionCheckBattleResult", () => { CompetitcionCheckBattleResult(); }, (long)(3 * 1000));
        }
        else if (CompetitionDataCenter.Status == EmCompetitionStatus.CONTEST_STATUS_AUDITION_END_BATTLE)
        {
            //战斗结束状态

            battleTips.text = StormLocalization.Get("Competition_STATUS_AUDITION_END_BATTLE");
            //需要显示结算倒计时
            countDownCtrl.gameObject.SetActive(true);
            // End-of-battle states show a countdown to the next phase; TimeOver is the message
            // sent to this object when it ends.
            countDownCtrl.StartCountDown(CompetitionDataCenter.GetCountDownTime(), gameObject, "TimeOver", UICountDownTimer.TimerType.SystemTime);
        }


        else if (CompetitionDataCenter.Status == EmCompetitionStatus.CONTEST_STATUS_ELIMINATE_ADJUSTMENT)
        {
            //准备状态
            battleTips.text = string.Format(StormLocalization.Get("Competition_STATUS_ELIMINATE_ADJUSTMENT_RoundX"), CompetitionDataCenter.RoundNum);
        }
        else if (CompetitionDataCenter.Status == EmCompetitionStatus.CONTEST_STATUS_ELIMINATE_START_BATTLE)
        {
            //准备状态开始战斗状态
            battling.SetActive(true);
            //显示本据战斗信息，准备计时器计时
            battleTips.text = string.Format(StormLocalization.Get("Competition_STATUS_ELIMINATE_START_BATTLE_RoundX"), CompetitionDataCenter.RoundNum);
            TimerSchedule.GetInstance().AddSchedule("CompetitcionCheckBattleResult", () => { CompetitcionCheckBattleResult(); }, (long)(3 * 1000));
        }
        else if (CompetitionDataCenter.Status == EmCompetitionStatus.CONTEST_STATUS_ELIMINATE_END_BATTLE)
        {
            //战斗结束状态
            battleTips.text = StormLocalization.Get("Competition_STATUS_ELIMINATE_END_BATTLE");
            //需要显示结算倒计时
            countDownCtrl.gameObject.SetActive(true);
            countDownCtrl.StartCountDown(CompetitionDataCenter.GetCountDownTime(), gameObject, "TimeOver", UICountDownTimer.TimerType.SystemTime);
        }
        else if (CompetitionDataCenter.Status == EmCompetitionStatus.NONE)
        {
            battleTips.text = StormLocalization.Get("Competition_STATUS_FREE");
        }

        else if (CompetitionDataCenter.Status == EmCompetitionStatus.CONTEST_STATUS_BEGIN_SETTLEMENT)
        {
            battleTips.text = StormLocalization.Get("Competition_STATUS_FREE");
        }

        // Also starts the countdown whenever this row's stage and round equal the current
        // contest's, even if a branch above already started it.
        if (CompetitionDataCenter.contestStatus.stage == _mdata.stage && CompetitionDataCenter.contestStatus.round == _mdata.round)
         {
             countDownCtrl.gameObject.SetActive(true);
             countDownCtrl.StartCountDown(CompetitionDataCenter.GetCountDownTime(), gameObject, "TimeOver", UICountDownTimer.TimerType.SystemTime);
         }

    }
    
    //检查是否已经领取
    public bool CheckIfGetAward()
    {
        // With two fighters, if the first is not the player, the second is taken as the player's
        // entry; a single fighter is checked directly. Claimed means givereward equals 1.
        if (_mdata.contestRoleList.Count > 1)
        {
            if (_mdata.contestRoleList[0].roleKey == RoleDataCenter.roleInfoData.roleInfoBean.roleKey)
            {
                return _mdata.contestRoleList[0].givereward == 1;
            }
            else
            {
                return _mdata.contestRoleList[1].givereward == 1;
            }
        }
        else
        {
            return _mdata.contestRoleList[0].givereward == 1;
        }
    }

    void TimeOver()
    {

    }

    public void CompetitcionCheckBattleResult()
    {
        ContestCGMessage.CG_Get_ContestStatus();
    }

    public void OnBattleRecordBtnClick()
    {
        CompetitionDataCenter.isInPvpRecordShow = true;
        // The record-show flag is set before the report request is sent.
        PvpCGMessage.CG_PVP_Battle_Report(_mdata.battleinfoid);
    }

    public void OnGetAwardBtnClick()
    {
        // Claims the reward for this row's stage and round.
        ContestCGMessage.CG_Get_ContestReward(_mdata.stage, _mdata.round);
    }
}
