/*
 * Provides lookup of SkillTemplateVO rows by skillId. Init rebuilds a static skillId dictionary
 * from array and stores the object in instance. The static GetTemplateVO, CheckHasID and
 * AddTemplateVO use that dictionary. A failed lookup returns null whether or not must is set.
 */
using UnityEngine;
using System.Collections.Generic;

public class SkillTemplateVODataCenter : StaticDataCenterBase
{
    public SkillTemplateVO[] array;
    static private Dictionary<int, SkillTemplateVO> dict;
    public static SkillTemplateVODataCenter instance;

    public override object[] CreateArray(int arrayNum)
    {
        array = new SkillTemplateVO[arrayNum];
        return array;
    }

    public override void Clear()
    {
        // Clear does nothing when the index was never built or was already cleared.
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
            dict = new Dictionary<int, SkillTemplateVO>();
        } else
        {
            dict.Clear();
        }

        foreach (SkillTemplateVO dataVO in array){
            // The skillId field is the key. A second row with the same skillId is logged and
            // skipped, leaving the first.
            if (dict.ContainsKey(dataVO.skillId) == true) {
                Debug.LogError("SkillTemplateVO 出现重复的ID " + dataVO.skillId);
            } else {
                dict.Add(dataVO.skillId, dataVO);
            }
        }
    }

    static public SkillTemplateVO GetTemplateVO(int id, bool must = true)
    {
        if (SkillTemplateVODataCenter.instance == null) {
            return null;
        }
        if (dict == null)
        {
            SkillTemplateVODataCenter.instance.Init();
        }

        if (dict.ContainsKey(id) == true) {
            return dict[id];
        }
        
        if (must)
        {
            Debug.LogError("Id=" + id + " isn\'t found in SkillTemplateVO");
        }

        return null;
    }

    static public bool CheckHasID(int id)
    {
        // No instance means Init never ran, so every id is reported absent.
        if (SkillTemplateVODataCenter.instance == null) {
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

    static public void AddTemplateVO(int id, SkillTemplateVO dataVO)
    {
        if (dict == null && SkillTemplateVODataCenter.instance != null)
        {
            SkillTemplateVODataCenter.instance.Init();
        }
        if (dict == null || CheckHasID(id))
        {
            return;
        }

        dict.Add(id, dataVO);
    }
}
