/*
 * Drives the audition screen from the shared competition status and round number. OnStatusChange
 * compares both with the last values seen: a new status runs the matching Enter method, and a new
 * round within the same status replays the round results; either way the countdown restarts.
 * Results are shown only in the end-of-battle status, one line every two seconds from a queue
 * through ShowOne. During the battle status, CheckBattleStateRepeat asks the server for the status
 * once a second. OnClose drops the data callback, stops polling and clears the remembered status
 * and round so the next OnOpen redraws everything.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

// 海选界面
public class CompetitionAuditionPage : MonoBehaviour 
{
    //-----------------------------------------------------------
    // Member Var
    //-----------------------------------------------------------
    private Queue<string> auditionResultQue = new Queue<string>();
    /// <summary>
    /// New result lines are inserted at index 0, so the latest line sits at the top.
    /// </summary>
    public UITextList auditionResultShowlist;
    public UILabel fightRound;//战局
    public UILabel fightStateLable;//战斗状态                             
    public UILabel fightStateReadyLable;
    public UICountDownTimer countDownTimer;
    /// <summary>
    /// Last status and round handled by OnStatusChange; OnClose resets them so the next call always
    /// counts as a change.
    /// </summary>
    private EmCompetitionStatus preStatus;
    private int preRound;
    /// <summary>
    /// Static, so every instance shares it. It is true while ShowOne is draining the queue, and
    /// during that time ShowFightContent ignores further calls.
    /// </summary>
    private static bool showing = false;
    private int count;

    //-----------------------------------------------------------
    // Function
    //-----------------------------------------------------------

    public void OnOpen()
    {
        // ShowFightContent also serves as the callback for audition data and is registered before
        // OnStatusChange runs.
        DynamicDataCenter.RequestData(EmDataType.Competition_AuditionInfo, ShowFightContent, true);
        OnStatusChange();
    }

    public void OnClose()
    {
        DynamicDataCenter.RemoveCallBack(EmDataType.Competition_AuditionInfo, ShowFightContent);
        preStatus = EmCompetitionStatus.NONE;
        CancelInvoke("CheckBattleStateRepeat");
        preRound = -1;
    }

    public void OnStatusChange(params object[] param)
    {
        // Nothing to do when neither value changed, which also keeps the countdown from
        // restarting.
        if (preStatus == CompetitionDataCenter.Status && preRound == CompetitionDataCenter.RoundNum)
        {
            return;
        }

        if (preStatus == CompetitionDataCenter.Status)
        {
            OnlyRoundChange();
        }
        else
        {
            OnlyStatusChange();
        }

        preStatus = CompetitionDataCenter.Status;
        preRound = CompetitionDataCenter.RoundNum;

        countDownTimer.StartCountDown(CompetitionDataCenter.GetCountDownTime(),
                                    gameObject,
                                    "TimeOver",
                                    UICountDownTimer.TimerType.SystemTime,
                                    0);
    }

    //计时器结束
    private void TimeOver()
    {

    }

    private void OnlyStatusChange()
    {
        // Every status change hides the waiting label first, and EnterAdjustment turns it back on.
        // Statuses other than the three audition ones only hide it.
        fightStateReadyLable.gameObject.SetActive(false);
        switch (CompetitionDataCenter.Status)
        {
            case EmCompetitionStatus.CONTEST_STATUS_AUDITION_ADJUSTMENT:
                EnterAdjustment();
                break;
            case EmCompetitionStatus.CONTEST_STATUS_AUDITION_START_BATTLE:
                EnterBeginBattle();
                break;
            case EmCompetitionStatus.CONTEST_STATUS_AUDITION_END_BATTLE:
                EnterEndBattle();
                break;
        }
    }

    private void OnlyRoundChange()
    {
        ShowFightContent();
    }

    //战斗结果
    private void ShowFightContent(params object[] param)
    {
        if (showing)
        {
            return;
        }

        // Results exist only once the round's battle has ended, so other statuses leave the list
        // as it is.
        if (CompetitionDataCenter.Status != EmCompetitionStatus.CONTEST_STATUS_AUDITION_END_BATTLE)
        { 
            return;
        }
        
        // List and queue are cleared before refilling, so a repeated call shows the round once,
        // not twice.
        auditionResultShowlist.Clear();
        auditionResultQue.Clear();
        List<String> curRoundAuditionResult = CompetitionDataCenter.GetCurAuditionResultInStringText();
        if (curRoundAuditionResult.Count > 0)
        {
            for (int i = 0; i < curRoundAuditionResult.Count; i++)
            {
                auditionResultQue.Enqueue(curRoundAuditionResult[i]);
            }

            // First line after one second, then one every two seconds until the queue is empty.
            InvokeRepeating("ShowOne", 1, 2);
        }
    }

    //进入调整状态
    private void EnterAdjustment()
    {
        // Stops both repeating calls left from earlier statuses and resets the shared flag so the
        // next round's results can play.
        CancelInvoke("CheckBattleStateRepeat");
        CancelInvoke("ShowOne");
        showing = false;
        fightStateReadyLable.gameObject.SetActive(true);
        fightStateReadyLable.text = string.Format(StormLocalization.Get("Competition_WaitForAuditionResult"), CompetitionDataCenter.RoundNum);

        //left
        fightStateLable.text = string.Format(StormLocalization.Get("Competition_RoundXisInReady"), CompetitionDataCenter.RoundNum);
        fightRound.text = CompetitionDataCenter.GetCurFightstateDes();
        auditionResultShowlist.Clear();
        auditionResultQue.Clear();
    }

    //进入开始Battle状态
    private void EnterBeginBattle()
    {
        showing = false;
        fightStateReadyLable.gameObject.SetActive(false);

        //left
        fightStateLable.text = string.Format(StormLocalization.Get("Competition_RoundXisInBettle"), CompetitionDataCenter.RoundNum);
        fightRound.text = CompetitionDataCenter.GetCurFightstateDes();
        auditionResultShowlist.Clear();
        auditionResultQue.Clear();

        // Polls once a second; CheckBattleStateRepeat cancels itself as soon as the status leaves
        // the battle state.
        InvokeRepeating("CheckBattleStateRepeat", 1, 1);
    }

    private void CheckBattleStateRepeat()
    {
        if (CompetitionDataCenter.Status == EmCompetitionStatus.CONTEST_STATUS_AUDITION_START_BATTLE)
        {
            ContestCGMessage.CG_Get_ContestStatus(true);
        }
        else
        {
            CancelInvoke("CheckBattleStateRepeat");
        }
        
    }

    //进入结束Battle状态
    private void EnterEndBattle()
    {
        fightStateReadyLable.gameObject.SetActive(false);

        int round = 0;

        // Stage 1 reports the round just finished (RoundNum minus one), stage 2 reports 8, and any
        // other stage reports 0. Example: stage 1 with RoundNum 3 reports round 2.
        if (CompetitionDataCenter.contestStatus.stage == 1)
        {
            round = CompetitionDataCenter.RoundNum - 1;
        }
        else if (CompetitionDataCenter.contestStatus.stage == 2)
        {
            round = 8;
        }

        //left
        fightStateLable.text = string.Format(StormLocalization.Get("Competition_RoundXIsBattleOver"), round);
        fightRound.text = string.Format(StormLocalization.Get("Competition_AuditionRoundX"), round);
        // Asks for the main contest info again once the battle has ended.
        ContestCGMessage.CG_Get_MainContestInfo(true);
    }

    private void ShowOne()
    {
        // Each tick moves one line from the queue to the top of the list; an empty queue stops the
        // repeat and clears the flag.
        if (auditionResultQue.Count > 0)
        {
            string text = auditionResultQue.Dequeue();
            auditionResultShowlist.Insert(text, 0);
            Debug.Log(auditionResultQue.Count);
            showing = true;
        }
        else
        {
            CancelInvoke("ShowOne");
            showing = false;
        }
    }
}
