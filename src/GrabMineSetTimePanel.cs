/*
 * Lets the player choose a whole number of hours, between a minimum and 24, for the mine passed in
 * as a GC_Mine_Data_Msg when the panel opens. The minus and plus buttons step the value and are
 * dimmed at the limits. Confirming sends CG_Mine_SetTime with the mine id and the chosen hours,
 * then closes the panel.
 */
using System;
using UnityEngine;

public class GrabMineSetTimePanel : UIPanelCtrlBase
{
    #region BasicInfo
    public UIEventListener ReduceBtn;
    public UISprite ReduceBtnUsp;
    public UIEventListener AddBtn;
    public UISprite AddBtnUsp;

    public UIEventListener ReceiveBtn;
    public UIEventListener CancelBtn;

    public UILabel TimeLabel;
    public GameObject statusSetted;
    public GameObject statusNotSetted;

    private GC_Mine_Data_Msg CurrentMsg;
    /// <summary>
    /// The default of 5 hours, used when the mine has no saved setting.
    /// </summary>
    private int CurrentSelect = 5;
    private int MinimumSelect = 1;
    private const int hourOneDay = 24;

    private Color defaultColor = Color.white;
    private Color halfColor = new Color(1f, 1f, 1f, 0.5f);


    #endregion
    #region BasicMethod

    private void Awake()
    {
        RegistClickEvent();
    }

    private void RegistClickEvent()
    {
        ReduceBtn.onClick = ChangeTimeClick;
        AddBtn.onClick = ChangeTimeClick;
        CancelBtn.onClick = (go) => { CloseClick(); };
        ReceiveBtn.onClick = SetReceiveMineHander;
    }

    private void SetReceiveMineHander(GameObject go)
    {
        MineCGMessage.CG_Mine_SetTime(CurrentMsg.mineId, CurrentSelect, true);
        CloseClick();
    }

    /// <summary>
    /// Both step buttons share this handler. "Button_less" decrements and any other name
    /// increments, clamped by MinimumSelect and hourOneDay.
    /// </summary>
    private void ChangeTimeClick(GameObject go)
    {
        if (go.name.Equals("Button_less"))
        {
            if (CurrentSelect > MinimumSelect)
            {
                CurrentSelect = CurrentSelect - 1;
            }
        }
        else
        {
            if (CurrentSelect < hourOneDay)
            {
                CurrentSelect = CurrentSelect + 1;
            }
        }

        SetBtnStatus();
        TimeLabel.text = CurrentSelect.ToString();
    }

    /// <summary>
    /// Resets both sprites first. It then dims reduce at the minimum, add at 24, and both buttons
    /// when the minimum itself is 24.
    /// </summary>
    private void SetBtnStatus()
    {
        ReduceBtnUsp.color = defaultColor;
        AddBtnUsp.color = defaultColor;
        if (CurrentSelect == MinimumSelect)
        {
            ReduceBtnUsp.color = halfColor;
            AddBtnUsp.color = defaultColor;
        }

        if (CurrentSelect == hourOneDay)
        {
            ReduceBtnUsp.color = defaultColor;
            AddBtnUsp.color = halfColor;
        }

        if (MinimumSelect == hourOneDay)
        {
            ReduceBtnUsp.color = halfColor;
            AddBtnUsp.color = halfColor;
        }

    }

    protected override void _OnOpen(params object[] obj)
    {
        base._OnOpen(obj);

        // obj[0] must be the mine's GC_Mine_Data_Msg.
        CurrentMsg = (GC_Mine_Data_Msg)obj[0];

        if (CurrentMsg.setTime > 0)
        {
            CurrentSelect = CurrentMsg.setTime;
        }
        else
        {
            CurrentSelect = 5;
        }

        //计算当前矿工占领剩余时间
        int remain = CurrentMsg.time / 3600;
        // time is cut to whole multiples of 3600. When the result is above 1, the minimum becomes
        // that result plus 1. So a time of 7200 gives remain 2 and a minimum of 3, while 5400
        // gives remain 1 and a minimum of 1.
        MinimumSelect = 1;
        if (remain > 1)
        {
            MinimumSelect = remain + 1;
        }

        // A saved value below the minimum is raised to it.
        if (MinimumSelect > CurrentSelect)
        {
            CurrentSelect = MinimumSelect;
        }

        TimeLabel.text = CurrentSelect.ToString();
        SetBtnStatus();

        //是否已经设置
        statusSetted.SetActive(CurrentMsg.setTime > 0);
        // The two status objects are shown for a setTime above 0 and equal to 0 respectively.
        statusNotSetted.SetActive(CurrentMsg.setTime == 0);
    }

    #endregion
    #region ButtonEvent

    #endregion
}
