/*
 * Holds static, process-wide daily-task state: the task list, the points total, the ids of opened
 * chests and a reward table indexed by task and level. Server messages update that state. Each
 * handler copies fields in, publishes the message through DynamicDataCenter.ReceiveData under an
 * EmDataType key, and then refreshes red points. UI code reads the state back through
 * GetDailyTaskList and GetBoxStatus.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class DailyTaskDatacenter : MonoBehaviour
{
    /// <summary>
    /// Holds only tasks whose openlv was at or below the role level at the last Init. Tasks above
    /// that level are absent, so their server updates are ignored.
    /// </summary>
    static List<DailyTaskData> dailyTaskDataList = new List<DailyTaskData>();

    public static int integral;
    public static List<int> boxList = new List<int>();

    /// <summary>
    /// Set by UIDailyTaskItem.OnRewardClick when a reward request is sent. RemoveAllData resets it
    /// to null.
    /// </summary>
    public static DailyTaskData curRewardTask;

    /// <summary>
    /// Maps taskId to role level to reward row. It is filled once and is not cleared by
    /// RemoveAllData.
    /// </summary>
    public static Dictionary<int, Dictionary<int, dailyrewardTemplateVO>> dicDailyRewardTemp = new Dictionary<int, Dictionary<int, dailyrewardTemplateVO>>();

    /// <summary>
    /// Rebuilds the list from every task template. Each entry gets a fresh TaskDailyData that
    /// carries only the taskId, so isgain and count start at their defaults until server data is
    /// copied in.
    /// </summary>
    public static void Init()
    {
        dailyTaskDataList.Clear();
        foreach (var tmpl in dailytaskTemplateVODataCenter.instance.array)
        {
            DailyTaskData data = new DailyTaskData();
            data.tmpl = tmpl;
            TaskDailyData tData = new TaskDailyData();
            tData.taskId = tmpl.id;
            data.taskDailyData = tData;

            if (data.tmpl.openlv <= RoleDataCenter.roleInfoData.roleInfoBean.lv)
            {
                dailyTaskDataList.Add(data);
            }
        }
        InitDicDailyRewardTemp();
    }

    //字典化每日奖励表
    static void InitDicDailyRewardTemp()
    {
        // Builds the table only while it is empty. When two rows share a taskId and level, the
        // first row is kept.
        if (dicDailyRewardTemp.Count == 0)
        {
            foreach (var tmpl in dailyrewardTemplateVODataCenter.instance.array)
            {
                if (dicDailyRewardTemp.ContainsKey(tmpl.taskId))
                {
                    if (!dicDailyRewardTemp[tmpl.taskId].ContainsKey(tmpl.lv))
                    {
                        dicDailyRewardTemp[tmpl.taskId].Add(tmpl.lv, tmpl);
                    }
                }
                else
                {
                    Dictionary<int, dailyrewardTemplateVO> tmpLvDic = new Dictionary<int, dailyrewardTemplateVO>();

                    tmpLvDic.Add(tmpl.lv, tmpl);

                    dicDailyRewardTemp.Add(tmpl.taskId, tmpLvDic);
                }
            }
        }

    }

    /// <summary>
    /// Init must run first because it clears and rebuilds the list. The server entries are then
    /// matched to the rebuilt list by task id, and unmatched entries are skipped.
    /// </summary>
    public static void ReciveDailyTaskList(GC_DailyTask_List_Msg msg)
    {
        Init();
        foreach (var taskInfo in msg.taskDailys_DatasList)
        {
            foreach (var task in dailyTaskDataList)
            {
                if (taskInfo.taskId == task.tmpl.id)
                {
                    CopyTaskData(task.taskDailyData, taskInfo);
                    break;
                }
            }
        }
        DynamicDataCenter.ReceiveData(EmDataType.DailyTaskList, new object[] { msg });
        DailyTaskIntegration(msg);

        RedPointManager.GetInstance().DailyTaskCanDo();
    }

    public static void DailyTaskIntegration(GC_DailyTask_List_Msg msg)
    {
        integral = msg.integral;
        boxList.Clear();
        char[] charArr = new char[] { ',' };
        // RemoveEmptyEntries drops empty pieces, and any piece that parses to 0 is skipped. For
        // example, "3,,5" yields boxList [3, 5].
        string[] strArr = msg.boxids.Split(charArr, StringSplitOptions.RemoveEmptyEntries);
        foreach (string str in strArr)
        {
            int idx = MUtils.PraseInt(str, 0);
            if (idx == 0)
            {
                continue;
            }
            boxList.Add(idx);
        }
        DynamicDataCenter.ReceiveData(EmDataType.DailyTaskIntegral, new object[] { msg });
        RedPointManager.GetInstance().DailyTaskCanDo();
    }

    public static void DailyTaskIntegration(GC_DailyTask_Integration_Msg msg)
    {
        integral = msg.integral;
        boxList.Clear();
        // This overload splits without RemoveEmptyEntries, so empty pieces reach PraseInt and go
        // through the same 0 check.
        string[] strArr = msg.boxids.Split(new char[] { ',' });
        foreach (string str in strArr)
        {
            int idx = MUtils.PraseInt(str, 0);
            if (idx == 0)
            {
                continue;
            }
            boxList.Add(idx);
        }
        DynamicDataCenter.ReceiveData(EmDataType.DailyTaskIntegral, new object[] { msg });
        RedPointManager.GetInstance().DailyTaskCanDo();
    }


    /// <summary>
    /// State is copied only when feedback equals 1000. The DailyTaskUpdate notification and the
    /// red-point refresh run either way.
    /// </summary>
    public static void UpdateDailyTaskInfo(GC_DailyTask_Info_Msg msg)
    {
        if (msg.feedback == 1000)
        {
            foreach (var task in dailyTaskDataList)
            {
                if (task.taskDailyData.taskId == msg.taskId)
                {
                    CopyTaskData(task.taskDailyData, msg);
                }
            }
        }

        DynamicDataCenter.ReceiveData(EmDataType.DailyTaskUpdate, new object[] { msg });
        RedPointManager.GetInstance().DailyTaskCanDo();
    }

    /// <summary>
    /// Copies the source's state into des, and only when the task ids match.
    /// </summary>
    private static void CopyTaskData(TaskDailyData des, TaskDailyData source)
    {
        if (des.taskId == source.taskId)
        {
            des.isgain = source.isgain;
            des.count = source.count;
        }
    }

    /// <summary>
    /// Copies only when the task ids match, the same rule as the TaskDailyData overload.
    /// </summary>
    private static void CopyTaskData(TaskDailyData des, GC_DailyTask_Info_Msg source)
    {
        if (des.taskId == source.taskId)
        {
            des.isgain = source.isgain;
            des.count = source.count;
        }
    }


    /// <summary>
    /// Sorts the shared static list in place and returns that same list, so callers see, and can
    /// change, the live data.
    /// </summary>
    public static List<DailyTaskData> GetDailyTaskList()
    {
        dailyTaskDataList.Sort();
        return dailyTaskDataList;
    }

    /// <summary>
    /// A chest is Opened when its id is in boxList. Otherwise it is CanOpen once the points reach
    /// its code, and close below that. For example, with code 60, a total of 60 gives CanOpen and
    /// 59 gives close.
    /// </summary>
    public static BoxStaus GetBoxStatus(int boxId)
    {
        dailychestTemplateVO tmpl = dailychestTemplateVODataCenter.GetTemplateVO(boxId, true);
        BoxStaus status = BoxStaus.none;
        var list = DailyTaskDatacenter.boxList;
        if (list.Contains(tmpl.id))
        {
            status = BoxStaus.Opened;
        }
        else
        {
            if (integral >= tmpl.code)
            {
                status = BoxStaus.CanOpen;
            }
            else
            {
                status = BoxStaus.close;
            }
        }

        return status;
    }

    public static void RemoveAllData()
    {
        dailyTaskDataList.Clear();
        boxList.Clear();
        curRewardTask = null;
        integral = 0;
    }
}
