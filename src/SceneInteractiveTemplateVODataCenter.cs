/*
 * Holds SceneInteractiveTemplateVO rows in an array and serves them by sceneID through a static
 * dictionary. Init builds that dictionary from the array and sets the static instance, and the
 * static lookup methods depend on both. GetTemplateVO rebuilds the dictionary on demand if Clear
 * has dropped it.
 */
using UnityEngine;
using System.Collections.Generic;

public class SceneInteractiveTemplateVODataCenter : StaticDataCenterBase
{
    public SceneInteractiveTemplateVO[] array;
    static private Dictionary<int, SceneInteractiveTemplateVO> dict;
    public static SceneInteractiveTemplateVODataCenter instance;

    public override object[] CreateArray(int arrayNum)
    {
        array = new SceneInteractiveTemplateVO[arrayNum];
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
        // Setting instance here is what lets the static GetTemplateVO and AddTemplateVO call Init
        // again later without holding a reference to this object.
        instance = this;
        if (dict == null)
        {
            dict = new Dictionary<int, SceneInteractiveTemplateVO>();
        } else
        {
            // Reusing the dictionary clears it first, so any entries added through AddTemplateVO
            // before a rerun of Init are lost.
            dict.Clear();
        }

        foreach (SceneInteractiveTemplateVO dataVO in array){
            if (dict.ContainsKey(dataVO.sceneID) == true) {
                Debug.LogError("SceneInteractiveTemplateVO 出现重复的ID " + dataVO.sceneID);
            } else {
                dict.Add(dataVO.sceneID, dataVO);
            }
        }
    }

    static public SceneInteractiveTemplateVO GetTemplateVO(int id, bool must = true)
    {
        if (SceneInteractiveTemplateVODataCenter.instance == null) {
            return null;
        }
        if (dict == null)
        {
            SceneInteractiveTemplateVODataCenter.instance.Init();
        }

        if (dict.ContainsKey(id) == true) {
            return dict[id];
        }
        
        if (must)
        {
            Debug.LogError("Id=" + id + " isn\'t found in SceneInteractiveTemplateVO");
        }

        return null;
    }

    static public bool CheckHasID(int id)
    {
        if (SceneInteractiveTemplateVODataCenter.instance == null) {
            return false;
        }
        if (dict == null)
        {
            // CheckHasID does not build the index. After Clear it answers false even for a sceneID
            // present in array, until GetTemplateVO or Init runs.
            return false;
        }

        if (dict.ContainsKey(id) == true) {
            return true;
        }
        
        return false;
    }

    static public void AddTemplateVO(int id, SceneInteractiveTemplateVO dataVO)
    {
        if (dict == null && SceneInteractiveTemplateVODataCenter.instance != null)
        {
            SceneInteractiveTemplateVODataCenter.instance.Init();
        }
        if (dict == null || CheckHasID(id))
        {
            return;
        }

        dict.Add(id, dataVO);
    }
}
