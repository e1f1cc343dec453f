/*
 * Indexes SkillEffectTemplateVO rows by effectId in a static dictionary so callers can fetch one
 * row per effect id. The instance's Init builds the index from array, and the static methods rely
 * on instance being set. Clear empties and releases the index, after which GetTemplateVO or
 * AddTemplateVO build it again.
 */
using UnityEngine;
using System.Collections.Generic;

public class SkillEffectTemplateVODataCenter : StaticDataCenterBase
{
    public SkillEffectTemplateVO[] array;
    /// <summary>
    /// Static, so a second instance running Init replaces both the index and instance for every
    /// caller.
    /// </summary>
    static private Dictionary<int, SkillEffectTemplateVO> dict;
    public static SkillEffectTemplateVODataCenter instance;

    public override object[] CreateArray(int arrayNum)
    {
        array = new SkillEffectTemplateVO[arrayNum];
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
            dict = new Dictionary<int, SkillEffectTemplateVO>();
        } else
        {
            // Rerunning Init clears the old entries, so the index reflects only the current array.
            dict.Clear();
        }

        foreach (SkillEffectTemplateVO dataVO in array){
            if (dict.ContainsKey(dataVO.effectId) == true) {
                Debug.LogError("SkillEffectTemplateVO 出现重复的ID " + dataVO.effectId);
            } else {
                dict.Add(dataVO.effectId, dataVO);
            }
        }
    }

    static public SkillEffectTemplateVO GetTemplateVO(int id, bool must = true)
    {
        if (SkillEffectTemplateVODataCenter.instance == null) {
            return null;
        }
        if (dict == null)
        {
            SkillEffectTemplateVODataCenter.instance.Init();
        }

        if (dict.ContainsKey(id) == true) {
            return dict[id];
        }
        
        if (must)
        {
            Debug.LogError("Id=" + id + " isn\'t found in SkillEffectTemplateVO");
        }

        return null;
    }

    static public bool CheckHasID(int id)
    {
        if (SkillEffectTemplateVODataCenter.instance == null) {
            return false;
        }
        // Returns false without building the index, unlike GetTemplateVO. The answer therefore
        // depends on whether a lookup or Init has happened since Clear.
        if (dict == null)
        {
            return false;
        }

        if (dict.ContainsKey(id) == true) {
            return true;
        }
        
        return false;
    }

    static public void AddTemplateVO(int id, SkillEffectTemplateVO dataVO)
    {
        if (dict == null && SkillEffectTemplateVODataCenter.instance != null)
        {
            SkillEffectTemplateVODataCenter.instance.Init();
        }
        if (dict == null || CheckHasID(id))
        {
            return;
        }

        dict.Add(id, dataVO);
    }
}
