/*
 * Stores SkillTriggerTemplateVO rows by triggerId. Init turns the loaded array into a static
 * dictionary, and the object running Init becomes instance. Static callers then look up rows,
 * check ids or insert extra rows, all returning early while instance is null.
 */
using UnityEngine;
using System.Collections.Generic;

public class SkillTriggerTemplateVODataCenter : StaticDataCenterBase
{
    /// <summary>
    /// Filled through the array returned by CreateArray. Init reads it in order, so earlier rows
    /// win on a repeated triggerId.
    /// </summary>
    public SkillTriggerTemplateVO[] array;
    static private Dictionary<int, SkillTriggerTemplateVO> dict;
    public static SkillTriggerTemplateVODataCenter instance;

    public override object[] CreateArray(int arrayNum)
    {
        array = new SkillTriggerTemplateVO[arrayNum];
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
            // A fresh dictionary is created only when none exists. Otherwise the existing one is
            // emptied and refilled.
            dict = new Dictionary<int, SkillTriggerTemplateVO>();
        } else
        {
            dict.Clear();
        }

        foreach (SkillTriggerTemplateVO dataVO in array){
            if (dict.ContainsKey(dataVO.triggerId) == true) {
                Debug.LogError("SkillTriggerTemplateVO 出现重复的ID " + dataVO.triggerId);
            } else {
                dict.Add(dataVO.triggerId, dataVO);
            }
        }
    }

    static public SkillTriggerTemplateVO GetTemplateVO(int id, bool must = true)
    {
        if (SkillTriggerTemplateVODataCenter.instance == null) {
            return null;
        }
        if (dict == null)
        {
            SkillTriggerTemplateVODataCenter.instance.Init();
        }

        if (dict.ContainsKey(id) == true) {
            return dict[id];
        }
        
        // must only controls the error log; the return value is null either way.
        if (must)
        {
            Debug.LogError("Id=" + id + " isn\'t found in SkillTriggerTemplateVO");
        }

        return null;
    }

    static public bool CheckHasID(int id)
    {
        if (SkillTriggerTemplateVODataCenter.instance == null) {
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

    static public void AddTemplateVO(int id, SkillTriggerTemplateVO dataVO)
    {
        if (dict == null && SkillTriggerTemplateVODataCenter.instance != null)
        {
            SkillTriggerTemplateVODataCenter.instance.Init();
        }
        if (dict == null || CheckHasID(id))
        {
            return;
        }

        // Reached only when the index exists and lacks id, so Dictionary.Add cannot throw for a
        // duplicate key here.
        dict.Add(id, dataVO);
    }
}
