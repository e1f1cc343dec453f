/*
 * Bundles the detail messages of one operation activity and derives reward data from
 * activityItemDetail's item beans. GetBeanInRange reads each bean's progress as a "low#high"
 * range. MyRewardData reads progress as "value:current" pairs into a cached MyReward that every
 * get reuses and overwrites. CompareTo returns 0 for any pair, so sorting these gives no defined
 * order.
 */
using System.Collections.Generic;
public class OperationActiviyData : System.IComparable
{
    public ActivityList activityListData;
    public GC_Show_ActivityDetail_Msg activityItemDetail;
    public GC_Show_ExchangeDetail_Msg activityExchangeDetail;

    public GC_Show_GodGamblingDetail_Msg activityJumpDetail;  //跳跳乐

    public GC_Show_Daily_Deal_Detail_Msg activityDailyRecharge;   //每日充值抢优惠（魔神抢宝）

    public int CompareTo(object other)
    {
        return 0;
    }

    /// <summary>
    /// 根据传进来的值获取相应的数据
    /// </summary>
    /// <param name="iParam">这里是冲榜消费点数</param>
    /// <returns></returns>
    public ActivityItemBean GetBeanInRange(int iParam)
    {
        if (activityItemDetail == null)
        {
            return null;
        }
        if (activityItemDetail.activityItemBeanList == null)
        {
            return null;
        }
        for (int i = 0; i < activityItemDetail.activityItemBeanList.Count; i++)
        {
            // Example: progress "100#199" with iParam 150 returns that bean. Both bounds are
            // inclusive and the first match wins. Entries without exactly one '#' are skipped, and
            // a non-numeric part makes int.Parse throw.
            string[] tempArray = activityItemDetail.activityItemBeanList[i].progress.Split('#');
            if (tempArray == null || tempArray.Length != 2)
            {
                continue;
            }
            else if (iParam >= int.Parse(tempArray[0]) && iParam <= int.Parse(tempArray[1]))
            {
                return activityItemDetail.activityItemBeanList[i];
            }
        }
        return null;
    }

    /// <summary>
    /// Cached between gets, so the same MyReward instance is returned each time.
    /// </summary>
    private MyReward selfRewardData;
    public MyReward MyRewardData
    {
        get
        {
            if (activityItemDetail == null)
            {
                return null;
            }
            if (activityItemDetail.activityItemBeanList == null)
            {
                return null;
            }
            if (selfRewardData == null)
            {
                selfRewardData = new MyReward();
                selfRewardData.selfRewardData = new List<ActivityItemBean>();
                selfRewardData.selfRewardValue = new List<int>();
                selfRewardData.selfRewardState = new List<int>();
            }
            // i counts only beans with valid progress, so the three lists stay index-aligned.
            // Slots beyond a shorter new count keep values from an earlier get: with 5 old entries
            // and 3 valid now, indices 3 and 4 are stale.
            int i = 0;
            for (int j = 0; j < activityItemDetail.activityItemBeanList.Count; j++)
            {
                string[] tempArray = activityItemDetail.activityItemBeanList[j].progress.Split(':');
                if (tempArray == null || tempArray.Length != 2)
                {
                    continue;
                }
                if (i < selfRewardData.selfRewardData.Count)
                {
                    selfRewardData.selfRewardData[i] = activityItemDetail.activityItemBeanList[j];
                }
                else
                {
                    selfRewardData.selfRewardData.Add(activityItemDetail.activityItemBeanList[j]);
                }
                if (i < selfRewardData.selfRewardValue.Count)
                {
                    selfRewardData.selfRewardValue[i] = int.Parse(tempArray[0]);
                }
                else
                {
                    selfRewardData.selfRewardValue.Add(int.Parse(tempArray[0]));
                }
                if (i < selfRewardData.selfRewardState.Count)
                {
                    selfRewardData.selfRewardState[i] = activityItemDetail.activityItemBeanList[j].rewardState;
                }
                else
                {
                    selfRewardData.selfRewardState.Add(activityItemDetail.activityItemBeanList[j].rewardState);
                }
                // Overwritten for each valid bean, so it ends as the last valid bean's second
                // part.
                selfRewardData.current = int.Parse(tempArray[1]);
                // max only ever grows and is never reset between gets, so a lowered maximum is not
                // reflected.
                if (selfRewardData.max < int.Parse(tempArray[0]))
                    selfRewardData.max = int.Parse(tempArray[0]);
                ++i;
            }
            return selfRewardData;
        }
    }

    /// <summary>
    /// Holds three parallel lists, matched by index, plus the current progress value and the
    /// highest threshold seen.
    /// </summary>
    public class MyReward
    {
        public List<ActivityItemBean> selfRewardData;
        public List<int> selfRewardValue;
        public List<int> selfRewardState;
        public int current;
        public int max;
    }
}
