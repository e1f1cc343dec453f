/*
 * Keeps the current anniversary world boss state from server messages and derives values from it:
 * fights left, countdowns to the begin or end hour, the boss HP fraction for a stage, and random
 * speech lines. Speech lines are drawn by weight from per-library pools in speakDic without
 * replacement. When a pool runs out, it is refilled from the matching list in speakBackDic.
 * InitSpeakData must run before GetPopTip can find any pool. RemoveAllData drops the boss info and
 * the callbacks for both data types.
 */
using System.Collections.Generic;
using UnityEngine;

public class HitPlannnerSpeakRandom
{
    public int speakId;
    public anniversarySpeakTemplateVO speakVO;
    public HitPlannnerSpeakRandom(int _speakId, anniversarySpeakTemplateVO _speakVO)
    {
        speakId = _speakId;
        speakVO = _speakVO;
    }
}

public class HitPlannnerDataCenter
{
    public const string HitPlannnerEndTimeKey = "HITPLANNNERENDTIME";
    public const string HitPlannnerRefreshHpKey = "HITPLANNNERREFRESHHP";

    /// <summary>
    /// Working pools keyed by speakLibrary; entries are removed as they are drawn.
    /// </summary>
    private static Dictionary<int, List<HitPlannnerSpeakRandom>> speakDic = new Dictionary<int, List<HitPlannnerSpeakRandom>>();
    /// <summary>
    /// Holds a separate wrapper object for every template, keyed the same way; these lists are only
    /// read when a working pool is refilled.
    /// </summary>
    private static Dictionary<int, List<HitPlannnerSpeakRandom>> speakBackDic = new Dictionary<int, List<HitPlannnerSpeakRandom>>();

    private static bool isInitSpeakDic;//给侦听世界boss专用的

    private static GC_Show_Year_World_Boss_Data_Msg curPlannnerInfo;

    public static GC_Show_Year_World_Boss_Data_Msg GetPlannnerInfo
    {
        get
        {
            return curPlannnerInfo;
        }
    }
    public static bool noticBuyFightCost
    {
        get
        {
            // The pref holds a yyyyMMdd stamp, so the notice shows when the stamp is missing or
            // differs from today's server date.
            string time = PlayerPrefs.GetString("hitPlannnerBuyFightNoticPrefs");
            if (time == string.Empty || time != SystemDataCenter.GetServerDateTime().ToString("yyyyMMdd"))
                return true;
            return false;
        }
    }

    public static int GetCanFightCount()
    {
        int canFightCount = 0;
        if (GetPlannnerInfo != null)
        {
            // Bought fights plus the configured battle count minus fights used, floored at 0; for
            // example, 1 + 3 − 5 = −1 becomes 0.
            canFightCount = GetPlannnerInfo.buNum + StaticDataCenter.GetConstVO().anniversaryBossBattleCount - GetPlannnerInfo.fightNum;
            if (canFightCount <= 0)
                canFightCount = 0;
        }
        return canFightCount;
    }

    public static void ReceivePlannnerBuyInfo(GC_Buy_Fight_Boss_Msg msg)
    {
        if (curPlannnerInfo != null)
        {
            // The stored info is only patched when some is held, but the notification fires either
            // way.
            curPlannnerInfo.buNum = msg.buNum;
            curPlannnerInfo.fightNum = msg.fightNum;
        }
        DynamicDataCenter.ReceiveData(EmDataType.HITPLANNNER_BUYINFO, msg);
    }

    public static void ReceivePlannnerInfo(GC_Show_Year_World_Boss_Data_Msg info)
    {
        curPlannnerInfo = info;
        DynamicDataCenter.ReceiveData(EmDataType.HITPLANNNER_INFO, info);
    }

    public static anniversaryBossTemplateVO GetPlannnerVOById(int id)
    {
        return anniversaryBossTemplateVODataCenter.GetTemplateVO(id);
    }
    public static anniversaryBossTemplateVO GetCurPlannnerVO()
    {
        anniversaryBossTemplateVO tempVO = null;
        if (curPlannnerInfo != null)
        {
            tempVO = GetPlannnerVOById(curPlannnerInfo.bossId);
        }
        return tempVO;
    }

    /// <summary>
    /// 得到BOSS倒计时毫秒数
    /// </summary>
    /// <param name="isStartTime">true：BOSS开始时间 false：BOSS结束时间</param>
    public static long GetCountDownMilliseconds(bool isStartTime)
    {
        long restMilliseconds = 0;
        if (curPlannnerInfo != null)
        {
            // The target is midnight of the server's nowTime plus the hour, so the result turns
            // negative once that hour has passed; for example, 14:30 against beginHour 12 gives
            // −9,000,000 ms.
            System.DateTime curDateTime = MUtils.GetDateTimeByJAVALong(curPlannnerInfo.nowTime);
            System.TimeSpan timeSpan;
            if (isStartTime)
            {
                System.DateTime beginDateTime = curDateTime.Date.AddHours(curPlannnerInfo.beginHour);
                timeSpan = beginDateTime - curDateTime;
            }
            else
            {
                System.DateTime endDateTime = curDateTime.Date.AddHours(curPlannnerInfo.endHour);
                timeSpan = endDateTime - curDateTime;
            }
            restMilliseconds = (long)timeSpan.TotalMilliseconds;
        }
        return restMilliseconds;
    }

    public static string GetPopTip(EmHitPlannnerPopType type)
    {
        string content = string.Empty;
        if (GetCurPlannnerVO() != null)
        {
            int speakLibrary = GetCurPlannnerVO().speakLibraryID;
            int libraryKey = 0;
            // TAKEDAMAGE uses speakLibrary1 and DODGE uses speakLibrary2; any other type leaves
            // libraryKey at 0.
            anniversarSpeakdeployTemplateVO speakSetting = anniversarSpeakdeployTemplateVODataCenter.GetTemplateVO(speakLibrary);
            switch (type)
            {
                case EmHitPlannnerPopType.TAKEDAMAGE:
                    libraryKey = speakSetting.speakLibrary1;
                    break;
                case EmHitPlannnerPopType.DODGE:
                    libraryKey = speakSetting.speakLibrary2;
                    break;
                default:
                    break;
            }
            List<HitPlannnerSpeakRandom> sprkList;
            if (speakDic.TryGetValue(libraryKey, out sprkList))
            {
                int total = 0;
                for (int i = 0; i < sprkList.Count; i++)
                {
                    total += sprkList[i].speakVO.chance;
                }
                // Weighted pick over cumulative chances: with chances 2 and 3, total is 5, randVal
                // 0–1 picks the first line and 2–4 the second. If all chances are 0, no entry
                // matches and content stays empty.
                int randVal = Random.Range(0, total);
                int tempV = 0;
                for (int i = 0; i < sprkList.Count; i++)
                {
                    anniversarySpeakTemplateVO vo = sprkList[i].speakVO;
                    tempV += vo.chance;
                    if (randVal < tempV)
                    {
                        // sprkList is the same list as speakDic[libraryKey]; the drawn line is
                        // removed so it cannot repeat before the pool empties, and the break is
                        // needed because the list has just changed.
                        speakDic[libraryKey].Remove(sprkList[i]);
                        content = StormLocalization.Get(vo.speakID);
                        if (speakDic[libraryKey].Count < 1)
                            CopyBackSpeakData(libraryKey);
                        break;
                    }
                }
            }
        }
        return content;
    }

    private static void CopyBackSpeakData(int libraryKey)
    {
        List<HitPlannnerSpeakRandom> backList;
        if (speakBackDic.TryGetValue(libraryKey, out backList))
            speakDic[libraryKey].AddRange(backList);
    }

    public static void InitSpeakData()
    {
        // Rebuilds both pools only while isInitSpeakDic is false; each template gets two wrapper
        // objects, one for each dictionary.
        if (!isInitSpeakDic)
        {
            speakDic.Clear();
            speakBackDic.Clear();
            for (int i = 0; i < anniversarySpeakTemplateVODataCenter.instance.array.Length; i++)
            {
                anniversarySpeakTemplateVO vo = anniversarySpeakTemplateVODataCenter.instance.array[i];
                HitPlannnerSpeakRandom ran = new HitPlannnerSpeakRandom(vo.ID, vo);
                HitPlannnerSpeakRandom ranBack = new HitPlannnerSpeakRandom(vo.ID, vo);
                // The first template of a library creates the lists in both dictionaries, so the
                // two always share the same keys.
                if (speakDic.ContainsKey(vo.speakLibrary))
                {
                    speakDic[vo.speakLibrary].Add(ran);
                    speakBackDic[vo.speakLibrary].Add(ranBack);
                }
                else
                {
                    List<HitPlannnerSpeakRandom> newSprkList = new List<HitPlannnerSpeakRandom>();
                    List<HitPlannnerSpeakRandom> newSprkBackList = new List<HitPlannnerSpeakRandom>();
                    newSprkList.Add(ran);
                    newSprkBackList.Add(ranBack);
                    speakDic.Add(vo.speakLibrary, newSprkList);
                    speakBackDic.Add(vo.speakLibrary, newSprkBackList);
                }
            }
        }
    }

    #region 计算BOSS血量

    /// <summary>
    /// Seconds since today's beginHour on the server clock, clamped to 0 before the start.
    /// </summary>
    private static float GetCurBossLastTime()
    {
        float times = 0;
        if (curPlannnerInfo != null)
        {
            System.DateTime curDateTime = SystemDataCenter.GetServerDateTime();
            System.DateTime beginDateTime = curDateTime.Date.AddHours(curPlannnerInfo.beginHour);
            times = (float)(curDateTime - beginDateTime).TotalSeconds;
        }
        if(times < 0)
        {
            times = 0;
        }
        return times;
    }

    /// <summary>
    /// Stages 1–4 start at 100, 75, 50 or 25 percent, and any other stage starts at 0. The drop is
    /// the configured HP over 10000 × (elapsed / refresh time) × 100; for example, HP 100, refresh
    /// 60 and 600 s elapsed give 10, so stage 2 returns (75 − 10) / 100 = 0.65.
    /// </summary>
    public static float GetCurBossHp(int curStage)
    {
        float tempV = 0;//阶段血量
        float bloodV = 0;
        switch (curStage)
        {
            case 1:
                tempV = 100;
                break;
            case 2:
                tempV = 75;
                break;
            case 3:
                tempV = 50;
                break;
            case 4:
                tempV = 25;
                break;
        }
        float bloodPer = StaticDataCenter.GetConstVO().anniversaryBossHP / 10000f;//BOSS总血量
        float checkTimes = StaticDataCenter.GetConstVO().anniversaryBossHPTime;//刷新一次BOSS血量的时间
        float tempBloodV = bloodPer * (GetCurBossLastTime() / checkTimes) * 100;//计算所需阶段血量
        if (tempBloodV >= 25)
        {
            // The drop is capped at 24.9 before endHour and 25 from endHour on. This line reads
            // curPlannnerInfo, so boss info must already be loaded.
            tempBloodV = (SystemDataCenter.GetServerDateTime().Hour < curPlannnerInfo.endHour) ? 24.9f : 25;
        }
        bloodV = tempV - tempBloodV;
        return bloodV / 100;
    }

    #endregion

    public static void RemoveAllData()
    {
        // Clearing the flag lets the next InitSpeakData rebuild the pools.
        isInitSpeakDic = false;
        curPlannnerInfo = null;
        DynamicDataCenter.RemoveDataAndRelatedCallBack(EmDataType.HITPLANNNER_INFO);
        DynamicDataCenter.RemoveDataAndRelatedCallBack(EmDataType.HITPLANNNER_BUYINFO);
    }
}
