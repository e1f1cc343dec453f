/*
 * Maps succinctID values to SuccinctIDTemplateVO rows. Init fills a static dictionary from array,
 * skipping repeated keys with an error log, and sets instance. GetTemplateVO, CheckHasID and
 * AddTemplateVO are static front ends to that dictionary that bail out while no instance exists.
 */
using UnityEngine;
using System.Collections.Generic;

public class SuccinctIDTemplateVODataCenter : StaticDataCenterBase
{
    public SuccinctIDTemplateVO[] array;
    /// <summary>
    /// This is a shared static index; instance methods write it only through Init and Clear.
    /// </summary>
    static private Dictionary<int, SuccinctIDTemplateVO> dict;
    public static SuccinctIDTemplateVODataCenter instance;

    public override object[] CreateArray(int arrayNum)
    {
        array = new SuccinctIDTemplateVO[arrayNum];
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
            dict = new Dictionary<int, SuccinctIDTemplateVO>();
        } else
        {
            dict.Clear();
        }

        foreach (SuccinctIDTemplateVO dataVO in array){
            if (dict.ContainsKey(dataVO.succinctID) == true) {
                Debug.LogError("SuccinctIDTemplateVO 出现重复的ID " + dataVO.succinctID);
            } else {
                dict.Add(dataVO.succinctID, dataVO);
            }
        }
    }

    static public SuccinctIDTemplateVO GetTemplateVO(int id, bool must = true)
    {
        if (SuccinctIDTemplateVODataCenter.instance == null) {
            return null;
        }
        if (dict == null)
        {
            // The rebuild uses the instance's array, so rows added with AddTemplateVO before the
            // Clear are not restored.
            SuccinctIDTemplateVODataCenter.instance.Init();
        }

        if (dict.ContainsKey(id) == true) {
            return dict[id];
        }
        
        // Pass must as false when absence is expected; the result is still null.
        if (must)
        {
            Debug.LogError("Id=" + id + " isn\'t found in SuccinctIDTemplateVO");
        }

        return null;
    }

    static public bool CheckHasID(int id)
    {
        if (SuccinctIDTemplateVODataCenter.instance == null) {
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

    static public void AddTemplateVO(int id, SuccinctIDTemplateVO dataVO)
    {
        if (dict == null && SuccinctIDTemplateVODataCenter.instance != null)
        {
            SuccinctIDTemplateVODataCenter.instance.Init();
        }
        // CheckHasID serves as the duplicate test, so an existing id leaves the stored row
        // unchanged.
        if (dict == null || CheckHasID(id))
        {
            return;
        }

        dict.Add(id, dataVO);
    }
}
