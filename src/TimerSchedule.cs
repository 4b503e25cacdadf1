/*
 * Runs delayed callbacks keyed by string from one scene object reached through GetInstance, which
 * is set in Start. AddSchedule and RemoveSchedule only stage changes. The next Update applies
 * removals, then additions, resorts by due time and fires every timer that is due. Each fired
 * timer is queued for removal, so it runs once.
 */
using UnityEngine;
using System.Collections.Generic;

public class TimerSchedule : MonoBehaviour {

    public delegate void TimerDelegate();

    /// <summary>
    /// Orders timers by due time, beginTime + time.
    /// </summary>
    class TimerData : System.IComparable {
        public TimerDelegate timerDelegate;
        public long time;
        public long beginTime;
        public string key;

        public TimerData(string key, TimerDelegate timerDelegate, long time, long beginTime) {
            this.key = key;
            this.timerDelegate = timerDelegate;
            this.time = time;
            this.beginTime = beginTime;
        }

        public int CompareTo(object obj) {
            TimerData o = obj as TimerData;
            if(o == null) return 1;
            return (beginTime + time).CompareTo(o.beginTime + o.time);
        }
    }

    /// <summary>
    /// Sorted by due time whenever additions are applied, so Update can stop at the first timer not
    /// yet due.
    /// </summary>
    private List<TimerData> timerDataDic = new List<TimerData>();
    private List<string> deleteKeyList = new List<string>();
    private List<TimerData> addTimeDataList = new List<TimerData>();
    private long curTime;

    private static TimerSchedule instance;

    public static TimerSchedule GetInstance() {
        return instance;
    }

    void Start() {
        instance = this;
    }

    void Update() {

        // Removals go before additions so that a key removed and re-added in the same frame ends
        // up with the new timer.
        if(deleteKeyList.Count > 0) {
            for(int i = 0; i < deleteKeyList.Count; i++)
                ListRemoveItem(timerDataDic, deleteKeyList[i]);
            deleteKeyList.Clear();
        }

        if(addTimeDataList.Count > 0) {
            for(int i = 0; i < addTimeDataList.Count; i++)
                ListAddItem(timerDataDic, addTimeDataList[i]);
            addTimeDataList.Clear();
            timerDataDic.Sort();
        }

        if(timerDataDic.Count <= 0)
            return;
        // Example: a timer added at 1000 with time 500 fires on the first Update where the clock
        // reads at least 1500, in the units of MUtils.GetUtcDateTimeJAVALong.
        curTime = MUtils.GetUtcDateTimeJAVALong();
        for(int i = 0; i < timerDataDic.Count; i++) {
            TimerData tempTimerData = timerDataDic[i];
            if(curTime - tempTimerData.beginTime >= tempTimerData.time) {
                // Queued rather than removed now, so the list is not changed while it is walked.
                deleteKeyList.Add(tempTimerData.key);
                ExecuteTimer(tempTimerData);
            } else
                break;
        }
    }

    void ExecuteTimer(TimerData timerData) {
        timerData.timerDelegate();
    }

    /// <summary>
    /// Once applied, this replaces any timer with the same key; the new timer counts from now.
    /// </summary>
    public void AddSchedule(string key, TimerDelegate timerDelegate, long time) {
        TimerData timerData = new TimerData(key, timerDelegate, time, MUtils.GetUtcDateTimeJAVALong());
        ListAddItem(addTimeDataList, timerData);
    }

    /// <summary>
    /// Drops a staged addition at once, and queues removal of an active timer for the next Update.
    /// </summary>
    public void RemoveSchedule(string key) {
        ListRemoveItem(addTimeDataList, key);
        deleteKeyList.Add(key);
    }

    #region tools

    /**
     * 判断列表中是否包含当前TimerData 
     * -1:不包含，其他包含，返回第一个存在的节点下标值
     * */
    int ListContainsItem(List<TimerData> list, TimerData timerData) {
        int resNum = -1;
        for(int i = 0; i < list.Count; i++) {
            if(string.Equals(list[i].key, timerData.key)) {
                resNum = i;
                break;
            }
        }
        return resNum;
    }

    int ListContainsItem(List<TimerData> list, string key) {
        int resNum = -1;
        for(int i = 0; i < list.Count; i++) {
            if(string.Equals(list[i].key, key)) {
                resNum = i;
                break;
            }
        }
        return resNum;
    }

    /// <summary>
    /// A matching key is removed and the new item appended, so the list holds one entry per key.
    /// </summary>
    void ListAddItem(List<TimerData> list, TimerData timerData) {
        int index = ListContainsItem(list, timerData);
        if(index >= 0) {
            list.RemoveAt(index);
            list.Add(timerData);
        } else {
            list.Add(timerData);
        }
    }

    void ListRemoveItem(List<TimerData> list, string key) {
        int index = ListContainsItem(list, key);
        if(index >= 0) {
            list.RemoveAt(index);
        }
    }
    #endregion
}
