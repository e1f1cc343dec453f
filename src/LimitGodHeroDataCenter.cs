/*
 * Caches the latest limited-hero recruit detail message and serves its fields to the UI. Every
 * getter reads limitGodHeroMsg directly, so RecievemsgData must have run first or the getters
 * throw on null. RemoveAllData resets only newLimitRecruitHeroId and the DynamicDataCenter entry,
 * and leaves the cached message in place.
 */
using UnityEngine;
using System.Collections.Generic;
using System;


/// <summary>
/// 限时神将
/// </summary>
public class LimitGodHeroDataCenter
{
    private static GC_Show_NewLimitRecruitDetail_Msg limitGodHeroMsg;//限时神将数据
    public static int newLimitRecruitHeroId = 0;//当前限时神将

    public static void RecievemsgData(GC_Show_NewLimitRecruitDetail_Msg msg)
    {
        limitGodHeroMsg = msg;
        DynamicDataCenter.ReceiveData(EmDataType.OperationActivity_NEWLIMITRECRUIT);
    }

    /// <summary>
    /// 获取，剩余时间
    /// </summary>
    /// <returns></returns>
    public static long GetCountDownTime()
    {

        // Remaining time is endTime minus the current server time, in whatever unit both share. It
        // goes negative once the end has passed.
        return limitGodHeroMsg.endTime- SystemDataCenter.GetServerTime();
    }

    /// <summary>
    /// 获取，活动描述
    /// </summary>
    /// <returns></returns>
    public static string GetActivityDes()
    {
        return limitGodHeroMsg.dec;
    }

    /// <summary>
    /// 获取，幸运礼包奖励物品
    /// </summary>
    /// <returns></returns>
    public static RewardData GetLuckGiftReward()
    {
        return limitGodHeroMsg.luckGiftReward;
    }

    /// <summary>
    /// 获取，限时神将列表
    /// </summary>
    /// <returns></returns>
    public static List<NewLimitRecruitHeroBean> GetNewLimitHeroList()
    {
        return limitGodHeroMsg.nsewLimitRecruitHeroList;
    }

    /// <summary>
    /// 通过，列表下标获取相应限时神将的数据
    /// </summary>
    /// <param name="tempIndex">限时神将列表下标</param>
    /// <returns></returns>
    public static NewLimitRecruitHeroBean GetRecruitHeroBeanByIndex(int tempIndex)
    {
        // An out-of-range index returns null instead of throwing.
        if(tempIndex<0 || tempIndex>=GetNewLimitHeroList().Count)
        {
            return null;
        }
        return limitGodHeroMsg.nsewLimitRecruitHeroList[tempIndex];    
    }
    /// <summary>
    /// 通过，将领配置表的heroId获取列表下标
    /// </summary>
    /// <param name="tempHeroId"></param>
    /// <returns></returns>
    public static int GetHeroBeanIndexByHeroId(int tempHeroId)
    {
        // Returns 0 both for the first hero and for an id that is not found, so callers cannot
        // tell the two apart.
        int tempIndex = 0;
        for (int i = 0; i < limitGodHeroMsg.nsewLimitRecruitHeroList.Count; ++i )
        {
            if (limitGodHeroMsg.nsewLimitRecruitHeroList[i].heroId ==tempHeroId)
            {
                tempIndex = i;
                break;
            }
        }
        return tempIndex;
    }
    public static void RemoveAllData()
    {
        newLimitRecruitHeroId = 0;
        DynamicDataCenter.RemoveDataAndRelatedCallBack(EmDataType.OperationActivity_NEWLIMITRECRUIT);
    }
}
