/*
 * Fetches SkillShowTemplateVO rows by showId through a static dictionary that Init builds from the
 * array while also setting the static instance. The only static accessor is GetTemplateVO, which
 * rebuilds the dictionary when Clear has removed it.
 */
using UnityEngine;
using System.Collections.Generic;

public class SkillShowTemplateVODataCenter : StaticDataCenterBase
{
    public SkillShowTemplateVO[] array;
    static private Dictionary<int, SkillShowTemplateVO> dict;
    public static SkillShowTemplateVODataCenter instance;

    public override object[] CreateArray(int arrayNum)
    {
        array = new SkillShowTemplateVO[arrayNum];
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
            dict = new Dictionary<int, SkillShowTemplateVO>();
        } else
        {
            dict.Clear();
        }

        foreach (SkillShowTemplateVO dataVO in array){
            if (dict.ContainsKey(dataVO.showId) == true) {
                Debug.LogError("SkillShowTemplateVO 出现重复的ID " + dataVO.showId);
            } else {
                dict.Add(dataVO.showId, dataVO);
            }
        }
    }

    static public SkillShowTemplateVO GetTemplateVO(int id, bool must = true)
    {
        // There is no instance test here. Whenever the index is null, instance must already be
        // set, because Init is called on it directly.
        if (dict == null)
        {
            SkillShowTemplateVODataCenter.instance.Init();
        }

        if (dict.ContainsKey(id) == true) {
            return dict[id];
        }

        if (must)
        {
            Debug.LogError("Id=" + id + " isn\'t found in SkillShowTemplateVO");
        }

        return null;
    }
}
