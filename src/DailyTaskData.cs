/*
 * Pairs a daily-task template with its server progress and derives a status from them. It also
 * orders tasks for display: finished-but-unclaimed first, then unfinished, then claimed, each
 * group by ascending showserial.
 */
using System;

public class DailyTaskData : IComparable
{
    public enum DailyTaskStatus
    {
        unfinish = 1,
        finished = 2,
        gained = 0,
    }
    public dailytaskTemplateVO tmpl;
    public TaskDailyData taskDailyData;

    /// <summary>
    /// Claimed tasks report gained whatever their count; unclaimed ones count as finished once
    /// count reaches tmpl.times, e.g. 3 of 3.
    /// </summary>
    public DailyTaskStatus GetTaskStatus()
    {
        //没领取过
        if (taskDailyData.isgain == 0)
        {
            if (taskDailyData.count < tmpl.times)
            {
                return DailyTaskStatus.unfinish;
            }

            return DailyTaskStatus.finished;
        }

        //已领取过
        return DailyTaskStatus.gained;
    }

    #region IComparable Members

    public int CompareTo(object other)
    {
        DailyTaskData otherData = other as DailyTaskData;
        if (other == null || otherData == null)
        {
            return 1;
        }

        DailyTaskStatus status1 = this.GetTaskStatus();
        DailyTaskStatus status2 = otherData.GetTaskStatus();
        //同等级的
        if (status1 == status2)
        {
            return tmpl.showserial.CompareTo(otherData.tmpl.showserial);
        }

        // Negating the comparison of the enum values sorts descending: finished (2) before
        // unfinish (1) before gained (0).
        return -((int)status1).CompareTo((int)status2);
    }

    #endregion
}
