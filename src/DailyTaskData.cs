/*
 * Pairs one daily task's template with its server state, derives its status from the claim flag
 * and the progress count, and gives the sort order used for display.
 */
using System;
using UnityEngine;

public class DailyTaskData : System.IComparable
{
    public dailytaskTemplateVO tmpl;
    public TaskDailyData taskDailyData;

    public DailyTaskData() { }

    public enum DailyTaskStatus
    {
        gained,
        unfinish,
        finished
    }

    public DailyTaskStatus GetTaskStatus()
    {
        if (taskDailyData.isgain == 0)
        {
            if (taskDailyData.count < tmpl.times)
            { 
                return DailyTaskStatus.unfinish; 
            }
            return DailyTaskStatus.finished;
        }
        return DailyTaskStatus.gained;
    }

    /// <summary>
    /// Sorts by status value from high to low, so finished (2) comes before unfinish (1), which
    /// comes before gained (0). Ties are broken by ascending showserial. The unary minus negates
    /// the CompareTo result. A null argument, or one that is not a DailyTaskData, returns 1, so
    /// this instance sorts after it.
    /// </summary>
    public int CompareTo(object other)
    {
        DailyTaskData data = other as DailyTaskData;

        if (other == null || data == null)
        {
            return 1;
        }

        DailyTaskStatus myStatus = GetTaskStatus();
        DailyTaskStatus otherStatus = data.GetTaskStatus();

        if (myStatus == otherStatus)
            return this.tmpl.showserial.CompareTo(data.tmpl.showserial);
        else
            return -((int)myStatus).CompareTo((int)otherStatus);
    }
}
