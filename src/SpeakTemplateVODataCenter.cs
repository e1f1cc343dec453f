/*
 * Looks up SpeakTemplateVO rows by speakID through a static dictionary. The instance's Init fills
 * it from array and publishes the instance. GetTemplateVO and AddTemplateVO rebuild the dictionary
 * after Clear, while CheckHasID only reads it.
 */
using UnityEngine;
using System.Collections.Generic;

public class SpeakTemplateVODataCenter : StaticDataCenterBase
{
    public SpeakTemplateVO[] array;
    static private Dictionary<int, SpeakTemplateVO> dict;
    public static SpeakTemplateVODataCenter instance;

    public override object[] CreateArray(int arrayNum)
    {
        // Init reads speakID from every slot, so each of the arrayNum slots must hold a row by the
        // time Init runs.
        array = new SpeakTemplateVO[arrayNum];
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
        // Publishing the instance first means any later lazy rebuild uses this object's array.
        instance = this;
        if (dict == null)
        {
            dict = new Dictionary<int, SpeakTemplateVO>();
        } else
        {
            dict.Clear();
        }

        foreach (SpeakTemplateVO dataVO in array){
            if (dict.ContainsKey(dataVO.speakID) == true) {
                Debug.LogError("SpeakTemplateVO 出现重复的ID " + dataVO.speakID);
            } else {
                dict.Add(dataVO.speakID, dataVO);
            }
        }
    }

    static public SpeakTemplateVO GetTemplateVO(int id, bool must = true)
    {
        if (SpeakTemplateVODataCenter.instance == null) {
            return null;
        }
        if (dict == null)
        {
            SpeakTemplateVODataCenter.instance.Init();
        }

        // Found ids return the stored row directly. Missing ids fall through to the optional log
        // and a null result.
        if (dict.ContainsKey(id) == true) {
            return dict[id];
        }
        
        if (must)
        {
            Debug.LogError("Id=" + id + " isn\'t found in SpeakTemplateVO");
        }

        return null;
    }

    static public bool CheckHasID(int id)
    {
        if (SpeakTemplateVODataCenter.instance == null) {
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

    static public void AddTemplateVO(int id, SpeakTemplateVO dataVO)
    {
        if (dict == null && SpeakTemplateVODataCenter.instance != null)
        {
            SpeakTemplateVODataCenter.instance.Init();
        }
        if (dict == null || CheckHasID(id))
        {
            return;
        }

        dict.Add(id, dataVO);
    }
}
