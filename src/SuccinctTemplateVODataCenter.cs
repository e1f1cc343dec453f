/*
 * Finds SuccinctTemplateVO rows by equipID. Init reads array into a static equipID dictionary and
 * makes the caller the instance. GetTemplateVO returns a row or null and may rebuild the index,
 * CheckHasID answers membership without rebuilding, and AddTemplateVO inserts rows under new ids
 * only.
 */
using UnityEngine;
using System.Collections.Generic;

public class SuccinctTemplateVODataCenter : StaticDataCenterBase
{
    public SuccinctTemplateVO[] array;
    static private Dictionary<int, SuccinctTemplateVO> dict;
    public static SuccinctTemplateVODataCenter instance;

    public override object[] CreateArray(int arrayNum)
    {
        array = new SuccinctTemplateVO[arrayNum];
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
            dict = new Dictionary<int, SuccinctTemplateVO>();
        } else
        {
            dict.Clear();
        }

        foreach (SuccinctTemplateVO dataVO in array){
            // The key field here is equipID. A duplicate equipID keeps the earlier row and logs
            // the later one.
            if (dict.ContainsKey(dataVO.equipID) == true) {
                Debug.LogError("SuccinctTemplateVO 出现重复的ID " + dataVO.equipID);
            } else {
                dict.Add(dataVO.equipID, dataVO);
            }
        }
    }

    static public SuccinctTemplateVO GetTemplateVO(int id, bool must = true)
    {
        if (SuccinctTemplateVODataCenter.instance == null) {
            return null;
        }
        // If the index is missing after Clear, it is rebuilt from the stored instance before the
        // lookup.
        if (dict == null)
        {
            SuccinctTemplateVODataCenter.instance.Init();
        }

        if (dict.ContainsKey(id) == true) {
            return dict[id];
        }
        
        if (must)
        {
            Debug.LogError("Id=" + id + " isn\'t found in SuccinctTemplateVO");
        }

        return null;
    }

    static public bool CheckHasID(int id)
    {
        if (SuccinctTemplateVODataCenter.instance == null) {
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

    static public void AddTemplateVO(int id, SuccinctTemplateVO dataVO)
    {
        // Both conditions matter: a cleared index is rebuilt only when an instance exists to
        // rebuild from. Otherwise the next check returns.
        if (dict == null && SuccinctTemplateVODataCenter.instance != null)
        {
            SuccinctTemplateVODataCenter.instance.Init();
        }
        if (dict == null || CheckHasID(id))
        {
            return;
        }

        dict.Add(id, dataVO);
    }
}
