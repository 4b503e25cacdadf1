/*
 * Caches the invite feature's data: the share and action-count messages from the server, the ids
 * of claimed invite rewards, and copies of the invite and active template tables. Each setter or
 * updater stores its data and then notifies DynamicDataCenter under an EmDataType key, so
 * listening pages refresh. The template lists are filled lazily on the first SetInviteMainInfo.
 * RemoveAllDatas empties everything and drops two of the registered callbacks.
 */
using System.Collections.Generic;
using FengBaoCommonData;

public class InviteDataCenter
{
    public static GC_Get_Share_Msg inviteActiveData = new GC_Get_Share_Msg();
    public static GC_Get_ActionCount_Msg actionCountInfo = new GC_Get_ActionCount_Msg();
    public static List<int> inviteRewardidlist = new List<int>();
    public static List<InviteTemplateVO> inviteTemplateVOLst = new List<InviteTemplateVO>();
    public static List<ActiveTemplateVO> activeTemplateVOLst = new List<ActiveTemplateVO>();
    public static bool templateVOLstInited = false; //模板数据是否已初始化

    /// <summary>
    /// 设置模板数据
    /// </summary>
    public static void SetTemplateVOData()
    {
        // Both lists are cleared before copying, so a repeated call does not duplicate entries.
        templateVOLstInited = true;
        activeTemplateVOLst.Clear();
        foreach (ActiveTemplateVO vo in ActiveTemplateVODataCenter.instance.array)
        {
            activeTemplateVOLst.Add(vo);
        }
        inviteTemplateVOLst.Clear();
        foreach (InviteTemplateVO vo in InviteTemplateVODataCenter.instance.array)
        {
            inviteTemplateVOLst.Add(vo);
        }
    }

    /// <summary>
    /// 设置邀请主界面信息
    /// </summary>
    public static void SetInviteMainInfo(GC_Get_Share_Msg msg)
    {
        if (!templateVOLstInited)
        {
            SetTemplateVOData();
        }
        inviteActiveData = msg;
        // Only this notification carries the message itself; the others send an empty array, so
        // their listeners read the static fields.
        DynamicDataCenter.ReceiveData(EmDataType.InviteActiveMainInfo, new object[] { msg });
    }

    /// <summary>
    /// 设置邀请码领取奖励的id列表
    /// </summary>
    public static void SetInviteRewardidlist(List<int> rewardidlist)
    {
        // Stores the caller's list itself, so UpdateInviteRewardidlist later adds to that same
        // list.
        inviteRewardidlist = rewardidlist;
        DynamicDataCenter.ReceiveData(EmDataType.InviteRewardidInfo, new object[] { });
    }

    /// <summary>
    /// 更新邀请码领取奖励的id列表
    /// </summary>
    public static void UpdateInviteRewardidlist(int rewardid)
    {
        // A duplicate id is ignored, but listeners are notified anyway.
        if (!inviteRewardidlist.Contains(rewardid))
        {
            inviteRewardidlist.Add(rewardid);
        }
        DynamicDataCenter.ReceiveData(EmDataType.InviteRewardidInfo, new object[] { });
    }

    /// <summary>
    /// 设置活动领取奖励的人数情况
    /// </summary>
    public static void SetInviteActiveCount(GC_Get_ActionCount_Msg msg)
    {
        actionCountInfo = msg;
        DynamicDataCenter.ReceiveData(EmDataType.InviteActiveCountInfo, new object[] { });
    }

    /// <summary>
    /// 更新活动奖励的领取状态
    /// </summary>
    public static void UpdateInviteActiveRewardInfo(int status)
    {
        // Changes the cached message in place instead of replacing it.
        actionCountInfo.getactionstatus = status;
        DynamicDataCenter.ReceiveData(EmDataType.InviteActiveCountInfo, new object[] { });
    }

    /// <summary>
    /// 更新邀请码的领取状态
    /// </summary>
    public static void UpdateInviteCodeStateInfo(int status)
    {
        inviteActiveData.invitationstatus = status;
        DynamicDataCenter.ReceiveData(EmDataType.InviteActiveMainInfo, new object[] { });
    }

    /// <summary>
    /// 更新邀请人数
    /// </summary>
    public static void UpdateInvitationNumber(int number)
    {
        inviteActiveData.invitationcount = number;
        DynamicDataCenter.ReceiveData(EmDataType.InviteActiveMainInfo, new object[] { });
    }

    public static void RemoveAllDatas()
    {
        // inviteActiveData becomes null until the next login's GC_Get_Share; the counts go back to
        // an empty message, as at the first start, since the active page reads them before its
        // GC_Get_ActionCount answers.
        inviteActiveData = null;
        actionCountInfo = new GC_Get_ActionCount_Msg();
        inviteRewardidlist.Clear();
        activeTemplateVOLst.Clear();
        inviteTemplateVOLst.Clear();
        templateVOLstInited = false;
        DynamicDataCenter.RemoveDataAndRelatedCallBack(EmDataType.InviteActiveMainInfo);
        DynamicDataCenter.RemoveDataAndRelatedCallBack(EmDataType.InviteRewardidInfo);
    }
}
