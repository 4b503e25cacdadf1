/*
 * Keeps the client-side list of running operation activities and routes server messages about them
 * to listeners. ShowAcitivity applies a batch of add, remove and update records to the static
 * list. It fires an EventDispatcher event named after the activity type for each change, re-sorts
 * by activityType and passes the raw message to DynamicDataCenter. The three ShowActivityDetail
 * overloads attach item, exchange or jump detail messages to an entry already in the list, so a
 * detail for an activity not yet announced is dropped. The remaining members answer queries about
 * the list, build localized progress text and turn a jump string into a scene or panel opening.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using SG;
using static Config;
using PelsaVia_StaticData;

/// <summary>
/// One entry of the activity list: the summary record plus whichever detail messages have arrived
/// for it. CompareTo reports every pair as equal; the list is ordered by SortActivityList instead.
/// </summary>
public class OperationActiviyData : IComparable
{
    public ActivityList activityListData;
    public GC_Show_ActivityDetail_Msg activityItemDetail;
    public GC_Show_ExchangeDetail_Msg activityExchangeDetail;
    public GC_Show_GodGamblingDetail_Msg activityJumpDetail;
    public int CompareTo(object other)
    {
        return 0;
    }
}

public static class OperationActivityDataCenter
{
    public static int LimitRecruitHeroId = 0;
    /// <summary>
    /// Shared by every method here; RemoveAllData empties it, and GetOperationActivityList hands
    /// out this same instance, so callers see later changes.
    /// </summary>
    private static List<OperationActiviyData> activityList = new List<OperationActiviyData>();
    /// <summary>
    /// Listeners subscribe by the ToString name of an ActivityType value; removal events carry an
    /// empty argument array, while add and update events carry the entry.
    /// </summary>
    public static EventDispatcher eventDispatcher = new EventDispatcher();
    public static void ShowAcitivity(GC_Show_Activity_Msg msg)
    {
        foreach (ActivityList activityData in msg.activityList)
        {
            // 0-删除;1-启用
            if (activityData.operType == 0)
            {
                // If several entries share the id, only the last match is removed.
                OperationActiviyData removeData = null;
                foreach (OperationActiviyData data in activityList)
                {
                    if (data.activityListData.activityId == activityData.activityId)
                    {
                        removeData = data;
                    }
                }
                if (removeData != null)
                {
                    eventDispatcher.DispatchEvent(((ActivityType)removeData.activityListData.type).ToString(), new object[0]);//event
                    activityList.Remove(removeData);
                }
            }
            else if (activityData.operType == 1)
            {
                // An existing entry is updated silently; only a newly added entry raises an event.
                bool isInlist = false;
                foreach (OperationActiviyData data in activityList)
                {
                    if (data.activityListData.activityId == activityData.activityId)
                    {
                        isInlist = true;
                        data.activityListData = activityData;
                    }
                }
                if (!isInlist)
                {
                    OperationActiviyData data = new OperationActiviyData();
                    data.activityListData = activityData;
                    activityList.Add(data);
                    eventDispatcher.DispatchEvent(((ActivityType)data.activityListData.type).ToString(), new object[] { data });//event
                }
            }
            else if (activityData.operType == 2)
            {
                // Unlike operType 1, this updates only entries already present and raises an event
                // for each match; unknown ids are ignored.
                foreach (OperationActiviyData data in activityList)
                {
                    if (data.activityListData.activityId == activityData.activityId)
                    {
                        data.activityListData = activityData;
                        eventDispatcher.DispatchEvent(((ActivityType)data.activityListData.type).ToString(), new object[] { data });//event
                    }
                }
            }
            // Checked for every record whatever its operType, so a batch with several exchange
            // records sends the data request once per record.
            if (activityData.activityType == (int)ActivityType.EXCHANGE_ACTIVITY)
            {
                ActivityCGMessage.CG_Exchange_Data();
            }
        }
        // Sorting happens once after the whole batch, so listeners fired inside the loop see the
        // list before it is re-ordered.
        activityList.Sort(SortActivityList);
        DynamicDataCenter.ReceiveData(EmDataType.OperationActivityShowList, new object[] { msg });
    }

    /// <summary>
    /// Orders by activityType ascending; a null entry or null summary on either side returns -1, so
    /// such pairs are never reported as equal.
    /// </summary>
    public static int SortActivityList(OperationActiviyData left, OperationActiviyData right)
    {
        if (left == null || right == null || left.activityListData == null || right.activityListData == null)
        {
            return -1;
        }
        return left.activityListData.activityType.CompareTo(right.activityListData.activityType);
    }

    /// <summary>
    /// Only the first entry with a matching activityId gets the message. All three overloads
    /// publish under OperationActivityShowItemDetail with the whole entry, so receivers must check
    /// which detail field to read.
    /// </summary>
    public static void ShowActivityDetail(GC_Show_ActivityDetail_Msg msg)
    {
        if (activityList == null)
        {
            return;
        }
        OperationActiviyData dataDetail = null;

        foreach (OperationActiviyData data in activityList)
        {
            if (data.activityListData.activityId == msg.activityId)
            {
                dataDetail = data;
                dataDetail.activityItemDetail = msg;
                break;
            }
        }
        if (dataDetail != null)
        {
            DynamicDataCenter.ReceiveData(EmDataType.OperationActivityShowItemDetail, new object[] { dataDetail });
        }
    }

    public static void ShowActivityDetail(GC_Show_ExchangeDetail_Msg msg)
    {
        if (activityList == null)
        {
            return;
        }
        OperationActiviyData dataDetail = null;

        foreach (OperationActiviyData data in activityList)
        {
            if (data.activityListData.activityId == msg.activityId)
            {
                dataDetail = data;
                dataDetail.activityExchangeDetail = msg;
                break;
            }
        }
        if (dataDetail != null)
        {
            DynamicDataCenter.ReceiveData(EmDataType.OperationActivityShowItemDetail, new object[] { dataDetail });
        }
    }
    public static void ShowActivityDetail(GC_Show_GodGamblingDetail_Msg msg)
    {
        if (activityList == null)
        {
            return;
        }
        OperationActiviyData dataDetail = null;

        foreach (OperationActiviyData data in activityList)
        {
            if (data.activityListData.activityId == msg.activityId)
            {
                dataDetail = data;
                dataDetail.activityJumpDetail = msg;
                break;
            }
        }
        if (dataDetail != null)
        {
            DynamicDataCenter.ReceiveData(EmDataType.OperationActivityShowItemDetail, new object[] { dataDetail });
        }
    }


    public static List<OperationActiviyData> GetOperationActivityList()
    {
        return activityList;
    }

    /// <summary>
    /// Clears the list and calls Clean on the dispatcher; both are static, so this affects every
    /// user of the class.
    /// </summary>
    public static void RemoveAllData()
    {
        activityList.Clear();
        eventDispatcher.Clean();
    }

    public static bool IsOperationVisiable()
    {
        if (activityList != null && activityList.Count > 0)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Extension on the detail message; returns the first bean with the given id, or null when none
    /// matches.
    /// </summary>
    public static ActivityItemBean GetActivityItemBeanById(this GC_Show_ActivityDetail_Msg activityDetailMsg, int id)
    {
        foreach (ActivityItemBean activityItem in activityDetailMsg.activityItemBeanList)
        {
            if (activityItem.activityItemId == id)
            {
                return activityItem;
            }
        }
        return null;
    }


    /// <summary>
    /// Progress is a localization key followed by '#'-separated arguments. Example: "Key#5#$Name"
    /// with a non-CF_MWRITE state formats the text for "Key_Green" with arguments "5" and the
    /// localized text for "Name". Only ten argument slots exist, so more than ten arguments after
    /// the key make ConstrainedCopy throw; unused slots stay null.
    /// </summary>
    public static string GetProgressText(this ActivityItemBean itembean)
    {
        string[] itemStrList = itembean.progress.Split('#');

        if (itemStrList.Length <= 0)
        {
            return string.Empty;
        }

        string formatStr = itemStrList[0];
        string[] arg = new string[10];

        Array.ConstrainedCopy(itemStrList, 1, arg, 0, itemStrList.Length - 1);

        //外部红色标识
        if (itembean.rewardState == ((int)EmActivitySignType.CF_MWRITE))
        {
            formatStr += "_Red";
        }
        else
        {
            formatStr += "_Green";
        }
        //提示文字

        for (int i = 0; i < arg.Length; i++)
        {
            // A leading $ marks an argument that is itself a localization key.
            if (!string.IsNullOrEmpty(arg[i]) && arg[i].StartsWith("$"))
            {
                string key = arg[i].Substring(1);
                arg[i] = StormLocalization.Get(key);
            }
        }
        return string.Format(StormLocalization.Get(formatStr), arg);
    }

    public static void ShowLimitRecruitDetail(GC_Show_LimitRecruitDetail_Msg msg)
    {
        DynamicDataCenter.ReceiveData(EmDataType.LimitRecruitShowDetail, new object[] { msg });
    }

    public static void UpdateLimitRecruitRank(GC_Update_LimitRecruitRank_Msg msg)
    {
        DynamicDataCenter.ReceiveData(EmDataType.LimitRecruitUpdateRank, new object[] { msg });
    }

    public static void UpdateLimitRecruitGetScore(GC_Update_LimitRecruitGetScore_Msg msg)
    {
        DynamicDataCenter.ReceiveData(EmDataType.LimitRecruitGetScore, new object[] { msg });
    }

    /// <summary>
    /// Three names start scenes directly. Any other string is read as "PanelName" or
    /// "PanelName,id", and all names are compared case-sensitively.
    /// </summary>
    public static void Jump(string jumpStr)
    {
        if (!string.IsNullOrEmpty(jumpStr))
        {
            string lowStr = jumpStr;
            if (lowStr == "InfiniteTowerPanel")
            {
                Main.StartTowerScene();
                return;
            }
            else if (lowStr == "ArenaPanel")
            {
                Main.StartArenaScene();
                return;
            }
            else if (lowStr == "OrnamentPickPanel")
            {
                Main.StartOrnamentScene(false, false);
                return;
            }
            else
            {
                string[] args = lowStr.Split(',');
                int id = -1;
                string panelName = args[0];
                if (args.Length > 1)
                {
                    // An id of -1 means no usable id, and the panel then opens without one.
                    id = args[1].PraseInt(-1);
                }

                if ("FbLevelUIPanel" == panelName)
                {
                    if (id == -1)
                    {
                        UIPanelManagerMainCity.GetInstance().OpenPanel(panelName);
                    }
                    else
                    {
                        // For the level panel, the id names a normal battle template, and its
                        // waveID is passed twice; a missing template opens nothing. Example:
                        // "FbLevelUIPanel,101" opens the panel with template 101's waveID.
                        var battleTemplate = StaticDataCenter.GetBattleNormalTemplate(id);
                        if (null != battleTemplate)
                        {
                            UIPanelManagerMainCity.GetInstance().OpenPanel("FbLevelUIPanel", battleTemplate.waveID, battleTemplate.waveID);
                        }
                    }
                }
                else
                {
                    if (id == -1)
                    {
                        UIPanelManagerMainCity.GetInstance().OpenPanel(panelName);
                    }
                    else
                    {
                        UIPanelManagerMainCity.GetInstance().OpenPanel(panelName, id);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Matches on the type field, not on the activityType used for sorting; the first match
    /// decides.
    /// </summary>
    public static bool IsActivityOpen(ActivityType activityType)
    {
        if (activityList == null || activityList.Count == 0)
            return false;
        foreach(OperationActiviyData data in activityList)
        {
            if (data.activityListData.type == (int)activityType)
                return true;
        }
        return false;
    }

    public static OperationActiviyData GetActivityByTYpe(ActivityType activityType)
    {
        if (activityList == null || activityList.Count == 0)
            return null;
        foreach (OperationActiviyData data in activityList)
        {
            if (data.activityListData.type == (int)activityType)
                return data;
        }
        return null;
    }
}
