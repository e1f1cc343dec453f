/*
 * Looks up SkillBuffTemplateVO rows by buffId. The rows live in the public array, and Init turns
 * them into a static buffId-to-row dictionary and makes the current object the shared instance.
 * The static accessors read or extend that dictionary. GetTemplateVO and AddTemplateVO rebuild it
 * when it is null; CheckHasID does not.
 */
using UnityEngine;
using System.Collections.Generic;

public class SkillBuffTemplateVODataCenter : StaticDataCenterBase
{
    public SkillBuffTemplateVO[] array;
    static private Dictionary<int, SkillBuffTemplateVO> dict;
    public static SkillBuffTemplateVODataCenter instance;

    public override object[] CreateArray(int arrayNum)
    {
        array = new SkillBuffTemplateVO[arrayNum];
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
            dict = new Dictionary<int, SkillBuffTemplateVO>();
        } else
        {
            dict.Clear();
        }

        // Each row is keyed by its own buffId. A row whose buffId is already taken is logged and
        // left out.
        foreach (SkillBuffTemplateVO dataVO in array){
            if (dict.ContainsKey(dataVO.buffId) == true) {
                Debug.LogError("SkillBuffTemplateVO 出现重复的ID " + dataVO.buffId);
            } else {
                dict.Add(dataVO.buffId, dataVO);
            }
        }
    }

    static public SkillBuffTemplateVO GetTemplateVO(int id, bool must = true)
    {
        if (SkillBuffTemplateVODataCenter.instance == null) {
            return null;
        }
        if (dict == null)
        {
            SkillBuffTemplateVODataCenter.instance.Init();
        }

        if (dict.ContainsKey(id) == true) {
            return dict[id];
        }
        
        if (must)
        {
            Debug.LogError("Id=" + id + " isn\'t found in SkillBuffTemplateVO");
        }

        return null;
    }

    static public bool CheckHasID(int id)
    {
        if (SkillBuffTemplateVODataCenter.instance == null) {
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

    /// <summary>
    /// The key is the id argument, not dataVO.buffId, so a row can be stored under an id different
    /// from its own buffId.
    /// </summary>
    static public void AddTemplateVO(int id, SkillBuffTemplateVO dataVO)
    {
        if (dict == null && SkillBuffTemplateVODataCenter.instance != null)
        {
            SkillBuffTemplateVODataCenter.instance.Init();
        }
        // If no instance exists, Init cannot run and dict stays null, so the row is dropped
        // without any log.
        if (dict == null || CheckHasID(id))
        {
            return;
        }

        dict.Add(id, dataVO);
    }
}
