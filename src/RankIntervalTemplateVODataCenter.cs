/*
 * Indexes RankIntervalTemplateVO records by intervalID for static lookup. Init reads the array
 * that CreateArray allocated, so that array has to be filled first. Init sets the shared instance
 * and fills a static dictionary. GetTemplateVO rebuilds the dictionary lazily after Clear. Entries
 * added through AddTemplateVO are wiped whenever Init or Clear runs again.
 */
using System.Collections.Generic;
using UnityEngine;
public class RankIntervalTemplateVODataCenter : StaticDataCenterBase
{
    public RankIntervalTemplateVO[] array = null;
    public static RankIntervalTemplateVODataCenter instance = null;
    private static Dictionary<int, RankIntervalTemplateVO> dict = null;
    public override object[] CreateArray(int arrayNum)
    {
        array = new RankIntervalTemplateVO[arrayNum];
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
            dict = new Dictionary<int, RankIntervalTemplateVO>();
        }
        else
        {
            dict.Clear();
        }
        for (int i = 0; i < array.Length; i++)
        {
            if (dict.ContainsKey(array[i].intervalID))
            {
                // A repeated intervalID is logged, and only the first occurrence in the array is
                // kept. With IDs 1, 2, 1, lookups for 1 return the first record.
                Debug.LogError("RankIntervalTemplateVO 出现重复的ID " + array[i].intervalID);
            }
            else
            {
                dict.Add(array[i].intervalID, array[i]);
            }
        }
    }
    public static RankIntervalTemplateVO GetTemplateVO(int id, bool must = true)
    {
        if (instance == null)
        {
            return null;
        }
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
            if (must)
            {
                Debug.LogError("Id=" + id + " isn't found in RankIntervalTemplateVO");
            }
            return null;
        }
    }
    public static bool CheckHasID(int id)
    {
        if (instance == null)
        {
            return false;
        }
        // Unlike GetTemplateVO, this check never triggers Init. After Clear it returns false for
        // every ID until something rebuilds the dictionary.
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
    public static void AddTemplateVO(int id, RankIntervalTemplateVO dataVO)
    {
        if (dict == null && instance != null)
        {
            instance.Init();
        }
        if (dict != null && CheckHasID(id) == false)
        {
            dict.Add(id, dataVO);
        }
    }
}
