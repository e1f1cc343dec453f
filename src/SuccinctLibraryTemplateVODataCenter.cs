/*
 * Indexes SuccinctLibraryTemplateVO rows by their ID field. CreateArray provides the array to be
 * filled, and Init builds a static ID dictionary from it and records instance. The static lookup,
 * check and add methods share that dictionary. Clear releases it, so a later lookup or add
 * rebuilds it.
 */
using UnityEngine;
using System.Collections.Generic;

public class SuccinctLibraryTemplateVODataCenter : StaticDataCenterBase
{
    public SuccinctLibraryTemplateVO[] array;
    static private Dictionary<int, SuccinctLibraryTemplateVO> dict;
    public static SuccinctLibraryTemplateVODataCenter instance;

    public override object[] CreateArray(int arrayNum)
    {
        array = new SuccinctLibraryTemplateVO[arrayNum];
        // Replaces any previous array, so a later Init indexes only the new rows.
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
            dict = new Dictionary<int, SuccinctLibraryTemplateVO>();
        } else
        {
            // Emptying before refilling keeps repeated Init calls from reporting every row as a
            // duplicate.
            dict.Clear();
        }

        foreach (SuccinctLibraryTemplateVO dataVO in array){
            if (dict.ContainsKey(dataVO.ID) == true) {
                Debug.LogError("SuccinctLibraryTemplateVO 出现重复的ID " + dataVO.ID);
            } else {
                dict.Add(dataVO.ID, dataVO);
            }
        }
    }

    static public SuccinctLibraryTemplateVO GetTemplateVO(int id, bool must = true)
    {
        if (SuccinctLibraryTemplateVODataCenter.instance == null) {
            return null;
        }
        if (dict == null)
        {
            SuccinctLibraryTemplateVODataCenter.instance.Init();
        }

        if (dict.ContainsKey(id) == true) {
            return dict[id];
        }
        
        if (must)
        {
            Debug.LogError("Id=" + id + " isn\'t found in SuccinctLibraryTemplateVO");
        }

        return null;
    }

    static public bool CheckHasID(int id)
    {
        // Without an instance no index can exist to query, so false comes back immediately.
        if (SuccinctLibraryTemplateVODataCenter.instance == null) {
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

    static public void AddTemplateVO(int id, SuccinctLibraryTemplateVO dataVO)
    {
        if (dict == null && SuccinctLibraryTemplateVODataCenter.instance != null)
        {
            SuccinctLibraryTemplateVODataCenter.instance.Init();
        }
        if (dict == null || CheckHasID(id))
        {
            return;
        }

        // Stored under the id argument, which need not match dataVO.ID.
        dict.Add(id, dataVO);
    }
}
