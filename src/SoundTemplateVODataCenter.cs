/*
 * Resolves SoundTemplateVO rows from a soundID. Init maps each row in array to its soundID in a
 * static dictionary and sets instance. GetTemplateVO returns the mapped row or null, CheckHasID
 * reports membership, and AddTemplateVO appends rows not yet present, building the index first
 * when needed.
 */
using UnityEngine;
using System.Collections.Generic;

public class SoundTemplateVODataCenter : StaticDataCenterBase
{
    public SoundTemplateVO[] array;
    /// <summary>
    /// Null until the first Init and again after Clear. The static accessors treat null as "not
    /// built".
    /// </summary>
    static private Dictionary<int, SoundTemplateVO> dict;
    public static SoundTemplateVODataCenter instance;

    public override object[] CreateArray(int arrayNum)
    {
        array = new SoundTemplateVO[arrayNum];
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
            dict = new Dictionary<int, SoundTemplateVO>();
        } else
        {
            dict.Clear();
        }

        foreach (SoundTemplateVO dataVO in array){
            if (dict.ContainsKey(dataVO.soundID) == true) {
                // For example, soundID values 10, 11, 10 produce entries 10 and 11, with one error
                // logged for the second 10.
                Debug.LogError("SoundTemplateVO 出现重复的ID " + dataVO.soundID);
            } else {
                dict.Add(dataVO.soundID, dataVO);
            }
        }
    }

    static public SoundTemplateVO GetTemplateVO(int id, bool must = true)
    {
        if (SoundTemplateVODataCenter.instance == null) {
            return null;
        }
        if (dict == null)
        {
            SoundTemplateVODataCenter.instance.Init();
        }

        if (dict.ContainsKey(id) == true) {
            return dict[id];
        }
        
        if (must)
        {
            Debug.LogError("Id=" + id + " isn\'t found in SoundTemplateVO");
        }

        return null;
    }

    static public bool CheckHasID(int id)
    {
        if (SoundTemplateVODataCenter.instance == null) {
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

    static public void AddTemplateVO(int id, SoundTemplateVO dataVO)
    {
        // Building the index first gives the new row a dictionary to go into, alongside the rows
        // from array.
        if (dict == null && SoundTemplateVODataCenter.instance != null)
        {
            SoundTemplateVODataCenter.instance.Init();
        }
        if (dict == null || CheckHasID(id))
        {
            return;
        }

        dict.Add(id, dataVO);
    }
}
