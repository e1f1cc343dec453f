/*
 * Indexes PvpShowTemplateVO records by showID for static lookup. CreateArray allocates the backing
 * array; once filled, Init copies it into a static dictionary and registers this object as the
 * shared instance. GetTemplateVO rebuilds the dictionary on demand after Clear, while CheckHasID
 * only reports what is already indexed. Records inserted through AddTemplateVO last only until the
 * next Init or Clear, because both empty the dictionary.
 */
using System.Collections.Generic;
using UnityEngine;
public class PvpShowTemplateVODataCenter : StaticDataCenterBase
{
    public PvpShowTemplateVO[] array = null;
    public static PvpShowTemplateVODataCenter instance = null;
    private static Dictionary<int, PvpShowTemplateVO> dict = null;
    public override object[] CreateArray(int arrayNum)
    {
        array = new PvpShowTemplateVO[arrayNum];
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
            dict = new Dictionary<int, PvpShowTemplateVO>();
        }
        else
        {
            dict.Clear();
        }
        // The first record for a showID wins, and later ones are logged and skipped. For showIDs
        // 3, 8, 3 the table ends up holding the first 3 and the 8.
        for (int i = 0; i < array.Length; i++)
        {
            if (dict.ContainsKey(array[i].showID))
            {
                Debug.LogError("PvpShowTemplateVO 出现重复的ID " + array[i].showID);
            }
            else
            {
                dict.Add(array[i].showID, array[i]);
            }
        }
    }
    public static PvpShowTemplateVO GetTemplateVO(int id, bool must = true)
    {
        if (instance == null)
        {
            // With no instance there is no array to rebuild from, so null is returned without a
            // log even when must is true.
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
                Debug.LogError("Id=" + id + " isn't found in PvpShowTemplateVO");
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
    public static void AddTemplateVO(int id, PvpShowTemplateVO dataVO)
    {
        // An existing ID keeps its record, and the new one is dropped without a log. Init must
        // have run first.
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
