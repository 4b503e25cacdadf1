using System.Collections.Generic;

/// <summary>
/// The data bus between the message handlers and the UI, keyed by EmDataType. A handler stores a
/// reply with ReceiveData, which notifies every callback requested for that type in the order
/// they were requested; a panel requests the type when it opens and removes its callback when it
/// closes. The stored payload is what ReceiveData was given (often empty, when the listeners read
/// the data centers' static fields instead).
/// </summary>
public class DynamicDataCenter
{
    public delegate void DataReceiveDelegate(params object[] paras);

    private static Dictionary<EmDataType, object[]> dataMap = new Dictionary<EmDataType, object[]>();
    private static Dictionary<EmDataType, List<DataReceiveDelegate>> callBackMap = new Dictionary<EmDataType, List<DataReceiveDelegate>>();

    /// <summary>
    /// Subscribes callBack to the type. With forceRefresh, a type that already holds data calls it
    /// back at once with that data.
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
        if (forceRefresh && dataMap.TryGetValue(type, out data))
        {
            callBack(data);
        }
    }

    public static void ReceiveData(EmDataType type, params object[] data)
    {
        dataMap[type] = data;
        List<DataReceiveDelegate> callBacks;
        if (callBackMap.TryGetValue(type, out callBacks))
        {
            // A callback may remove itself or request another type while it runs.
            foreach (DataReceiveDelegate callBack in callBacks.ToArray())
            {
                callBack(data);
            }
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
    /// Drops the type's stored payload; its callbacks stay subscribed.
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
    /// Drops every stored payload (on leaving the game); the callbacks stay subscribed.
    /// </summary>
    public static void RemoveAllData()
    {
        dataMap.Clear();
    }
}
