using System.Collections.Generic;

/// <summary>
/// The data bus between the message handlers and the UI, keyed by EmDataType. A handler stores a
/// reply with ReceiveData, which notifies every callback requested for that type in the order
/// they were requested; a panel requests the type when it opens and removes its callback when it
/// closes.
/// A panel that opens is called back at once with what its type holds, so it shows data that came
/// before it: the listeners read the data centers' static fields, and an empty payload tells them
/// to. A reply's payload (ReceiveData's data, such as a recruit's cards) is handed on once: to the
/// callbacks there when it comes, or else to the first one requested after; from then on the type
/// holds an empty payload, so an action's reply is not replayed to a panel opened later.
/// </summary>
public class DynamicDataCenter
{
    public delegate void DataReceiveDelegate(params object[] paras);

    private static readonly object[] NoPayload = new object[0];

    private static Dictionary<EmDataType, object[]> dataMap = new Dictionary<EmDataType, object[]>();
    private static Dictionary<EmDataType, List<DataReceiveDelegate>> callBackMap = new Dictionary<EmDataType, List<DataReceiveDelegate>>();

    /// <summary>
    /// Subscribes callBack to the type and calls it back at once with what the type holds, with or
    /// without forceRefresh: the callers pass it or not for the same kinds of data (PLAYERINFO,
    /// ITEM_IN_SLOT, SHOP_BUY, RECRUIT_HERO ...) and read the same data centers either way. A type
    /// that holds nothing calls nothing (its data center may still be empty).
    /// </summary>
    public static void RequestData(EmDataType type, DataReceiveDelegate callBack, bool forceRefresh = false)
    {
        List<DataReceiveDelegate> callBacks;
        if (!callBackMap.TryGetValue(type, out callBacks))
        {
            callBacks = new List<DataReceiveDelegate>();
            callBackMap.Add(type, callBacks);
        }
        if (!callBacks.Contains(callBack))
        {
            callBacks.Add(callBack);
        }
        object[] data;
        if (dataMap.TryGetValue(type, out data))
        {
            dataMap[type] = NoPayload;
            callBack(data);
        }
    }

    public static void ReceiveData(EmDataType type, params object[] data)
    {
        List<DataReceiveDelegate> callBacks;
        if (callBackMap.TryGetValue(type, out callBacks) && callBacks.Count > 0)
        {
            dataMap[type] = NoPayload;
            // A callback may remove itself or request another type while it runs.
            foreach (DataReceiveDelegate callBack in callBacks.ToArray())
            {
                callBack(data);
            }
        }
        else
        {
            dataMap[type] = data;
        }
    }

    /// <summary>
    /// The data of the type changed inside its own data center: the listeners are told, with an
    /// empty payload, to read it from there.
    /// </summary>
    public static void ReceiveSubData(EmDataType type)
    {
        ReceiveData(type);
    }

    public static void RemoveCallBack(EmDataType type, DataReceiveDelegate callBack)
    {
        List<DataReceiveDelegate> callBacks;
        if (callBackMap.TryGetValue(type, out callBacks))
        {
            callBacks.Remove(callBack);
        }
    }

    /// <summary>
    /// Drops what the type holds; its callbacks stay subscribed.
    /// </summary>
    public static void RemoveData(EmDataType type)
    {
        dataMap.Remove(type);
    }

    public static void RemoveDataAndRelatedCallBack(EmDataType type)
    {
        dataMap.Remove(type);
        callBackMap.Remove(type);
    }

    /// <summary>
    /// Drops everything held (on leaving the game); the callbacks stay subscribed.
    /// </summary>
    public static void RemoveAllData()
    {
        dataMap.Clear();
    }
}
