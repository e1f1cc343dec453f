/*
 * Indexes RandomTemplateVO records by ID. The array from CreateArray is filled, then Init turns it
 * into a static dictionary and sets the shared instance. GetTemplateVO and AddTemplateVO rebuild
 * that dictionary through the instance if Clear has dropped it. CheckHasID never rebuilds. Extra
 * records from AddTemplateVO are lost on the next Init or Clear.
 */
using System.Collections.Generic;
using UnityEngine;
public class RandomTemplateVODataCenter : StaticDataCenterBase
{
    public RandomTemplateVO[] array = null;
    public static RandomTemplateVODataCenter instance = null;
    private static Dictionary<int, RandomTemplateVO> dict = null;
    public override object[] CreateArray(int arrayNum)
    {
        array = new RandomTemplateVO[arrayNum];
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
        // Setting instance here gives the static accessors an object whose array they can rebuild
        // from. Calling Init on another object replaces both instance and the dictionary contents.
        instance = this;
        if (dict == null)
        {
            dict = new Dictionary<int, RandomTemplateVO>();
        }
        else
        {
            dict.Clear();
        }
        for (int i = 0; i < array.Length; i++)
        {
            if (dict.ContainsKey(array[i].ID))
            {
                Debug.LogError("RandomTemplateVO 出现重复的ID " + array[i].ID);
            }
            else
            {
                dict.Add(array[i].ID, array[i]);
            }
        }
    }
    public static RandomTemplateVO GetTemplateVO(int id, bool must = true)
    {
        if (instance == null)
        {
            return null;
        }
        if (dict == null)
        {
            // Clear nulls only the dictionary, not array, so the first lookup after it rebuilds
            // from the same filled array.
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
                Debug.LogError("Id=" + id + " isn't found in RandomTemplateVO");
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
    public static void AddTemplateVO(int id, RandomTemplateVO dataVO)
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
