/*
 * Loads activity exchange rows into array and indexes them by each row's exchangeId, not by a
 * field named id. CreateArray allocates the array the loader fills; Init then sets the static
 * instance and builds the shared dictionary. Before an instance exists, every lookup returns null
 * or false. After Clear, GetTemplateVO and AddTemplateVO rebuild the index from array on their
 * next call, but CheckHasID does not.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 活动兑换配置表
/// </summary>
public class ActivityExchangeTemplateVODataCenter : StaticDataCenterBase
{
    public ActivityExchangeTemplateVO[] array;
    public static ActivityExchangeTemplateVODataCenter instance;
    /// <summary>
    /// Keyed by exchangeId; static, so all callers share one index.
    /// </summary>
    private static Dictionary<int, ActivityExchangeTemplateVO> dict;
    public override object[] CreateArray(int arrayNum)
    {
        array = new ActivityExchangeTemplateVO[arrayNum];
        return array;
    }

    public override void Clear()
    {
        if (dict != null)
        {
            dict.Clear();
            dict = null;
        }
    }

    public override void Init()
    {
        instance = this;
        if (dict == null)
        {
            dict = new Dictionary<int, ActivityExchangeTemplateVO>();
        }
        else
        {
            dict.Clear();
        }
        // Iterates rows in load order, so when two rows share an exchangeId the earlier one is
        // kept and the later one is only logged.
        foreach (ActivityExchangeTemplateVO templateVO in array)
        {
            if (dict.ContainsKey(templateVO.exchangeId))
            {
                Debug.LogError("ActivityExchangeTemplateVO 出现重复的ID " + templateVO.exchangeId);
            }
            else
            {
                dict.Add(templateVO.exchangeId, templateVO);
            }
        }
    }

    /// <summary>
    /// 根据兑换ID获取配置
    /// </summary>
    public static ActivityExchangeTemplateVO GetTemplateVO(int id, bool must = true)
    {
        if (ActivityExchangeTemplateVODataCenter.instance == null)
        {
            return null;
        }
        // Lazily re-runs Init when Clear has dropped the index but an instance is still set.
        if (dict == null)
        {
            instance.Init();
        }
        if (dict.ContainsKey(id))
        {
            return dict[id];
        }
        else
        {
            // With must = false a missing exchange id returns null quietly.
            if (must)
            {
                Debug.LogError("Id=" + id + " isn't found in ActivityExchangeTemplateVO");
            }
            return null;
        }
    }

    public static bool CheckHasID(int id)
    {
        if (ActivityExchangeTemplateVODataCenter.instance == null)
        {
            return false;
        }
        // Reports false after Clear instead of rebuilding the index.
        if (dict == null)
        {
            return false;
        }
        if (dict.ContainsKey(id))
        {
            return true;
        }
        return false;
    }

    public static void AddTemplateVO(int id, ActivityExchangeTemplateVO dataVO)
    {
        if (dict == null && instance != null)
        {
            instance.Init();
        }
        // Adds only ids not yet indexed; existing entries keep their value.
        if (dict != null && !CheckHasID(id))
        {
            dict.Add(id, dataVO);
        }
    }
}
