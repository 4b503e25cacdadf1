/*
 * Confirms quitting the game, with the exit button locked for a three-tick countdown. Opening sets
 * localized labels and starts the countdown through TimerSchedule under one key. Each tick updates
 * the grey label and schedules the next until zero enables the button. Closing removes the
 * schedule so a pending tick does not fire.
 */
using UnityEngine;

public class UIGameExit : UIPanelCtrlBase
{
    private const string ScheduleKey = "UIGameExitScheduleKey";
    public GameObject exitRoot;
    public UIButton exitBtn;
    public UILabel ExitLabel;
    public UILabel ExitGrayLabel;
    public UILabel CancelLabel;
    public UILabel NoticeLabel;

    private int exitTime;
    protected override void _OnOpen(params object[] obj)
    {
        base._OnOpen(obj);

        CancelLabel.text = StormLocalization.GetGULK("FB_SD_Cancel");
        NoticeLabel.text = StormLocalization.GetGULK("Exit_lable");
        ExitLabel.text = StormLocalization.GetGULK("Exit_lable_Exit");
        DisableExit();
    }

    protected override void _OnClose()
    {
        base._OnClose();
        TimerSchedule.GetInstance().RemoveSchedule(ScheduleKey);
    }

    private void EnableExit()
    {
        ExitLabel.gameObject.SetActive(true);
        exitBtn.isEnabled = true;
        ExitGrayLabel.gameObject.SetActive(false);
    }

    private void DisableExit()
    {
        // For exitTime 3 the grey label shows 3, then 2, 1 and 0 on the following ticks. At 0,
        // EnableExit swaps it for the active label.
        exitTime = 3;
        ExitGrayLabel.text = string.Format(StormLocalization.GetGULK("Exit_lable_UnExit"), exitTime);
        exitBtn.isEnabled = false;
        ExitLabel.gameObject.SetActive(false);
        ExitGrayLabel.gameObject.SetActive(true);
        TimerSchedule.GetInstance().AddSchedule(ScheduleKey, CountDown, 1000);
    }

    void CountDown()
    {
        exitTime--;
        ExitGrayLabel.text = string.Format(StormLocalization.GetGULK("Exit_lable_UnExit"), exitTime);
        if (exitTime > 0)
        {
            TimerSchedule.GetInstance().AddSchedule(ScheduleKey, CountDown, 1000);
        }
        else
        {
            EnableExit();
        }
    }

    public void OnButtonExit()
    {
        // Ignores presses until the countdown has reached zero.
        if(exitTime > 0)
        {
            return;
        }
        Application.Quit();
    }

}
