/*
 * Stores shared mine-grabbing state and passes server messages about mines to DynamicDataCenter
 * listeners, each under its own data type. Request methods send a CG message through MineCGMessage
 * and return nothing. Handler methods take GC messages and forward each one unchanged. Only the
 * page-list handler also updates static fields, keeping the last page message and its addition
 * value.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class GrabMineDataCenter
{
    public enum MineAreaType : int
    {
        /// <summary>
        /// Values start at 1 and are sent as the area number in page requests; GoldArea is 2.
        /// </summary>
        NormalArea = 1,
        GoldArea
    }

    /// <summary>
    /// Localized once when the type is initialized. The index is the MineAreaType value minus 1, so
    /// NormalArea is at 0 and GoldArea at 1.
    /// </summary>
    public static List<string> MineAreaNameList = new List<string>() { StormLocalization.Get("GrabMine_NormalAreaName"), StormLocalization.Get("GrabMine_GoldAreaName")};

    /// <summary>
    /// Copied from the addition field of the latest page message.
    /// </summary>
    public static int MineAddition = 0;

    /// <summary>
    /// 掠夺矿区 当前页面记录的消息
    /// </summary>
    public static GC_Tab_Data_Msg CurrentMineMsg = null;

    public static GC_Grab_Result_Msg pvpGrabMineResult;

    /// <summary>
    /// 是否抢矿战斗胜利
    /// </summary>
    public static bool IsGrabPvpSuccess = false;
    /// <summary>
    /// 是否观看抢矿战报
    /// </summary>
    public static bool IsWatchGrabPvpReport = false;

    /// <summary>
    /// page的计数器
    /// </summary>
    public static int CurrentPageNum = 0;

    /// <summary>
    /// 展示的是哪一个区域
    /// </summary>
    public static int CurrentAreaNum = 0;
    /// <summary>
    /// 获取一页数据 pageNum代表需要获取第几页数据; MineAreaType代表获取的是哪一个区域的数据 
    /// </summary>
    public static void GetOnePageMineDataFromServer(int pageNum, MineAreaType mt)
    {
        // Only sends the request; no page data is returned here.
        MineCGMessage.CG_Tab_Data(pageNum, (int)mt, true);
    }

    /// <summary>
    /// 获取某一页数据，包括ui里记录的当前页	 / 返回Gmsg     
    /// </summary>
    /// <param name="msg">Message.</param>
    public static void GetCurrentMinePageData(GC_Tab_Data_Msg msg)
    {
        // Listeners are notified before MineAddition and CurrentMineMsg are set, so a listener
        // reading those fields sees the previous page's values.
        DynamicDataCenter.ReceiveData(EmDataType.GetOnePageMineData, msg);
        MineAddition = msg.addition;
        CurrentMineMsg = msg;
    }

    /// <summary>
    /// 请求获取单个矿区数据
    /// </summary>
    /// <param name="mineId">Mine identifier.</param>
    public static void GetSingleMineDataFromServer(int mineId)
    {
        MineCGMessage.CG_Mine_Data(mineId, true);
    }

    //获取某一个矿区的数据	 / 返回Gmsg
    public static void GetSingleMineData(GC_Mine_Data_Msg msg)
    {

        DynamicDataCenter.ReceiveData(EmDataType.GetOneMine_Data, msg);
    }

    /// <summary>
    /// 踢掉矿区守护者成功 / 返回Gmsg
    /// </summary>
    /// <param name="msg">消息参数</param>
    public static void KickMinePlayerSuccess(GC_Mine_Kick_Msg msg)
    {
        DynamicDataCenter.ReceiveData(EmDataType.Mine_KickPlayer, msg);
    }

    /// <summary>
    /// 占领矿区 成功
    /// </summary>
    /// <param name="msg">消息参数</param>
    public static void OccupyMineSuccess(GC_Mine_Occupy_Msg msg)
    {
        DynamicDataCenter.ReceiveData(EmDataType.OccupyMineSuccess, msg);
    }

    /// <summary>
    /// 帮助矿区 成功
    /// </summary>
    /// <param name="msg">消息参数</param>
    public static void HelpMineSuccess(GC_Mine_Help_Msg msg)
    {
        DynamicDataCenter.ReceiveData(EmDataType.HelpMineSuccess, msg);
    }

    //放弃矿区 返回Gmsg
    public static void GiveupMineSuccess(GC_Mine_GiveUp_Msg msg)
    {
        DynamicDataCenter.ReceiveData(EmDataType.GiveUpMine, msg);
    }

    //放弃帮助别人的矿区 返回Gmsg
    public static void HelperGiveupMineSuccess(GC_Mine_Helper_GiveUp_Msg msg)
    {
        DynamicDataCenter.ReceiveData(EmDataType.HelperGiveUpMine, msg);
    }

    //设置抢矿时间成功 返回Gmsg
    public static void SetGrabMineTimeSuccess(GC_Mine_SetTime_Msg msg)
    {
        DynamicDataCenter.ReceiveData(EmDataType.GrabMineSettime, msg);
    }

    public static void ReceiveGrabMineMsg(GC_Mine_MyLog_Msg msg)
    {
        //我的邮件
        if (msg.type.Equals(1))
        {
            DynamicDataCenter.ReceiveData(EmDataType.GrabMyMail, msg);
        }
        //他人邮件
        else
        {
            DynamicDataCenter.ReceiveData(EmDataType.GrabOtherMail, msg);
        }

    }
}
