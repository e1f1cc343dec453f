/*
 * Keeps SkillTargetTemplateVO rows reachable by targetId. CreateArray hands out the typed array to
 * be filled, and Init indexes it into a static dictionary and registers this object as instance.
 * The static methods look rows up, test ids and add rows against that one shared dictionary.
 */
using UnityEngine;
using System.Collections.Generic;

public class SkillTargetTemplateVODataCenter : StaticDataCenterBase
{
    public SkillTargetTemplateVO[] array;
    static private Dictionary<int, SkillTargetTemplateVO> dict;
    public static SkillTargetTemplateVODataCenter instance;

    public override object[] CreateArray(int arrayNum)
    {
        array = new SkillTargetTemplateVO[arrayNum];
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
            dict = new Dictionary<int, SkillTargetTemplateVO>();
        } else
        {
            dict.Clear();
        }

        // Duplicates are reported rather than thrown. With targetId values 2, 2, 3, the second 2
        // is logged and the index holds two rows.
        foreach (SkillTargetTemplateVO dataVO in array){
            if (dict.ContainsKey(dataVO.targetId) == true) {
                Debug.LogError("SkillTargetTemplateVO 出现重复的ID " + dataVO.targetId);
            } else {
                dict.Add(dataVO.targetId, dataVO);
            }
        }
    }

    static public SkillTargetTemplateVO GetTemplateVO(int id, bool must = true)
    {
        if (SkillTargetTemplateVODataCenter.instance == null) {
            return null;
        }
        if (dict == null)
        {
            // This is a lazy rebuild after Clear: Init is rerun on the stored instance, reading
            // the same array as before.
            SkillTargetTemplateVODataCenter.instance.Init();
        }

        if (dict.ContainsKey(id) == true) {
            return dict[id];
        }
        
        if (must)
        {
            Debug.LogError("Id=" + id + " isn\'t found in SkillTargetTemplateVO");
        }

        return null;
    }

    static public bool CheckHasID(int id)
    {
        if (SkillTargetTemplateVODataCenter.instance == null) {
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

    static public void AddTemplateVO(int id, SkillTargetTemplateVO dataVO)
    {
        if (dict == null && SkillTargetTemplateVODataCenter.instance != null)
        {
            SkillTargetTemplateVODataCenter.instance.Init();
        }
        // This is checked after the optional Init, so a cleared index is rebuilt before the
        // duplicate test. Without an instance, the add is skipped.
        if (dict == null || CheckHasID(id))
        {
            return;
        }

        dict.Add(id, dataVO);
    }
}
