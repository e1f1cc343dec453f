/*
 * Runs keyed callbacks at times measured on the clock from MUtils.GetUtcDateTimeJAVALong.
 * AddSchedule and RemoveSchedule only queue changes in addTimeDataList and deleteKeyList. Update
 * applies the removals, then the additions, then sorts by due time and fires due timers from the
 * front until the first that is not yet due. One-shot timers are removed on the next frame, and
 * repeating ones start again from the current time.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
//用来管理定时器，服务器的时间会根据本地时间的变化而变化
public class TimerSchedule : MonoBehaviour
{
    public delegate void TimerDelegate();
	private long curTime;
    private List<TimerData> timerDataDic = new List<TimerData>();
    private List<string> deleteKeyList = new List<string>();
    private List<TimerData> addTimeDataList = new List<TimerData>();
    /// <summary>
    /// Set in Start, so GetInstance returns null until a TimerSchedule has started, and the latest
    /// one to start afterwards.
    /// </summary>
    private static TimerSchedule instance;

    public static TimerSchedule GetInstance()
    {
        return instance;
    }

    void Start()
    {
        instance = this;
    }

    void Update()
    {
        //先处理待定的删除操作
        if (deleteKeyList.Count > 0)
        {
            // Removals run before additions, so a key removed and then added again in the same
            // frame keeps its new timer.
            for (int i = 0; i < deleteKeyList.Count; i++)
            {
                ListRemoveItem(timerDataDic, deleteKeyList[i]);
            }
            deleteKeyList.Clear();
        }

        //再处理待定的添加操作
        if (addTimeDataList.Count > 0)
        {
            for (int i = 0; i < addTimeDataList.Count; i++)
            {
                ListAddItem(timerDataDic, addTimeDataList[i]);
            }
            // Sorting by due time, beginTime + time, lets the firing loop stop at the first timer
            // not yet due.
            addTimeDataList.Clear();
            //排序
            timerDataDic.Sort();
        }


        if (timerDataDic.Count < 1)
        {
            return;
        }

        curTime = MUtils.GetUtcDateTimeJAVALong();
        bool resort = false;
        // Callbacks run inside this loop; any schedule they add or remove only goes into the
        // pending lists and takes effect next frame.
        for (int i = 0; i < timerDataDic.Count; i++)
        {
            TimerData timerData = timerDataDic[i];
            // A timer begun at 1000 with time 500 fires once the clock reads 1500 or more.
            if (curTime - timerData.beginTime >= timerData.time)
            {
                if (timerData.everLasting)
                {
                    // Repeating timers restart from the current time rather than the time they
                    // were due, so lateness adds up. The list is sorted again after the loop.
                    timerData.beginTime = curTime;
                    resort = true;
                }
                else
                {
                    // The one-shot timer is removed at the start of the next Update, before the
                    // due check could fire it again.
                    deleteKeyList.Add(timerData.key);
                }
                ExecuteTimer(timerData);
            }
            else
            {
                break;
            }
        }
        if (resort)
        {
            timerDataDic.Sort();
        }
    }

    private void ExecuteTimer(TimerData timerData)
    {
        timerData.timerDelegate();
    }

    public void AddSchedule(string key, TimerDelegate timerDelegate, long time, bool everLasting = false)
    {
        // beginTime is taken at this call, not when Update applies the addition, so the wait
        // counts from here.
        TimerData timerData = new TimerData(key, timerDelegate, time, MUtils.GetUtcDateTimeJAVALong(), everLasting);
        ListAddItem(addTimeDataList, timerData);
    }



    public void RemoveSchedule(string key)
    {
        // Drops a pending addition and also queues removal of any active timer with this key.
        ListRemoveItem(addTimeDataList, key);
        deleteKeyList.Add(key);
    }

    /// <summary>
    /// Linear search by key, returning the first matching index or -1.
    /// </summary>
    int ListContainsItem(List<TimerData> list, TimerData timerData)
    {
        int cst = -1;
        for (int i = 0; i < list.Count; i++)
        {
            if (string.Equals(list[i].key, timerData.key))
            {
                cst = i;
                break;
            }
        }
        return cst;
    }

    int ListContainsItem(List<TimerData> list, string key)
    {
        int cst = -1;
        for (int i = 0; i < list.Count; i++)
        {
            if (string.Equals(list[i].key, key))
            {
                cst = i;
                break;
            }
        }
        return cst;
    }

    /// <summary>
    /// Keeps keys unique within a list: an entry with the same key is replaced by the new one at
    /// the end.
    /// </summary>
    void ListAddItem(List<TimerData> list, TimerData timerData)
    {
        int index = ListContainsItem(list, timerData);
        if (index >= 0)
        {
            list.RemoveAt(index);
            list.Add(timerData);
        }
        else
        {
            list.Add(timerData);
        }
    }

    void ListRemoveItem(List<TimerData> list, string key)
    {
        int index = ListContainsItem(list, key);
        if (index >= 0)
        {
            list.RemoveAt(index);
        }
    }


    /// <summary>
    /// Time until due, negative once overdue: begun at 1000 with time 500 and read at 1200 gives
    /// 300; an unknown key, or one still pending, gives 0.
    /// </summary>
    public long LeftTime(string key)
    {
        for (int i = 0; i < timerDataDic.Count; i++)
        {
            if (string.Equals(timerDataDic[i].key, key))
            {
                return timerDataDic[i].time - MUtils.GetUtcDateTimeJAVALong() + timerDataDic[i].beginTime;
            }
        }
        return 0;
    }
    //定时器数据
    class TimerData : IComparable
    {
        public TimerDelegate timerDelegate;
        public long time;
        public long beginTime;
        public String key;
        public bool everLasting;

        public TimerData(String key, TimerDelegate timerDelegate,
            long time, long beginTime, bool everLasting)
        {
            this.key = key;
            this.timerDelegate = timerDelegate;
            this.time = time;
            this.beginTime = beginTime;
            this.everLasting = everLasting;
        }
        //用来排序的
        public int CompareTo(object obj)
        {
            // Orders by due time, with a non-TimerData counted as smaller; equal due times compare
            // as 0, so their order after sorting is not fixed.
            TimerData timerData = obj as TimerData;

            if (timerData == null)
            {
                return 1;
            }


            if (this.beginTime + this.time > timerData.beginTime + timerData.time)
            {
                return 1;
            }
            else if (this.beginTime + this.time == timerData.beginTime + timerData.time)
            {
                return 0;
            }
            else
            {
                return -1;
            }
        }
    }
}
