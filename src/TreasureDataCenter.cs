/*
 * Caches lottery data from the server: the show-list message, holding every lottery's free
 * cooldown and the luck value, and the latest single draw result. The setters store each message
 * and stamp realtimeSinceStartup per lottery id, then notify DynamicDataCenter listeners and the
 * red-point manager. The CD methods count freeCdTime down by the milliseconds elapsed since each
 * stamp, re-stamp, and ask the server for a fresh list when a cooldown runs out. RemoveAllDatas
 * resets the state and unregisters the data callbacks.
 */
using System.Collections.Generic;
using UnityEngine;
public class TreasureDataCenter
{
	/// <summary>
	/// Lottery id to the realtimeSinceStartup seconds when its freeCdTime was last synced or
	/// decremented; each listed lottery needs an entry before UpdateAllTreasureCDInfo runs.
	/// </summary>
	public static Dictionary<int, float> lastUpdateTreasureDataTimeLst = new Dictionary<int, float>();
	private static GC_Show_Lottery_Msg treasureServerData = null;
	private static GC_Lottery_Msg lotteryServerData = null;
	public static int curLuckyValue = 0;
	public static int totalLuckValue = 0;
	/// <summary>
	/// Number of lotteryLuckList entries with criticalStrike above zero, recomputed by luckNum.
	/// </summary>
	public static int totalLuckCritCount = 0;//该类值拥有的个数

	/// <summary>
	/// One-shot flag consumed by SetTreasureServerData to raise an extra slider refresh.
	/// </summary>
	public static bool isRefreshProp = false;
	public static bool isReceiveLuckyItem = false;

	public static List<int> receiveLuckyItemList = new List<int>();
	public static Dictionary<int, EItemType> remindItemDic = new Dictionary<int, EItemType>();

	public static GC_Show_Lottery_Msg GetTreasureServerData()
    {
        return treasureServerData;
    }

	public static GC_Lottery_Msg GetLotteryServerData()
	{
		return lotteryServerData;
	}
	/// <summary>
	/// 计算幸运值总值和阶数
	/// </summary>
	public static void luckNum()
	{
		totalLuckValue = 0;
		totalLuckCritCount = 0;
		
		for (int i = 0; i < lotteryServerData.lotteryLuckList.Count; i++)
		{
			totalLuckValue += lotteryServerData.lotteryLuckList[i].luck;
			if (lotteryServerData.lotteryLuckList[i].criticalStrike > 0)
			{
				totalLuckCritCount++;
			}
		}
	}

	public static void SetTreasureServerData(GC_Show_Lottery_Msg res)
    {
        treasureServerData = res;
		curLuckyValue = res.luck;

		if (treasureServerData != null)
        {
            foreach (var lotteryInfo in treasureServerData.lotteryList)
            {
                // Stamps every lottery with the receive time so that countdowns start from the
                // server's freeCdTime.
                lastUpdateTreasureDataTimeLst[lotteryInfo.id] = Time.realtimeSinceStartup; 
            }
        }

        DynamicDataCenter.ReceiveData(EmDataType.TREASURE_INFO);
		RedPointManager.GetInstance().TreasureHaveFree();

		// The slider refresh fires once and the flag is cleared, so it applies only to this
		// response.
		if (isRefreshProp)
		{
			isRefreshProp = false;
			DynamicDataCenter.ReceiveData(EmDataType.TREASURE_UPDATESLIDER);
		}
    }

	public static void UpdateTreasureServerData(GC_Lottery_Msg res)
	{

		lotteryServerData = res;
		luckNum();
		if (res != null && treasureServerData != null)
		{
			// Copies the draw's cooldown and remaining times into the matching list entry, then
			// re-stamps that id so local countdowns continue from the new values.
			for (int i = 0; i < treasureServerData.lotteryList.Count; i++)
			{
				if (treasureServerData.lotteryList[i].id == res.id)
				{
					treasureServerData.lotteryList[i].freeCdTime = res.freeCdTime;
					treasureServerData.lotteryList[i].leftTimes = res.leftTimes;
					break;
				}
			}
			
            lastUpdateTreasureDataTimeLst[res.id] = Time.realtimeSinceStartup;
			DynamicDataCenter.ReceiveData(EmDataType.TREASURE_INFO);
			RedPointManager.GetInstance().TreasureHaveFree();
		}
	}

	public static LotteryInfo GetLotteryInfo(int id)
    {
        LotteryInfo info = null;
        if (treasureServerData != null)
        {
            foreach (var lotteryInfo in treasureServerData.lotteryList)
            {
                if (lotteryInfo.id == id)
                {
                    info = lotteryInfo;
                    break;
                }
            }
        }

        return info;
    }

	public static void UpdateAllTreasureCDInfo()
    {
        float curTime = UnityEngine.Time.realtimeSinceStartup;
        if (treasureServerData != null && treasureServerData.lotteryList != null &&  lastUpdateTreasureDataTimeLst!= null)
        {
            bool isReFresh = false;
            for (int i = 0; i < treasureServerData.lotteryList.Count; i++)
            {
                if (treasureServerData.lotteryList[i].freeCdTime > 0)
                {
                    // Converts elapsed seconds to milliseconds. With freeCdTime 5000, a stamp at
                    // 10.0 s and now at 12.5 s, it subtracts 2500 and leaves 2500. An exact 0
                    // becomes -1 so the check below counts it as expired.
                    treasureServerData.lotteryList[i].freeCdTime -= (long)((curTime - lastUpdateTreasureDataTimeLst[treasureServerData.lotteryList[i].id]) * 1000);
                    if (treasureServerData.lotteryList[i].freeCdTime == 0)
                    {
                        treasureServerData.lotteryList[i].freeCdTime = -1;
                    }
                }
                // Any expired cooldown is clamped to 0 and flagged; a single server request covers
                // all expired lotteries in this pass.
                if (treasureServerData.lotteryList[i].freeCdTime < 0)
                {
                    treasureServerData.lotteryList[i].freeCdTime = 0;
                    isReFresh = true;
                }
                // Re-stamps each lottery so the next pass subtracts only the newly elapsed time.
                lastUpdateTreasureDataTimeLst[treasureServerData.lotteryList[i].id] = curTime;
            }

            if (isReFresh)
            {
                LotteryCGMessage.CG_Show_Lottery(true);
            }
        }

    }

	/// <summary>
	/// Same countdown as UpdateAllTreasureCDInfo, but for one id; it does nothing if that id has no
	/// timestamp yet.
	/// </summary>
	public static void UpdateTreasureCDInfo(int id)
	{
        float curTime = UnityEngine.Time.realtimeSinceStartup;
        if (treasureServerData != null && treasureServerData.lotteryList != null &&  lastUpdateTreasureDataTimeLst!=null && lastUpdateTreasureDataTimeLst.ContainsKey(id))
		{
			for (int i = 0; i < treasureServerData.lotteryList.Count; i++)
			{
				if (treasureServerData.lotteryList[i].id == id)
                {
					if (treasureServerData.lotteryList[i].freeCdTime > 0)
					{
						treasureServerData.lotteryList[i].freeCdTime -= (long)((curTime - lastUpdateTreasureDataTimeLst[id]) * 1000);
						if (treasureServerData.lotteryList[i].freeCdTime == 0)
                        {
							treasureServerData.lotteryList[i].freeCdTime = -1;
						}
					}
					if (treasureServerData.lotteryList[i].freeCdTime < 0)
					{
						treasureServerData.lotteryList[i].freeCdTime = 0;
						LotteryCGMessage.CG_Show_Lottery(true);
					}
                    lastUpdateTreasureDataTimeLst[id] = curTime;
					break;
				}
			}
			
			

		}
	}

    public static void RemoveAllDatas()
    {
        curLuckyValue = 0;
		totalLuckValue = 0;
		totalLuckCritCount = 0;
        treasureServerData = null;
        lotteryServerData = null;
		isReceiveLuckyItem = false;
		remindItemDic.Clear();

        DynamicDataCenter.RemoveDataAndRelatedCallBack(EmDataType.TREASURE_INFO);
		DynamicDataCenter.RemoveDataAndRelatedCallBack(EmDataType.TREASURE_UPDATESLIDER);
        lastUpdateTreasureDataTimeLst.Clear();
    }

	/// <summary>
	/// 获取当前宝库即时提示
	/// </summary>
	/// <returns>提示信息</returns>
	public static string GetCurrentTreasureTips(float luckyValue)
	{
		string tips = string.Empty;
		// Scales luck by 10000 before comparing with the table bounds. For example, 0.35 becomes
		// 3500, and the first row with luckyValuelow ≤ 3500 ≤ luckyValueup and a non-empty
		// describe supplies the localized tip. With no match, the result is an empty string.
		float curLuck = luckyValue * 10000;
		luckyValueTemplateVO[] dataArray = luckyValueTemplateVODataCenter.instance.array;
		for (int i = 0; i < dataArray.Length;i++)
		{
			// 找到，则返回提示
			if (dataArray[i].luckyValuelow <= curLuck && curLuck <= dataArray[i].luckyValueup
					&& dataArray[i].describe != string.Empty)
			{
				return StormLocalization.Get(dataArray[i].describe);
			}
		}

		return tips;
	}
}
