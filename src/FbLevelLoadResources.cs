/*
 * Loads chapter map prefabs from Resources and instantiates them under one shared parent. For each
 * difficulty it caches the FbLevelMark of every loaded level prefab by level or chapter ID, so a
 * prefab is instantiated once per ID. Init must set the parent before any load. Clear empties the
 * caches and drops the parent, but destroys none of the instances.
 */
using System.Collections.Generic;

using UnityEngine;


public class FbLevelLoadResources
{
    /// <summary>
    /// The three caches are kept separate because the same numeric ID names different prefab
    /// families in each difficulty.
    /// </summary>
    private static Dictionary<int, FbLevelMark> normalLevelDict = new Dictionary<int, FbLevelMark>();

    private static Dictionary<int, FbLevelMark> eliteLevelDict = new Dictionary<int, FbLevelMark>();

    private static Dictionary<int, FbLevelMark> nightmareLevelDict = new Dictionary<int, FbLevelMark>();

    private static Transform resourceParent;

    public FbLevelLoadResources()
    {

    }

    public static void Init(Transform t)
    {
        resourceParent = t;
    }

    public static void Clear()
    {
        normalLevelDict.Clear();
        eliteLevelDict.Clear();
        nightmareLevelDict.Clear();
        resourceParent = null;
    }

    //功能：加载关卡地图
    //return:FbLevelMap
    public static FbLevelMap LoadLevelMap()
    {
        // The map is not cached, so each call instantiates a new copy.
        GameObject go = LoadLevelResource("PanelPrefab/BattleLevel/FbLevelMap");

        if (go != null)
        {
            go.SetActive(true);

            return go.GetComponent<FbLevelMap>();
        }

        return null;
    }


    //功能：通过关卡编号获得（自动加载）资源
    //levelID
    //return:FbLevelMark
    public static FbLevelMark GetFbLevelMark(int levelID)
    {
        // A cache hit returns the existing instance. A failed load is not cached, so a later call
        // with the same ID loads again and logs again.
        if(normalLevelDict.ContainsKey(levelID))
        {
            return normalLevelDict[levelID];
        }

        GameObject go = LoadLevelResource("PanelPrefab/BattleLevel/FbLevel " + levelID);        
        if (go != null)
        {
            FbLevelMark levelMark = go.GetComponent<FbLevelMark>();
            normalLevelDict.Add(levelID, levelMark);
            return levelMark;
        }

        Debug.LogError("没有该关卡的资源: PanelPrefab/BattleLevel/FbLevel " + levelID);
        return null;
    }

    //功能：通过章节编号获得（自动加载）资源
    //chapterID
    //return:FbLevelMark
    public static FbLevelMark GetEliteLevelMark(int chapterID)
    {
        if (eliteLevelDict.ContainsKey(chapterID))
        {
            return eliteLevelDict[chapterID];
        }

        GameObject go = LoadLevelResource("PanelPrefab/BattleLevel/FbLevelSpecial " + chapterID);
        if (go != null)
        {
            FbLevelMark levelMark = go.GetComponent<FbLevelMark>();
            eliteLevelDict.Add(chapterID, levelMark);
            return levelMark;
        }

        Debug.LogError("没有该关卡的资源: PanelPrefab/BattleLevel/FbLevelSpecial " + chapterID);
        return null;
    }

    //功能：通过章节编号获得（自动加载）资源
    //chapterID
    //return:FbLevelMark
    public static FbLevelMark GetNightmareLevelMark(int chapterID)
    {
        if (nightmareLevelDict.ContainsKey(chapterID))
        {
            return nightmareLevelDict[chapterID];
        }

        GameObject go = LoadLevelResource("PanelPrefab/BattleLevel/FbLevelNightmare " + chapterID);
        if (go != null)
        {
            FbLevelMark levelMark = go.GetComponent<FbLevelMark>();
            nightmareLevelDict.Add(chapterID, levelMark);
            return levelMark;
        }

        Debug.LogError("没有该关卡的资源: PanelPrefab/BattleLevel/FbLevelNightmare " + chapterID);
        return null;
    }

    /// <summary>
    /// Returns null when the resource is missing or is not a GameObject. The instance's local
    /// position, rotation and scale are reset under resourceParent, so values saved in the prefab
    /// do not offset it.
    /// </summary>
    private static GameObject LoadLevelResource(string path)
    {
        GameObject objLoad = Resources.Load(path) as GameObject;
        if (objLoad != null)
        {
            GameObject objInstance = Object.Instantiate(objLoad) as GameObject;
            if (objInstance != null)
            {
                objInstance.transform.parent = resourceParent;
                objInstance.transform.localScale = Vector3.one;
                objInstance.transform.localPosition = Vector3.zero;
                objInstance.transform.localRotation = Quaternion.identity;

                return objInstance;
            }
        }

        return null;
    }
}
