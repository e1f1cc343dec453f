/*
 * Indexes SceneBoxTemplateVO rows by boxID for lookup by int id. CreateArray allocates the row
 * array, and Init copies each row into a static dictionary keyed by boxID and records the calling
 * object as the static instance. The static GetTemplateVO, CheckHasID and AddTemplateVO then work
 * against that dictionary. Clear discards the dictionary but keeps the array, so the next
 * GetTemplateVO rebuilds the index from the same rows.
 */
using UnityEngine;
using System.Collections.Generic;

public class SceneBoxTemplateVODataCenter : StaticDataCenterBase
{
    public SceneBoxTemplateVO[] array;
    /// <summary>
    /// Static and shared by all instances. Its contents come from whichever instance ran Init last,
    /// plus any entries added afterwards through AddTemplateVO.
    /// </summary>
    static private Dictionary<int, SceneBoxTemplateVO> dict;
    public static SceneBoxTemplateVODataCenter instance;

    public override object[] CreateArray(int arrayNum)
    {
        // The returned array is the same object stored in the field, so rows written into it are
        // exactly what Init indexes.
        array = new SceneBoxTemplateVO[arrayNum];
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
            dict = new Dictionary<int, SceneBoxTemplateVO>();
        } else
        {
            dict.Clear();
        }

        foreach (SceneBoxTemplateVO dataVO in array){
            // A repeated boxID keeps the first row and only logs the later one. For example, rows
            // with boxID 4, 9, 4 give two entries and one error.
            if (dict.ContainsKey(dataVO.boxID) == true) {
                Debug.LogError("SceneBoxTemplateVO 出现重复的ID " + dataVO.boxID);
            } else {
                dict.Add(dataVO.boxID, dataVO);
            }
        }
    }

    static public SceneBoxTemplateVO GetTemplateVO(int id, bool must = true)
    {
        if (SceneBoxTemplateVODataCenter.instance == null) {
            return null;
        }
        if (dict == null)
        {
            SceneBoxTemplateVODataCenter.instance.Init();
        }

        if (dict.ContainsKey(id) == true) {
            return dict[id];
        }

        if (must)
        {
            Debug.LogError("Id=" + id + " isn\'t found in SceneBoxTemplateVO");
        }

        return null;
    }

    static public bool CheckHasID(int id)
    {
        if (SceneBoxTemplateVODataCenter.instance == null) {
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

    static public void AddTemplateVO(int id, SceneBoxTemplateVO dataVO)
    {
        if (dict == null && SceneBoxTemplateVODataCenter.instance != null)
        {
            SceneBoxTemplateVODataCenter.instance.Init();
        }
        if (dict == null || CheckHasID(id))
        {
            return;
        }

        dict.Add(id, dataVO);
    }
}
