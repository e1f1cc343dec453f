/*
 * Serves SkillControlTemplateVO rows keyed by skillId. Init fills a static dictionary from the
 * array and records the static instance. GetTemplateVO reads the dictionary and rebuilds it after
 * Clear, CheckHasID only tests it, and AddTemplateVO inserts rows that are not already present.
 */
using UnityEngine;
using System.Collections.Generic;

public class SkillControlTemplateVODataCenter : StaticDataCenterBase
{
    public SkillControlTemplateVO[] array;
    static private Dictionary<int, SkillControlTemplateVO> dict;
    public static SkillControlTemplateVODataCenter instance;

    public override object[] CreateArray(int arrayNum)
    {
        array = new SkillControlTemplateVO[arrayNum];
        // Returned as object[] to the caller, but it is the same typed array that Init later
        // walks.
        return array;
    }

    public override void Clear()
    {
        if (dict != null) {
            dict.Clear();
            dict = null;
        }
    }

    public override void Init()
    {
        instance = this;
        if (dict == null)
        {
            dict = new Dictionary<int, SkillControlTemplateVO>();
        } else
        {
            dict.Clear();
        }

        foreach (SkillControlTemplateVO dataVO in array){
            if (dict.ContainsKey(dataVO.skillId) == true) {
                Debug.LogError("SkillControlTemplateVO 出现重复的ID " + dataVO.skillId);
            } else {
                dict.Add(dataVO.skillId, dataVO);
            }
        }
    }

    static public SkillControlTemplateVO GetTemplateVO(int id, bool must = true)
    {
        // Without an instance there is no array to build from, so lookups return null before
        // touching the dictionary.
        if (SkillControlTemplateVODataCenter.instance == null) {
            return null;
        }
        if (dict == null)
        {
            SkillControlTemplateVODataCenter.instance.Init();
        }

        if (dict.ContainsKey(id) == true) {
            return dict[id];
        }
        
        if (must)
        {
            // The error is logged only when must is true. For example, GetTemplateVO(5, false) for
            // a missing 5 returns null with no log.
            Debug.LogError("Id=" + id + " isn\'t found in SkillControlTemplateVO");
        }

        return null;
    }

    static public bool CheckHasID(int id)
    {
        if (SkillControlTemplateVODataCenter.instance == null) {
            return false;
        }
        if (dict == null)
        {
            return false;
        }

        if (dict.ContainsKey(id) == true) {
            return true;
        }
        
        return false;
    }

    static public void AddTemplateVO(int id, SkillControlTemplateVO dataVO)
    {
        if (dict == null && SkillControlTemplateVODataCenter.instance != null)
        {
            SkillControlTemplateVODataCenter.instance.Init();
        }
        // A second AddTemplateVO with the same id returns here, leaving the first row in place.
        if (dict == null || CheckHasID(id))
        {
            return;
        }

        dict.Add(id, dataVO);
    }
}
