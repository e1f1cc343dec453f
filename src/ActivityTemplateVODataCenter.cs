/*
 * Holds activity template rows keyed by their ID field in one static dictionary. The loader calls
 * CreateArray to get the array it fills. Init then records the instance and indexes the rows,
 * logging any duplicate ID. GetTemplateVO rebuilds the index on demand after Clear. CheckHasID
 * only reads the current index. AddTemplateVO extends the index at runtime without replacing
 * existing entries.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 活动相关配置表
/// </summary>
public class ActivityTemplateVODataCenter : StaticDataCenterBase
{
    public ActivityTemplateVO[] array;
    public static ActivityTemplateVODataCenter instance;
    /// <summary>
    /// Shared static lookup from ID to row; rebuilt by Init.
    /// </summary>
    private static Dictionary<int, ActivityTemplateVO> dict;
    public override object[] CreateArray(int arrayNum)
    {
        array = new ActivityTemplateVO[arrayNum];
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
        // Set before indexing so the static accessors can reach this instance and call Init again
        // later.
        instance = this;
        if (dict == null)
        {
            dict = new Dictionary<int, ActivityTemplateVO>();
        }
        else
        {
            dict.Clear();
        }
        foreach (ActivityTemplateVO templateVO in array)
        {
            // Duplicate IDs keep the first row; the later ones are logged and dropped.
            if (dict.ContainsKey(templateVO.ID))
            {
                Debug.LogError("ActivityTemplateVO 出现重复的ID " + templateVO.ID);
            }
            else
            {
                dict.Add(templateVO.ID, templateVO);
            }
        }
    }

    /// <summary>
    /// 根据ID获取配置
    /// </summary>
    public static ActivityTemplateVO GetTemplateVO(int id, bool must = true)
    {
        if (ActivityTemplateVODataCenter.instance == null)
        {
            return null;
        }
        if (dict == null)
        {
            // The index may be null here after Clear; Init refills it from array.
            instance.Init();
        }
        if (dict.ContainsKey(id))
        {
            return dict[id];
        }
        else
        {
            // must controls only the error log; a missing ID returns null either way.
            if (must)
            {
                Debug.LogError("Id=" + id + " isn't found in ActivityTemplateVO");
            }
            return null;
        }
    }

    public static bool CheckHasID(int id)
    {
        if (ActivityTemplateVODataCenter.instance == null)
        {
            return false;
        }
        // No lazy rebuild here: between Clear and the next Init this returns false.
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

    public static void AddTemplateVO(int id, ActivityTemplateVO dataVO)
    {
        // Rebuilds the index first so a runtime row is not lost when Clear has run.
        if (dict == null && instance != null)
        {
            instance.Init();
        }
        if (dict != null && !CheckHasID(id))
        {
            dict.Add(id, dataVO);
        }
    }
}
