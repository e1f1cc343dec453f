/*
 * Keeps the client's ladder-match state in static fields that server messages fill and UI code
 * reads. InitData builds the reward entries from the reward template table. UpdateRewardState then
 * recomputes each entry's getState whenever match info, shown rewards or claimed rewards arrive.
 * Each Receive method stores or patches its message, then notifies DynamicDataCenter under an
 * EmDataType key so listeners refresh. GetDanVO maps a score to a dan template row; it is used
 * both to detect a dan-up and to set myDanVO. RemoveAllDatas empties the reward list, so InitData
 * must run again before rewards can be read.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class LadderDataCenter : MonoBehaviour
{
    #region 属性
    /// <summary>
    /// Set only by ReceiveLadderMatchInfo: true when the new score maps to a different dan row and
    /// is higher than the previous score. It keeps that value until the next push or until
    /// RemoveAllDatas.
    /// </summary>
    public static bool isDanUp = false;


    public static bool isOpenNewSeason = false; // 开启新赛季

    public static int refreshCdTime_Const = 5000;//刷新CD时间（毫秒）
    public static long refreshCdTime = 0;//刷新CD时间（单位：秒）
    public static long lastRefreshTime = 0;//上次刷新时间(用于cd判断)


    //ladderMatchInfo.integral 得到当前积分
    private static GC_Show_Ladder_Match_Info_Msg ladderMatchInfo;

    //得到当前段位
    private static LadderDanTemplateVO myDanVO;

    /// <summary>
    /// Score from the previous info push, kept so the next push can tell a rise from a drop; it is
    /// 0 until the first push.
    /// </summary>
    private static int curIntegral = 0;

    //排行榜数据
    private static GC_Show_Ladder_Match_Rank_Msg lmRankData;

    //上周排行数据
    private static GC_LastWeek_Rank_Data_Msg lastWeekRankInfo;


    //天梯奖励数据
    static List<LadderMatchRewardData> lmRewardList = new List<LadderMatchRewardData>();

    //得到当前排行榜是否有膜拜
    private static List<long> RankIsWorshipData;
    #endregion


    /// <summary>
    /// Keeps only template rows with rewardType 4 or lower. Types 1 and 2 start at getState 0
    /// (still working on it). Higher kept types start at -1, the claimed state, which
    /// UpdateRewardState skips.
    /// </summary>
    public static void InitData()
    {
        // Cleared first so a repeated call rebuilds the list instead of adding duplicate entries.
        lmRewardList.Clear();
        foreach (RankRewardTemplateVO vo in RankRewardTemplateVODataCenter.instance.array)
        {
            if (vo.rewardType <= 4)
            {
                LadderMatchRewardData temp = new LadderMatchRewardData();
                temp.localData = vo;
                if (vo.rewardType <= 2)
                {
                    temp.getState = 0;
                }
                else
                {
                    temp.getState = -1;
                }
                lmRewardList.Add(temp);
            }
        }
    }


    /// <summary>
    /// 接收，刷新天梯等级信息(服务器主动推送积分改变)
    /// </summary>
    /// <param name="msg"></param>
    public static void ReceiveLadderMatchInfo(GC_Show_Ladder_Match_Info_Msg msg)
    {
        ladderMatchInfo = msg;

        // On the first push myDanVO is still null, so this check is skipped and isDanUp keeps its
        // previous value.
        if (myDanVO != null)
        {//主要用来计算当前是否是升段
            // Example: curIntegral 900 and a new integral of 1000 whose dan row differs gives
            // true. A new integral of 800 in another dan gives false, because the score did not
            // rise.
            isDanUp = myDanVO.ladderID != GetDanVO(ladderMatchInfo.integral).ladderID && curIntegral < ladderMatchInfo.integral;
        }

        isOpenNewSeason = (msg.state == 1);


        // These two assignments must come after the isDanUp check, which reads the old curIntegral
        // and myDanVO.
        curIntegral = ladderMatchInfo.integral;
        myDanVO = GetDanVO(ladderMatchInfo.integral);
        // UpdateRewardState does nothing unless both ladderMatchInfo and myDanVO are set, and both
        // were just assigned.
        UpdateRewardState();
        DynamicDataCenter.ReceiveData(EmDataType.LadderMatchInfo,ladderMatchInfo);
    }

    /// <summary>
    /// 接收，刷新天梯对手信息
    /// </summary>
    public static void RefreshLadderRivalInfo(GC_Refresh_Rival_Msg msg)
    {
        DynamicDataCenter.ReceiveData(EmDataType.LadderMatchRefreshInfo, msg);
    }

    /// <summary>
    /// 接收，刷新天梯奖励基础数据
    /// </summary>
    /// <param name="msg"></param>
    public static void ReceiveLadderMatchRewardData(GC_Ladder_Match_Show_Reward_Msg msg)
    {
        // Each id in the message marks its entry as claimed. Ids with no matching entry are
        // ignored.
        foreach (int id in msg.rewardInfos)
        {
            LadderMatchRewardData data = GetLadderMatchRewardDataByID(id);
            if (data != null)
            {
                data.getState = -1;//已领取状态
            }
        }
        // The recompute skips the entries just set to -1, so they stay claimed.
        UpdateRewardState();
        DynamicDataCenter.ReceiveData(EmDataType.LadderMatchShowAward, msg);
    }


    /// <summary>
    /// 接收，服务端返回的领取奖励
    /// </summary>
    /// <param name="msg"></param>
    public static void ReceiveLadderMatchGetReward(GC_Ladder_Match_Get_Reward_Msg msg)
    {
        //播放奖励
        if (0 < msg.id.Count)
        {
            // The shared reward popup is cleared so it shows only this batch.
            CommonRewardPanel.Clear();
            foreach (int id in msg.id)
            {
                LadderMatchRewardData data = GetLadderMatchRewardDataByID(id);
                if (data != null)
                {
                    data.getState = -1;//已领取状态
                    // Each of the three reward slots is added only when its type is positive, so
                    // empty slots never reach the popup.
                    if (0 < data.localData.rewardType1)
                    {
                        CommonRewardPanel.AddItem(data.localData.rewardType1, data.localData.rewardID1, data.localData.rewardNum1);
                    }
                    if (0 < data.localData.rewardType2)
                    {
                        CommonRewardPanel.AddItem(data.localData.rewardType2, data.localData.rewardID2, data.localData.rewardNum2);
                    }
                    if (0 < data.localData.rewardType3)
                    {
                        CommonRewardPanel.AddItem(data.localData.rewardType3, data.localData.rewardID3, data.localData.rewardNum3);
                    }
                }
            }
            // The popup is shown once, after every claimed entry has added its items.
            CommonRewardPanel.ShowList();
        }
        // Recomputing first means the red-point count, taken over all types via the default type
        // 0, no longer includes the entries just claimed.
        UpdateRewardState();
        RedPointManager.GetInstance().LadderMatchGetReward(GetCurCanGetReward().Count);
        DynamicDataCenter.ReceiveData(EmDataType.LadderMatchShowAward, msg);
    }

    /// <summary>
    /// 接收，排行数据
    /// </summary>
    public static void ReceiveLadderMatchRankData(GC_Show_Ladder_Match_Rank_Msg msg)
    {
        lmRankData = msg;
        // The worship list is replaced by the server's list, dropping kneels recorded locally.
        RankIsWorshipData = msg.isWorship;
        DynamicDataCenter.ReceiveData(EmDataType.LadderMatchRank);
    }

    /// <summary>
    /// 通过上周排行数据得到本地排行
    /// </summary>
    public static int GetLadderFromRoleKey(long roleKey)
    {
        // Returns the 1-based position of roleKey in last week's uid list. Example: list [A, B, C]
        // with roleKey B gives 2. Returns 0 when there is no data or no match.
        int id = 0;
        if (lastWeekRankInfo == null)
        {
            return id;
        }
        for (int i = 0; i < lastWeekRankInfo.uid.Count; i++)
        {
            if (lastWeekRankInfo.uid[i] == roleKey)
            {
                id = i + 1;
                break;
            }
        }
        return id;
    }


    /// <summary>
    /// 接收，排行榜跪拜信息
    /// </summary>
    /// <param name="msg"></param>
    public static void RecieveLadderMatchKnelData(GC_Kneel_Msg msg)
    {
        // Created on demand so a kneel that arrives before any rank data is still recorded for
        // RankIsDianZan.
        if (RankIsWorshipData == null)
        {
            RankIsWorshipData = new List<long>();
        }
        // Duplicates are not checked; RankIsDianZan only needs one match.
        RankIsWorshipData.Add(msg.uid);
        if (lmRankData != null)
        {
            // Updates the kneel count of the first cached rank entry with this rolekey, so the
            // list shows the new count without a refetch.
            for (int i = 0; i < lmRankData.ladderMatchRankList.Count; i++)
            {
                if (msg.uid == lmRankData.ladderMatchRankList[i].rolekey)
                {
                    lmRankData.ladderMatchRankList[i].kneelNum = msg.keenlNum;
                    break;
                }
            }
        }

        DynamicDataCenter.ReceiveData(EmDataType.LadderMatchRank);
    }

    /// <summary>
    /// 接收，上周排行数据
    /// </summary>
    /// <param name="msg"></param>
    public static void ReceiveLastWeekRankInfo(GC_LastWeek_Rank_Data_Msg msg)
    {
        lastWeekRankInfo = msg;
        DynamicDataCenter.ReceiveData(EmDataType.LadderMatchLastWeekInfo);
    }
    /// <summary>
    /// 更新奖励状态
    /// </summary>
    private static void UpdateRewardState()
    {
        // Before the first info push there is no score or dan to test, so every state stays as
        // InitData set it.
        if (ladderMatchInfo == null)
        {
            return;
        }
        if (myDanVO == null)
        {
            return;
        }
        for (int i = 0, length = lmRewardList.Count; i < length; i++)
        {
            LadderMatchRewardData data = lmRewardList[i];
            // Claimed entries never go back. Any other entry can switch between 1 and 0 on each
            // recompute as its condition starts or stops holding.
            if (data.getState == -1)
            {//已领取过
                continue;
            }
            switch (data.localData.rewardType)
            {
                case 1://连胜
                    if (ladderMatchInfo.medalDay >= data.localData.rewardConditions)
                    {
                        data.getState = 1;//可领取
                    }
                    else
                    {
                        data.getState = 0;//还在争取
                    }
                    break;
                case 2://段位升级
                case 3://达到某一段位
                    // Claimable when the current dan's ladderID is at or below the condition.
                    // Example: ladderID 3 with condition 5 gives 1; ladderID 6 gives 0.
                    if (myDanVO.ladderID <= data.localData.rewardConditions)
                    {
                        data.getState = 1;//可领取
                    }
                    else
                    {
                        data.getState = 0;//还在争取
                    }
                    break;
                case 4: //达到排名
                {
                    // Needs an exact rank match. Rank 5 against condition 5 gives 1; rank 4 gives
                    // 0. Reward types not listed in the switch keep their state.
                    if (ladderMatchInfo.ranking == data.localData.rewardConditions)
                    {
                        data.getState = 1;//可领取
                    }
                    else
                    {
                        data.getState = 0;//还在争取
                    }
                    break;
                }
            }
        }
    }

    /// <summary>
    /// 获取，天梯排行信息
    /// </summary>
    /// <returns></returns>
    public static GC_Show_Ladder_Match_Info_Msg GetLadderMatchInfo()
    {
        return ladderMatchInfo;
    }

    /// <summary>
    /// 获取，我当前段位表
    /// </summary>
    /// <returns></returns>
    public static LadderDanTemplateVO GetMyDanVO()
    {
        return myDanVO;
    }

    /// <summary>
    /// 获取每个段位对应的数据
    /// </summary>
    /// <param name="tempIntegral"></param>
    /// <returns></returns>
    public static LadderDanTemplateVO GetDanVO(int tempIntegral)
    {
        // Returns the first row in table order whose ladderIntegral the score reaches. Example:
        // thresholds 2000, 1000, 0 and score 1500 give the 1000 row. When no row matches, it falls
        // back to the last row. The table must not be empty.
        LadderDanTemplateVO vo = null;

        int length = LadderDanTemplateVODataCenter.instance.array.Length;
        for (int i = 0; i < length; ++i)
        {
            LadderDanTemplateVO temp = LadderDanTemplateVODataCenter.instance.array[i];
            if (tempIntegral >= temp.ladderIntegral)
            {
                vo = temp;
                break;
            }
        }
        return vo == null ? LadderDanTemplateVODataCenter.instance.array[length - 1] : vo;
    }

    /// <summary>
    /// 获取，我的下一个段位数据
    /// </summary>
    /// <returns></returns>
    public static LadderDanTemplateVO GetMyNextDanVO()
    {
        // Keeps the last row in table order whose threshold is above the current dan's threshold.
        // Example: thresholds 2000, 1000, 0 with the current dan at 0 give 1000. When no row is
        // higher, it returns row 0. Needs myDanVO to be set.
        LadderDanTemplateVO vo = null;
        for (int i = 0; i < LadderDanTemplateVODataCenter.instance.array.Length; ++i)
        {
            LadderDanTemplateVO temp = LadderDanTemplateVODataCenter.instance.array[i];
            if (temp.ladderIntegral > myDanVO.ladderIntegral)
            {
                vo = temp;
            }
        }
        return vo == null ? LadderDanTemplateVODataCenter.instance.array[0] : vo;
    }

    /// <summary>
    /// 获取，每日奖励状态信息
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public static LadderMatchRewardData GetLadderMatchRewardDataByID(int id)
    {
        // Linear search by ladderRewardID. Returns null for an unknown id, and callers skip null.
        for (int i = 0, length = lmRewardList.Count; i < length; i++)
        {
            if (id == lmRewardList[i].localData.ladderRewardID)
            {
                return lmRewardList[i];
            }
        }
        return null;
    }


    /// <summary>
    /// 排行榜是否已经被点赞过
    /// </summary>
    /// <returns></returns>
    public static bool RankIsDianZan(long uid)
    {
        // Returns false when no rank or kneel data has arrived yet.
        if (RankIsWorshipData == null)
        {
            return false;
        }
        foreach (long id in RankIsWorshipData)
        {
            if (uid == id)
            {
                return true;
            }
        }

        return false;
    }


    /// <summary>
    /// 获取，所需分段的奖励数据
    /// </summary>
    /// <param name="type"></param>
    /// <returns></returns>
    public static List<LadderMatchRewardData> GetLadderMatchRewardListByType(int type)
    {
        // Keeps the matching entries in list order. Each entry's lastCondition becomes the
        // previous match's rewardConditions, and 0 for the first. Example: conditions 3, 7, 10
        // give lastCondition 0, 3, 7. The shared entries themselves are changed.
        List<LadderMatchRewardData> tempList = new List<LadderMatchRewardData>();
        int tempCondition = 0;
        foreach (LadderMatchRewardData tempData in lmRewardList)
        {
            if (type == tempData.localData.rewardType)
            {
                tempData.lastCondition = tempCondition;
                tempList.Add(tempData);
                tempCondition = tempData.localData.rewardConditions;
            }
        }
        return tempList;
    }

    /// <summary>
    /// 获取，当前排行数据
    /// </summary>
    public static GC_Show_Ladder_Match_Rank_Msg GetRankData()
    {
        return lmRankData;
    }

    /// <summary>
    /// 获取，可以领取的奖励id列表
    /// </summary>
    /// <returns></returns>
    public static List<int> GetCurCanGetReward(int type = 0)
    {
        List<int> tempList = new List<int>();
        foreach (LadderMatchRewardData data in lmRewardList)
        {
            // A type of 0 selects every entry. Only entries with getState 1 (claimable) are
            // returned.
            if (type == data.localData.rewardType || type == 0)
            {
                if (data.getState == 1)
                {
                    tempList.Add(data.localData.ladderRewardID);
                }
            }
        }
        return tempList;
    }


    public static bool IsCheckLadderMatchOpen()
    {
        var isOpen = true;
        var time = SystemDataCenter.GetServerDateTime();
        // Closed only on Monday from hour 0 through 11 of server time; open at every other time.
        if (time.DayOfWeek == DayOfWeek.Monday)//周一上午12点	
        {
            if (time.Hour >= 0 && time.Hour < 12)
            {
                isOpen = false;
            }
        }
        return isOpen;
    }

    public static void RemoveAllDatas()
    {
        // isOpenNewSeason and refreshCdTime_Const are not reset here.
        refreshCdTime = 0;
        lastRefreshTime = 0;
        curIntegral = 0;
        isDanUp = false;
        myDanVO = null;
        ladderMatchInfo = null;

        lmRewardList.Clear();

        lmRankData = null;
        lastWeekRankInfo = null;

        RankIsWorshipData = null;

        // Only the LadderMatchInfo key is removed from DynamicDataCenter here; the other ladder
        // keys keep their data and callbacks.
        DynamicDataCenter.RemoveDataAndRelatedCallBack(EmDataType.LadderMatchInfo);
    }
}
