/*
 * Chat panel controller that, while open, keeps the horn tab's enabled state in step with function
 * unlocks and schedules world red-packet and free-times requests on the server timer. _OnOpen
 * registers both data callbacks and _OnClose removes them.
 */
using System;
using Cross;
using UnityEngine;
using Message;

public class UITalkPanel : UIPanelCtrlBase
{
    public UseHornSlideTab useHornTab;
    private bool isInOnOpen;

    protected override void _OnOpen(params object[] obj)
    {
        // While this flag is set, SetUseHornOpen ignores calls that arrive during callback
        // registration; the explicit call after clearing it applies the state once.
        isInOnOpen = true;
        base._OnOpen();
        //初始化界面是否开启关于聊天的功能，判断控件的开启与否
        DynamicDataCenter.RequestData(EmDataType.NEW_FUNCTION_OPEN, SetUseHornOpen, true);
        DynamicDataCenter.RequestData(EmDataType.worldRedPacketRequestTime, RequestTimeEvent, true);
        isInOnOpen = false;
        SetUseHornOpen();
    }

    public void RequestTimeEvent(params object[] paras)
    {
        // Keys are removed before being added again, so repeated time updates replace the
        // schedules instead of stacking them.
        ServerTimer.Instance.RemoveExecuteTimeKey("RequestWorldRedPacketMessage");//移除倒计时，重新设置时间
        ServerTimer.Instance.RemoveExecuteTimeKey("RequestWorldRedPacketData");//移除倒计时，重新设置时间
        ServerTimer.Instance.AddExecuteTimeList("RequestWorldRedPacketMessage", RequestWorldRedPacketSendHeartBeat, SystemDataCenter.worldRedPacketRequestTime, 20, false);
        ServerTimer.Instance.AddExecuteTimeList("RequestWorldRedPacketData", RequestWorldRedPacketSendHeartBeat, SystemDataCenter.worldRedPacketRequestTime.AddMinutes(1), StaticDataCenter.GetConstVO().chargefeeintervaltime / 1000, false);

        DateTime serverTime = SystemDataCenter.GetServerDateTime();
        // Free times are requested from 05:00 on the current server day, repeating every 86400
        // seconds, which is one day.
        DateTime refreshDate = new DateTime(serverTime.Year, serverTime.Month, serverTime.Day, 5, 0, 0);//每天的5点刷新免费时间
        ServerTimer.Instance.RemoveExecuteTimeKey("RequestWorldOutFreeTimes");//移除倒计时，重新设置时间
        ServerTimer.Instance.AddExecuteTimeList("RequestWorldOutFreeTimes", RequestWorldOutFreeTimes, refreshDate, 86400, false);
    }

    private void RequestWorldRedPacketSendHeartBeat()
    {
        SystemCGMessage.CG_Sys_GetTime(true);
    }
    private void RequestWorldOutFreeTimes()
    {
        BroadcastCGMessage.CG_Get_FreeTime(true);
    }

    protected override void _OnClose()
    {
        base._OnClose();
        DynamicDataCenter.RemoveCallBack(EmDataType.NEW_FUNCTION_OPEN, SetUseHornOpen);
        DynamicDataCenter.RemoveCallBack(EmDataType.worldRedPacketRequestTime, RequestTimeEvent);
        // Closes the tab whatever its unlock state.
        useHornTab.OnClose();
    }

    public void SetUseHornOpen(params object[] paras)
    {
        if (isInOnOpen) { return; }
        if (RoleDataCenter.IsFunctionOpened(48))
        {
            useHornTab.OnOpen();
        }
        else
        {
            useHornTab.OnClose();
        }
    }
}
