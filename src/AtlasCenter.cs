/*
 * Resolves UIAtlas components by name and hands each one to a caller's callback, loading the atlas
 * prefab when it is not cached. SetSprite drops empty names and passes the request to
 * GetAtlasByName. GetAtlasByName answers at once from atlasDict, or else calls LoadAtlasByName.
 * LoadAtlasByName tries Resources under Icon/ first. If that fails, it queues the request in
 * waitCallBackImageSet and asks AssetBundleLoader to load the asset, and LoadAtlasFileOver later
 * caches the result and drains the queue. GetInstance returns the component stored in Awake, so
 * callers need the component to be awake first.
 */
using System.Collections.Generic;
using UnityEngine;

public class AtlasCenter : MonoBehaviour
{
    /// <summary>
    /// Holds one deferred request: the image name and target object that are passed back to the
    /// callback once the atlas arrives.
    /// </summary>
    public class ImageCallBackdata
    {
        public string imageName;
        public GameObject imageGo;
        public ImageSetCallBack callBack;
        public ImageCallBackdata(string iname, GameObject iGo, ImageSetCallBack iCallback)
        {
            imageName = iname;
            imageGo = iGo;
            callBack = iCallback;
        }
    }

    public string[] atlasNames;

    private static AtlasCenter _instance;

    /// <summary>
    /// Maps atlas name to prefab. GetAtlasByName treats a key with a null value as not loaded, so
    /// Release can force a reload without removing any keys.
    /// </summary>
    public Dictionary<string, GameObject> atlasDict = new Dictionary<string, GameObject>();
    /// <summary>
    /// Holds requests still waiting on an asset-bundle load; several requests for the same atlas
    /// share one list.
    /// </summary>
    public Dictionary<string, List<ImageCallBackdata>> waitCallBackImageSet = new Dictionary<string, List<ImageCallBackdata>>();

    public static AtlasCenter GetInstance()
    {
        return _instance;
    }

    void Awake()
    {
        _instance = this;
    }

    private void LoadAtlasFileOver(string atlasName)
    {

        if (string.IsNullOrEmpty(atlasName))
        {
            return;
        }
        // The bundle result is looked up by the requested name. A missing entry is logged, and the
        // queued callbacks stay in place.
        if (!AssetBundleLoader.assets.ContainsKey(atlasName))
        {
            Debug.LogError("LoadAtlasFileOver: Error" + atlasName + " no this file.");
            return;
        }

        GameObject atlasGo = AssetBundleLoader.assets[atlasName] as GameObject;
        if (atlasGo == null)
        {
            Debug.LogError("LoadAtlasFileOver: Error" + atlasName + " to Gameobject failed.");
            return;
        }
        // Only atlases with queued callbacks are cached; the queue is cleared before its callbacks
        // run, so each runs once.
        if (waitCallBackImageSet.ContainsKey(atlasName))
        {
            atlasDict[atlasName] = atlasGo;
            UIAtlas atlas = (UIAtlas)atlasDict[atlasName].GetComponent(typeof(UIAtlas));

            List<ImageCallBackdata> callBacks = waitCallBackImageSet[atlasName];
            waitCallBackImageSet.Remove(atlasName);
            foreach (ImageCallBackdata callBackData in callBacks)
            {
                callBackData.callBack(atlas, callBackData.imageName, callBackData.imageGo);
            }
        }
    }
    // 加载atlas预制.
    public void LoadAtlasByName(string atlasName, string imageName, GameObject go, ImageSetCallBack callBack)
    {
        GameObject prehaps = Resources.Load<GameObject>("Icon/" + atlasName);

        if (null == prehaps)
        {
            if (!waitCallBackImageSet.ContainsKey(atlasName))
            {
                waitCallBackImageSet[atlasName] = new List<ImageCallBackdata>();
            }

            waitCallBackImageSet[atlasName].Add(new ImageCallBackdata(imageName, go, callBack));
            // A load is requested on every queued call. The first completion drains the whole
            // list, and later completions find no key and do nothing.
            AssetBundleLoader.GetInstance().LoadAsset(atlasName, LoadAtlasFileOver, TemporaryAssetType.Null);
        }
        else
        {
            atlasDict[atlasName] = prehaps;
            UIAtlas atlas = (UIAtlas)atlasDict[atlasName].GetComponent(typeof(UIAtlas));
            callBack(atlas, imageName, go);
        }

    }

    public UIAtlas GetAtlas(string atlasName)
    {
        if (atlasDict.ContainsKey(atlasName))
        {
            GameObject atlasGo = atlasDict[atlasName];
            if (atlasGo != null)
            {
                return atlasGo.GetComponent<UIAtlas>();
            }
        }
        return null;
    }


    public void Release()
    {
        // Resets only the odd indices of atlasNames. For example, with five names only
        // atlasNames[1] and atlasNames[3] become null.
        for (int i = 1; i < atlasNames.Length; i = i + 2)
        {
            atlasDict[atlasNames[i]] = null;
        }
    }

    // 设置sprite.
    public void SetSprite(string atlasName, string imageName, GameObject go, ImageSetCallBack callBack)
    {
        if (string.IsNullOrEmpty(atlasName) || string.IsNullOrEmpty(imageName))
        {
            return;
        }
        GetAtlasByName(atlasName, imageName, go, callBack);
    }

    // 获得预制
    public void GetAtlasByName(string atlasName, string imageName, GameObject go, ImageSetCallBack callBack)
    {

        if (!atlasDict.ContainsKey(atlasName) || null == atlasDict[atlasName])
        {
            LoadAtlasByName(atlasName, imageName, go, callBack);
        }
        else
        {
            UIAtlas tempAlats = (UIAtlas)atlasDict[atlasName].GetComponent(typeof(UIAtlas));
            callBack(tempAlats, imageName, go);
        }
    }
}
