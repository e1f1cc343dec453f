/*
 * Maps ShareTemplateVO rows to their taskID in a static dictionary that Init builds from the
 * instance's array. Lookups, existence checks and runtime additions are static and go through that
 * dictionary. While no instance has been set they return null, return false or do nothing.
 */
using UnityEngine;
using System.Collections.Generic;

public class ShareTemplateVODataCenter : StaticDataCenterBase
{
    public ShareTemplateVO[] array;
    static private Dictionary<int, ShareTemplateVO> dict;
    public static ShareTemplateVODataCenter instance;

    public override object[] CreateArray(int arrayNum)
    {
        array = new ShareTemplateVO[arrayNum];
        return array;
    }

    public override void Clear()
    {
        // Only the index is dropped. The array and instance stay, which is what allows
        // GetTemplateVO to rebuild the index later.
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
            dict = new Dictionary<int, ShareTemplateVO>();
        } else
        {
            dict.Clear();
        }

        foreach (ShareTemplateVO dataVO in array){
            if (dict.ContainsKey(dataVO.taskID) == true) {
                Debug.LogError("ShareTemplateVO 出现重复的ID " + dataVO.taskID);
            } else {
                dict.Add(dataVO.taskID, dataVO);
            }
        }
    }

    static public ShareTemplateVO GetTemplateVO(int id, bool must = true)
    {
        if (ShareTemplateVODataCenter.instance == null) {
            return null;
        }
        if (dict == null)
        {
            ShareTemplateVODataCenter.instance.Init();
        }

        if (dict.ContainsKey(id) == true) {
            return dict[id];
        }
        
        // With must set to false, a missing id returns null silently, so callers can probe
        // optional ids without an error log.
        if (must)
        {
            Debug.LogError("Id=" + id + " isn\'t found in ShareTemplateVO");
        }

        return null;
    }

    static public bool CheckHasID(int id)
    {
        if (ShareTemplateVODataCenter.instance == null) {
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

    static public void AddTemplateVO(int id, ShareTemplateVO dataVO)
    {
        if (dict == null && ShareTemplateVODataCenter.instance != null)
        {
            ShareTemplateVODataCenter.instance.Init();
        }
        // An id that is already present is ignored, so the existing entry is kept rather than
        // replaced.
        if (dict == null || CheckHasID(id))
        {
            return;
        }

        dict.Add(id, dataVO);
    }
}
