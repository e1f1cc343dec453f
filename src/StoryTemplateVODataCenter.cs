/*
 * Gives id-based access to StoryTemplateVO rows, keyed by each row's ID. Init turns array into a
 * static dictionary and sets instance. Lookups rebuild the dictionary if it has been cleared,
 * existence checks do not, and runtime additions never overwrite an existing id.
 */
using UnityEngine;
using System.Collections.Generic;

public class StoryTemplateVODataCenter : StaticDataCenterBase
{
    public StoryTemplateVO[] array;
    static private Dictionary<int, StoryTemplateVO> dict;
    public static StoryTemplateVODataCenter instance;

    public override object[] CreateArray(int arrayNum)
    {
        array = new StoryTemplateVO[arrayNum];
        return array;
    }

    public override void Clear()
    {
        if (dict != null) {
            dict.Clear();
            // Setting the field to null, not only emptying it, is what makes GetTemplateVO and
            // AddTemplateVO rebuild it from array on their next call.
            dict = null;
        }
    }

    public override void Init()
    {
        instance = this;
        if (dict == null)
        {
            dict = new Dictionary<int, StoryTemplateVO>();
        } else
        {
            dict.Clear();
        }

        foreach (StoryTemplateVO dataVO in array){
            // The key is the row's ID field; repeats are logged and skipped.
            if (dict.ContainsKey(dataVO.ID) == true) {
                Debug.LogError("StoryTemplateVO 出现重复的ID " + dataVO.ID);
            } else {
                dict.Add(dataVO.ID, dataVO);
            }
        }
    }

    static public StoryTemplateVO GetTemplateVO(int id, bool must = true)
    {
        if (StoryTemplateVODataCenter.instance == null) {
            return null;
        }
        if (dict == null)
        {
            StoryTemplateVODataCenter.instance.Init();
        }

        if (dict.ContainsKey(id) == true) {
            return dict[id];
        }
        
        if (must)
        {
            Debug.LogError("Id=" + id + " isn\'t found in StoryTemplateVO");
        }

        return null;
    }

    static public bool CheckHasID(int id)
    {
        if (StoryTemplateVODataCenter.instance == null) {
            return false;
        }
        // A null index yields false here rather than a rebuild.
        if (dict == null)
        {
            return false;
        }

        if (dict.ContainsKey(id) == true) {
            return true;
        }
        
        return false;
    }

    static public void AddTemplateVO(int id, StoryTemplateVO dataVO)
    {
        if (dict == null && StoryTemplateVODataCenter.instance != null)
        {
            StoryTemplateVODataCenter.instance.Init();
        }
        if (dict == null || CheckHasID(id))
        {
            return;
        }

        dict.Add(id, dataVO);
    }
}
