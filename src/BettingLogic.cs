/*
 * Keeps the latest betting snapshot and the list of player betting broadcasts in static fields,
 * and passes server messages on to whichever panels are open. OnPanelOpened sends a broadcast
 * request. Each received message replaces its field and refreshes BettingPanel, and the info
 * message also refreshes the main city top buttons. IsAcivityEnd reads the stored snapshot.
 */
using UnityEngine;
using System.Collections.Generic;

public static class BettingLogic
{
    public static long dataGetTime = 0;
    public static GC_Get_MammonInfo_Msg bettingData = new GC_Get_MammonInfo_Msg();
    public static List<Rolemammon> playerBettingMsgList = new List<Rolemammon>();

    public static void OnPanelOpened()
    {
        MammonCGMessage.CG_Mammon_Broad(true);
    }

    public static void OnBettingDataRecieved(GC_Get_MammonInfo_Msg msg)
    {
        bettingData = msg;
        // Ticks are 100-nanosecond units of local time, taken when the snapshot arrives.
        dataGetTime = System.DateTime.Now.Ticks;

        if(BettingPanel.instance != null)
        {
            BettingPanel.instance.OnPlayerDataReceived();
        }

        if (MainCityUIPanel.instance != null)
        {
            MainCityUIPanel.instance.ResetTopBtnGroup();
        }
    }

    public static void OnPlayerBettingMsgListReceived(GC_Mammon_Broad_Msg msg)
    {
        // The field now references the message's own list, so the in-place Reverse below also
        // reverses msg.mammonList.
        playerBettingMsgList = msg.mammonList;
        playerBettingMsgList.Reverse();
        if(BettingPanel.instance != null)
        {
            BettingPanel.instance.OnPlayerMsgReceived();
        }
    }

    public static void OnBettingDataUpdated(GC_Mammon_Betting_Msg msg)
    {
        if(BettingPanel.instance != null)
        {
            BettingPanel.instance.OnPlayRewardReceived(msg.diamond);
        }
    }

    public static void ChangeRoleDiamond(int changeValue)
    {
        // The local diamond count is changed directly, then the PLAYERINFO refresh is raised so
        // listeners pick up the new value.
        RoleDataCenter.roleInfoData.roleResBean.diamond += changeValue;
        DynamicDataCenter.ReceiveData(EmDataType.PLAYERINFO);
    }

    public static bool IsAcivityEnd()
    {
        // Ends when no time is left, or when no count is left and the VIP mammon privilege equals
        // the number of mammon templates.
        return bettingData.surplustime == 0 
            || (bettingData.surpluscount == 0 && RoleDataCenter.GetVipPrivilegeTemplateVo().mammon == mammonTemplateVODataCenter.instance.array.Length);
    }
}
