/*
 * Keeps the server's sign-in records in signInDataList. A full list or a single updated record
 * refreshes SignInPanel, raises the SignInData event and sends the sign-in notification.
 * PraseSignInfo expands one record into a per-day status array for display, while GetSignInDays
 * and IsTodaySignIned answer from the cached records.
 */
using UnityEngine;
using System.Collections.Generic;

public class SignIn30DaysData
{
    public int progress;    // 当前进度
    public int day;     // 当前索引天
    public int type;    // 1 普通 2 月卡
    public int status;  // 1 已领取 0 未领取
}

public class SignInLogic
{
    public const int SEVEN_DAYS_SIGN_IN = 1;  // 新手签到
    public const int NORMAL_SIGN_IN = 2;      // 普通签到 (3 充值签到)
    public static List<SignInInfo> signInDataList = new List<SignInInfo>();

    public static void OnPanelOpened()
    {
    }

    public static void OnSignInDataReceived(GC_Show_SignIn_Msg msg)
    {
        // The cache references the message's list, so the progress reset below changes the
        // message's records too.
        signInDataList = msg.signInList;

        foreach (var info in msg.signInList)
        {
            // Only the first type-2 record is checked; status 3 sets its progress to 0.
            if (info.type == 2)
            {
                if (info.status == 3)    // 月卡到期了
                {
                    info.progress = 0;
                }

                break;
            }   
        }

        if(SignInPanel.instance != null)
        {
            SignInPanel.instance.RefreshPanel();
        }

        DynamicDataCenter.ReceiveData(EmDataType.SignInData);
        NotificationManager.GetInstance().NotifySignIn();
    }

    public static void OnSingInDataUpdated(GC_SignIn_Msg msg)
    {
        for (int i = 0; i < signInDataList.Count; i++)
        {
            // Replaces the first record with the same type; if none match, the record is not
            // stored but the panel still gets it.
            if (signInDataList[i].type == msg.signInInfo.type)
            {
                signInDataList[i] = msg.signInInfo;
                break;
            }
        }

        if (SignInPanel.instance != null)
        {
            SignInPanel.instance.RefreshPanel();
            SignInPanel.instance.OnSignInSucceed(msg.signInInfo);
        }

        DynamicDataCenter.ReceiveData(EmDataType.SignInData);
        NotificationManager.GetInstance().NotifySignIn();
    }

    /// <summary>
    /// Builds 7 slots for type 1, otherwise 30. Days before progress-1 are 1, slot progress-1 takes
    /// the record's status, and the rest are 9; progress 3 with status 0 on type 1 gives
    /// [1,1,0,9,9,9,9], and progress 0 gives all 9.
    /// </summary>
    public static int[] PraseSignInfo(SignInInfo info)
    {
        int[] data = null;

        int i = 0;
        if (info.type == 1)
        {
            data = new int[7]; // 新手签到
        }
        else
        {
            data = new int[30]; //月卡
        }

        for (; i < info.progress -1 ; i++)
        {
            data[i] = 1;    // 已领取
        }

        if (info.progress > 0)     // 领取记录准备中
        {
            data[i] = info.status;
            ++i;
        }

        for (; i < data.Length; i++)
        {
            data[i] = 9;    // 未开始
        }

        return data;
    }

    public static void SignedIn(int type)
    {
        // 发送请求数据给服务端，完成签到的动作
        SignInCGMessage.CG_SignIn(type, true);
    }

    public static int GetSignInDays(int type)
    {
        SignInInfo info = null;

        if (signInDataList.Count == 0)
        {
            return 0; // 还没有数据
        }

        // Types 1 and 2 read the first record and any other type reads the second, so this depends
        // on the server's record order.
        if (type == 1 || type == 2)
            info = signInDataList[0];
        else
            info = signInDataList[1];
        
        // With today claimed (status 1) progress is the count; otherwise today's slot is not yet
        // claimed, so progress 5 gives 4 and progress 0 stays 0.
        if (info.status == 1)
        {
            return info.progress;
        }
        else
        {
            return info.progress > 0 ? info.progress - 1 : info.progress;
        }
    }

    public static bool IsTodaySignIned()
    {
        // True if any record is claimed or has progress 0; an empty list gives false.
        foreach(var data in signInDataList)
        {
            if (data.status == 1)   // 已领取
            {
                return true;
            }

            if (data.progress == 0) // 未领取，但是进度为0，表示月卡到期
            {
                return true;
            }
        }

        return false;
    }

    public static void RemoveAllDatas()
    {
        signInDataList.Clear();

        DynamicDataCenter.RemoveDataAndRelatedCallBack(EmDataType.SignInData);
    }
}
