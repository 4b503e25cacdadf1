/*
 * Shows a jump activity with a countdown and a button that jumps to the target in its detail data.
 * For activities of type 31, the countdown is hidden and no timer starts.
 */
using UnityEngine;

public class UIOperationActivityTemplateJump : UIOperationActivityTemplate
{
    private bool isExchange = false;
    public override void OnOpen(UIPanelCtrlBase parentPanel, params object[] obj)
    {
        base.OnOpen(parentPanel, obj);
        // Reset before the checks so the flag from the previously shown activity does not carry
        // over.
        isExchange = false;
        if (obj == null || obj.Length == 0)
        {
            OnClose();
            return;
        }
        OperationActiviyData data = obj[0] as OperationActiviyData;
        if (data == null)
        {
            OnClose();
            return;
        }
        activityData = data;
        isExchange = data.activityListData.activityType == 31;
        Init();
    }

    public override void OnClose()
    {
        base.OnClose();
        activityData = null;
    }

    public override void Init()
    {
        base.Init();
        if (isExchange)
        {
            // Hides the timer and returns before activityJumpDetail's end time is read.
            countDownTimer.gameObject.SetActive(false);
            return;
        }
        countDownTimer.gameObject.SetActive(true);
        long time = activityData.activityJumpDetail.endTime - SystemDataCenter.GetServerTime();
        countDownTimer.StartCountDown(time, this.gameObject, "endTimer");
        countDownTimer.SetShowTimeFunc(ShowTimeLabel);
    }

    public void OnJumpClick()
    {
        OperationActivityDataCenter.Jump(activityData.activityJumpDetail.jumpTo);
    }
}
