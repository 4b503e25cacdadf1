/*
 * Runs keyed callbacks once the server clock passes their scheduled time. Each Update refreshes
 * server time from SystemDataCenter, applies queued removals, merges queued additions and
 * re-sorts, then calls every due entry. One-shot entries are queued for removal, and repeating
 * ones are rescheduled delaySeconds after the current server time. Adds and removes only touch the
 * pending lists, so timeDataList is not restructured during the call loop. Each list holds at most
 * one entry per key, and a newer entry replaces the older one.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using Message;

public class ServerTimer : MonoBehaviour
{
    public static ServerTimer Instance = null;
    DateTime serverDateTime;
    List<timeData> timeDataList = new List<timeData>();
    List<string> deleteKeyList = new List<string>();
    List<timeData> addTimeDataList = new List<timeData>();


    void Awake()
    {
        Instance = this;
    }

    void Update()
    {
        serverDateTime = SystemDataCenter.GetServerDateTime();
        // Removals run before additions, so a key removed and re-added in the same frame ends up
        // scheduled.
        if (deleteKeyList.Count > 0)
        {
            for (int i = 0; i < deleteKeyList.Count; i++)
            {
                ListRemoveItem(timeDataList, deleteKeyList[i]);
            }
            deleteKeyList.Clear();
        }
        if (addTimeDataList.Count > 0)
        {
            for (int i = 0; i < addTimeDataList.Count; i++)
            {
                ListAddItem(timeDataList, addTimeDataList[i]);
            }
            addTimeDataList.Clear();
            // Sort uses timeData.CompareTo, which orders by executeDateTime. Rescheduled entries
            // are not re-sorted, but the loop below checks every entry regardless of position.
            timeDataList.Sort();
        }
        if (timeDataList.Count <= 0)
        {
            return;
        }
        for (int i = 0; i < timeDataList.Count; i++)
        {
            // The test is strictly earlier, so an entry timed exactly at the current server time
            // waits for a later frame.
            if (timeDataList[i].executeDateTime < serverDateTime)
            {
                timeDataList[i].timedele();
                // A one-shot entry stays in the list until the next Update, whose removal step
                // runs before the due check, so it is not called twice.
                if (timeDataList[i].isRemove)
                {
                    deleteKeyList.Add(timeDataList[i].key);
                }
                else
                {
                    // Rescheduled from now rather than from the missed time. With the default
                    // delay of 0, the entry fires on every frame in which server time has
                    // advanced.
                    timeDataList[i].executeDateTime = serverDateTime.AddSeconds(timeDataList[i].delaySeconds);
                }
            }
        }
    }

    void OnApplicationPause() {
        serverDateTime = SystemDataCenter.GetServerDateTime();
    }

    /// <summary>
    /// This adds into the pending list, which Update merges into timeDataList on the next frame,
    /// so calling it from inside a callback is safe.
    /// </summary>
    public void AddExecuteTimeList(string tempKey, timeDelegate tempTimeDele, DateTime tempExecuteDateTime,double tempDelaySeconds = 0, bool tempIsRemove = true)
    {
        timeData newTimeData = new timeData(tempKey, tempTimeDele, tempExecuteDateTime,tempDelaySeconds, tempIsRemove);
        ListAddItem(addTimeDataList, newTimeData);
    }

    /// <summary>
    /// Drops the key from pending additions immediately and queues it for removal from the active
    /// list. A key that is not present is ignored.
    /// </summary>
    public void RemoveExecuteTimeKey(string key)
    {
        ListRemoveItem(addTimeDataList, key);
        deleteKeyList.Add(key);
    }

    int ListContainsItem(List<timeData> list, timeData timerData)
    {
        int index = -1;
        for (int i = 0; i < list.Count; i++)
        {
            if (string.Equals(list[i].key, timerData.key))
            {
                index = i;
                break;
            }
        }
        return index;
    }
    int ListContainsItem(List<timeData> list, string key)
    {
        int index = -1;
        for (int i = 0; i < list.Count; i++)
        {
            if (string.Equals(list[i].key, key))
            {
                index = i;
                break;
            }
        }
        return index;
    }
    void ListAddItem(List<timeData> list, timeData timerData)
    {
        int index = ListContainsItem(list, timerData);

        if (index >= 0)
        {
            // A replaced entry moves to the end of the list.
            list.RemoveAt(index);
            list.Add(timerData);
        }
        else
        {
            list.Add(timerData);
        }
    }

    void ListRemoveItem(List<timeData> list, string key)
    {
        int index = ListContainsItem(list, key);
        if (index >= 0)
        {
            list.RemoveAt(index);
        }
    }

    class timeData : IComparable<timeData>
    {
        public int CompareTo(timeData other)
        {
            return executeDateTime.CompareTo(other.executeDateTime);
        }
        public string key;
        public timeDelegate timedele;
        public DateTime executeDateTime;
        public double delaySeconds;
        public bool isRemove;
        public timeData(string tempKey, timeDelegate tempTimeDele, DateTime tempExecuteDateTime,double tempDelaySeconds, bool tempIsRemove)
        {
            key = tempKey;
            timedele = tempTimeDele;
            executeDateTime = tempExecuteDateTime;
            delaySeconds = tempDelaySeconds;
            isRemove = tempIsRemove;
        }
    }

    public delegate void timeDelegate();
}
