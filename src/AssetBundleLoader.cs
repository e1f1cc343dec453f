/*
 * Loads Unity asset bundles through a MonoBehaviour singleton. Single-asset requests go into a
 * linked-list queue, and one LoadFile coroutine drains it one file at a time. Each file is fetched
 * from the resource server when it is missing locally, or else from the persistent or streaming
 * location, with the other location as a fallback. Extracted objects are cached in the static
 * assets dictionary, keyed by name and counted in assetRefCount, and callers are told through a
 * callback with the name, the InstanceMark or null. Separate coroutines load the scene, UI,
 * manifest and static-data bundles into static fields. Two counters feed LoadAssetProgress, and
 * ClearNoRefAsset drops zero-count entries each time the queue empties.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

/// <summary>
/// Derives from AssetBundlePath, so the path getters and bundle-name constants used below without
/// qualification come from that base.
/// </summary>
public class AssetBundleLoader : AssetBundlePath
{

    public static bool ENABLE_LOG = false;

    public delegate void LoadFileFinish(string asset);
    public delegate void LoadMarkFinish(InstanceMark mark);

    /// <summary>
    /// One queued request. A single-resource request uses one string as asset, bundle and match
    /// name. A multi-asset request names a bundle holding several GameObjects, and matchName picks
    /// which of them to cache.
    /// </summary>
    public class LoadAssetInfo
    {
        public string assetName;
        public string bundleName;
        /// <summary>
        /// Substring tested against object names in a multi-asset bundle; any GameObject whose name
        /// contains it is a candidate for caching.
        /// </summary>
        public string matchName;
        public bool isSingleResource;

        //回调 
        LoadFileFinish callback;
        InstanceMark mark;
        LoadMarkFinish callbackMark;

        public AssetBundleResType abType;
        public TemporaryAssetType abTemporaryType;
        /// <summary>
        /// Makes the temporary-asset callback fire at most once per request, even though both
        /// LoadAsset and LoadFile may trigger it.
        /// </summary>
        bool isReturnTemporaryAsset = false;

        /// <summary>
        /// Set only for Audio requests, whose bundle stays loaded so ClearAudioAb can unload it
        /// later.
        /// </summary>
        public AssetBundle audioAssetbundle;

        //根据single mark创建
        public LoadAssetInfo(InstanceMark m, LoadMarkFinish c)
        {
            mark = m;
            callbackMark = c;
            // The mark's mainAsset serves as asset, bundle and match name, so the bundle file is
            // mainAsset + ".unity3d".
            matchName = bundleName = assetName = mark.mainAsset;
            isSingleResource = true;
            callback = null;
            abType = AssetBundleResType.Default;
        }

        public LoadAssetInfo(string a, LoadFileFinish c, AssetBundleResType resType = AssetBundleResType.Default, TemporaryAssetType temporaryType = TemporaryAssetType.Null)
        {
            // A plain request: the asset name is also the bundle file stem.
            matchName = bundleName = assetName = a;

            isSingleResource = true;

            callback = c;

            mark = null;
            callbackMark = null;
            this.abTemporaryType = temporaryType;
            this.abType = resType;
        }

        public LoadAssetInfo(string a, string ab, string m, LoadFileFinish c)
        {
            assetName = a;
            bundleName = ab;
            matchName = m;
            isSingleResource = false;
            callback = c;

            mark = null;
            callbackMark = null;
            abType = AssetBundleResType.Default;
        }

        /// <summary>
        /// Clears the callback only when it is the same delegate that was registered, and returns
        /// whether it was cleared.
        /// </summary>
        public bool RemoveCallback(LoadFileFinish c)
        {
            if (callback == c)
            {
                callback = null;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Reports failure by passing null. It does not clear the callback, and it does nothing
        /// while a cancel is pending.
        /// </summary>
        public void CallBackNull()
        {
            if (AssetBundleLoader.isCancelling) return;

            if (mark != null)
            {
                if (callbackMark != null)
                    callbackMark(null);
            }
            else
            {
                if (callback != null)
                    callback(null);
            }
        }

        /// <summary>
        /// Fires the success callback once and then nulls it, so a second call on the same request
        /// does nothing. No callback fires while a cancel is pending.
        /// </summary>
        public void CallBack()
        {
            if (AssetBundleLoader.isCancelling) return;

            if (mark != null)
            {
                if (callbackMark != null)
                {
                    callbackMark(mark);
                    callbackMark = null;
                }
            }
            else
            {
                if (callback != null)
                {
                    callback(assetName);
                    callback = null;
                }
            }
        }

        /// <summary>
        /// Hands the caller the name of a preloaded temporary model or texture while the real file
        /// downloads. A Null type passes nothing but still marks the request as answered.
        /// </summary>
        public void CallBackTemporaryAsset()
        {
            if (AssetBundleLoader.isCancelling) return;
            if (isReturnTemporaryAsset) return;

            switch(abTemporaryType)
            {
                case TemporaryAssetType.Model:
                    callback("temporaryAsset_Model");
                    break;
                case TemporaryAssetType.Texture:
                    callback("temporaryAsset_Texture");
                    break;
                default:
                    break;
            }
            isReturnTemporaryAsset = true;
        }
    }

    //文件路径 下载的文件(dictionary) 资源的引用数量

    private static AssetBundle sceneAssetBundle;

    /// <summary>
    /// Outstanding references per asset name. CheckHasAsset and AddAsset raise it, and
    /// RemoveAssetRefCount lowers it, even below zero when forced.
    /// </summary>
    public static Dictionary<string, int> assetRefCount = new Dictionary<string, int>();
    /// <summary>
    /// Asset cache keyed by asset name; membership here is what makes CheckHasAsset a hit.
    /// </summary>
    public static Dictionary<string, UnityEngine.Object> assets = new Dictionary<string, UnityEngine.Object>();
    /// <summary>
    /// Audio requests whose bundles stay loaded until ClearAudioAb.
    /// </summary>
    private static List<LoadAssetInfo> audioABundleList = new List<LoadAssetInfo>();

    /// <summary>
    /// FIFO request queue. LoadFile takes from the front, and LoadAssetBundle scans the remaining
    /// entries to pre-cache sibling assets.
    /// </summary>
    private static LinkedList<LoadAssetInfo> loadAssetList = new LinkedList<LoadAssetInfo>();
    /// <summary>
    /// The request being processed. NeedLoadNextAssetFile sets it, GetDownloadURL and
    /// LoadAssetBundle read it, and it is null when the loader is idle.
    /// </summary>
    private static LoadAssetInfo loadingAssetInfo = null;
    /// <summary>
    /// True from the LoadAsset call that starts LoadFile until the queue is drained; it keeps a
    /// second LoadFile coroutine from starting.
    /// </summary>
    private static bool isLoadingAsset = false;
    /// <summary>
    /// Set by CancelLoadAsset while a file is in flight. It suppresses every callback and is
    /// cleared once that file finishes or the drain ends.
    /// </summary>
    private static bool isCancelling = false;

    /// <summary>
    /// Asset names already reported as failed, so each failure is logged once.
    /// </summary>
    public List<string> assetsLoadFailed = new List<string>();

    public static AssetBundle mainCityUIAssetBundle = null;
    public static AssetBundle battleUIAssetBundle = null;
    public static AssetBundle staticDataCenterAssetBundle = null;

    public static AssetBundleManifest uiAssetBundleManifest = null;

    static int loadProgress = 0;

    public static AssetBundleLoader instance;
    /// <summary>
    /// Requests counted by the public Load* methods. The done counter rises on cache hits and
    /// finished files; for example, 4 requests with 1 hit and 2 finished files give 3/4 = 0.75
    /// progress.
    /// </summary>
    static int loadingAssetCount = 0;
    static int loadingAssetDoneCount = 0;

    /// <summary>
    /// realtimeSinceStartup when the current file request began.
    /// </summary>
    public float fileLoadTime = 0;
    public const string TemporaryAssetIdentifiName = "temporaryAsset";
    //记录创建出来的临时模型
    Dictionary<int, GameObject> TemporaryAssetDic;

    //获取本身单例
    public static AssetBundleLoader GetInstance()
    {
        return instance;
    }

    /// <summary>
    /// Sets the singleton that GetInstance returns; a later Awake overwrites it.
    /// </summary>
    void Awake()
    {
        instance = this;
    }

    //加载Fail
    void LoadFileFailed(string assetName, string url, string error)
    {
        // Later failures for the same name are not logged again.
        if (assetsLoadFailed.Contains(assetName)) return;
        assetsLoadFailed.Add(assetName);

        Debug.LogError("Load Res " + assetName + " in <" + url + "> Error:" + error);
    }

    //通过sceneName, sceneName前面加场景AB前缀来加载场景
    public IEnumerator LoadScene(string sceneName, StateChangeCallBack callback)
    {
        // The scene bundle file is the level prefix, the scene name and ".unity3d". If a bundle is
        // still held, it is reused and this lookup is ignored, so ClearScene must run before a
        // different scene loads.
        string fileName = AssetBundlePath.LEVEL_ASSETBUNDLE_PREFIX + sceneName + ".unity3d";

        if (sceneAssetBundle == null && !string.IsNullOrEmpty(fileName))
        {
            string Url2 = string.Empty;
            bool replaceRes = false;
            string Url;
            // A downloaded file has no fallback location, so Url2 stays empty. A null download URL
            // skips the fetch, but the callback below still runs.
            if (NeedDownload(fileName))
            {
                replaceRes = true;
                Url = GetDownloadURL(fileName);
            }
            else
            {
                //首先判断文件存储在outPackage还是StreamingAsset 然后拼接它的物理地址
                if (ResourceManager.GetResPath(fileName) == AssetSheetOneLine.LoadArea.Persistent)
                {
                    Url = AssetBundlePath.GetOutPackagePath();
                    Url2 = AssetBundlePath.GetStreamingAssetbuddleResourcePath();
                }
                else
                {
                    Url = AssetBundlePath.GetStreamingAssetbuddleResourcePath();
                    Url2 = AssetBundlePath.GetOutPackagePath();
                }
                Url = Url + fileName;
                Url2 = Url2 + fileName;
            }

            if(Url != null)
            {
                Url = MUtils.AdaptUrlForPlatform(Url);
                WWW www = new WWW(Url);

                yield return www;

                // Retries at the other local location only when the first fetch failed and there
                // is a fallback.
                if (!string.IsNullOrEmpty(www.error) && !string.IsNullOrEmpty(Url2))
                {
                    Debug.LogError(fileName + "没有在该找到文件的地方找到文件, 去备用地址寻找 " + Url);

                    Url2 = MUtils.AdaptUrlForPlatform(Url2);
                    www = new WWW(Url2);

                    yield return www;

                    if (string.IsNullOrEmpty(www.error))
                    {
                        Debug.LogError(fileName + "在备用地址加载成功 " + Url2);
                    }
                }

                if (string.IsNullOrEmpty(www.error))
                {

                    // Downloaded bytes are handed to ResourceManager so the file counts as local
                    // next time.
                    if (replaceRes)
                    {
                        ResourceManager.GetInstance().ReplaceLocalRes(fileName, www.bytes);
                    }
                    sceneAssetBundle = www.assetBundle;
                }
            }
        }

        if (sceneAssetBundle != null)
        {
            // The scene is stored as a GameObject prefab under the scene name and is instantiated
            // at the origin.
            GameObject res = sceneAssetBundle.LoadAsset<GameObject>(sceneName);
            if (res != null)
            {
                Instantiate(res, Vector3.zero, Quaternion.identity);
            }
        }
        // Runs whether or not the scene loaded.
        if (callback != null)
        {
            callback();
        }
    }

    //把当前的场景AB清空
    public static void ClearScene()
    {
        if (sceneAssetBundle != null)
        {
            // Unload(false) frees the bundle but keeps objects already taken from it.
            sceneAssetBundle.Unload(false);
            sceneAssetBundle = null;
        }
    }
    
    //把音频清空
    public static void ClearAudioAb()
    {
        // Unloads each kept audio bundle and forgets its cache entry and count, so the next
        // request for it loads the file again.
        for (int i = 0; i < audioABundleList.Count; i++)
        {
            audioABundleList[i].audioAssetbundle.Unload(false);
            assetRefCount.Remove(audioABundleList[i].assetName);
            assets.Remove(audioABundleList[i].assetName);
        }
        audioABundleList.Clear();
    }

    /// <summary>
    /// Effect names with a p_, b_ or m_ prefix and a numeric suffix share one bundle per base name.
    /// Other names, and prefixed names without a second underscore, fall through to a one-file
    /// LoadAsset, which does its own counting.
    /// </summary>
    public void LoadEffectAsset(string assetName, LoadFileFinish callback = null)
    {
        //特效的名称后面有一段编号 这一句把编号去掉
        if (assetName.StartsWith("p_") || assetName.StartsWith("b_") || assetName.StartsWith("m_"))
        {
            //从下标2开始寻找第一个_
            int aIndex = assetName.IndexOf('_', 2);
            // For "p_achenguang_101", IndexOf('_', 2) is 12, so the inner name is "p_achenguang"
            // and the bundle is "effect_p_achenguang".
            if (aIndex >= 0)
            {
                loadingAssetCount++;
                if (CheckHasAsset(assetName))
                {
                    if (callback != null)
                        callback(assetName);
                    return;
                }

                //如p_achenguang_101 aInnerName = p_achenguang
                var aInnerName = assetName.Substring(0, aIndex);
                // aBundleName = effect_p_achenguang
                var aBundleName = "effect_" + aInnerName;
                //加load任务 assetname是用来load target asset的 aBundleName也就是abname
                LoadAsset(new LoadAssetInfo(assetName, aBundleName, aInnerName, callback));
                return;
            }
        }

        LoadAsset(assetName, callback);
    }

    /// <summary>
    /// Counts the request. On a cache hit it answers at once (CheckHasAsset adds the reference);
    /// otherwise it queues a single-resource request.
    /// </summary>
    public void LoadAsset(string assetName, LoadFileFinish callback = null , TemporaryAssetType temporaryType = TemporaryAssetType.Null)//callback = null为默认参数
    {
        loadingAssetCount++;
        if (CheckHasAsset(assetName))
        {
            if (callback != null)
                callback(assetName);
            return;
        }
        LoadAsset(new LoadAssetInfo(assetName, callback, AssetBundleResType.Default, temporaryType));
    }

    /// <summary>
    /// Same as LoadAsset, but typed Audio so the bundle stays loaded after extraction.
    /// </summary>
    public void LoadAudioAsset(string assetName, LoadFileFinish callback = null)
    {
        loadingAssetCount++;
        if(CheckHasAsset(assetName))    //不想回调就给个null 
        {
            if (callback != null)
                callback(assetName);
            return;
        }

        LoadAsset(new LoadAssetInfo(assetName, callback, AssetBundleResType.Audio));
    }

    /// <summary>
    /// The cache is checked on mainAsset alone; a hit returns the mark at once.
    /// </summary>
    public void LoadAssetMark(InstanceMark mark, LoadMarkFinish callback)
    {
        loadingAssetCount++;
        if (CheckHasAsset(mark.mainAsset))//如果资源之前load过
        {
            callback(mark);
            return;
        }
        LoadAsset(new LoadAssetInfo(mark, callback));//不然就新增为任务
    }

    /// <summary>
    /// 判断是否已经Load过
    /// </summary>
    public bool CheckHasAsset(string assetName)
    {
        if (assets.ContainsKey(assetName))
        {
            loadingAssetDoneCount++;
            assetRefCount[assetName]++;
            return true;
        }
        return false;
    }

    /// <summary>
    /// If the loader is idle, this starts LoadFile. If it is busy and the request is
    /// temporary-typed, the temporary callback fires now when the file must be downloaded;
    /// otherwise LoadFile does this when it reaches the request.
    /// </summary>
    public void LoadAsset(LoadAssetInfo newAssetInfo)
    {
        loadAssetList.AddLast(newAssetInfo);    //添加一个节点到双向链表结尾
        if (!isLoadingAsset)//确保只调一次
        {
            isLoadingAsset = true;
            StartCoroutine(LoadFile());
        }
        else
        {
            if (newAssetInfo.abTemporaryType != TemporaryAssetType.Null)
            {
                string fileName = newAssetInfo.bundleName + ".unity3d";
                if (NeedDownload(fileName))
                {
                    newAssetInfo.CallBackTemporaryAsset();
                }
            }
        }
    }

    //提供静态函数给外部调用 读取加载状态
    public static bool IsLoadAssetOver()
    {
        // True once LoadFile has drained the queue or before any load has started.
        return !isLoadingAsset;
    }

    /// <summary>
    /// Equal counts, including 0/0 after ClearAsset, give 1 and avoid dividing by zero.
    /// </summary>
    public static float LoadAssetProgress()
    {
        if (loadingAssetDoneCount == loadingAssetCount)
            return 1.0f;

        return (float)loadingAssetDoneCount / loadingAssetCount;
    }

    /// <summary>
    /// Drops queued requests and subtracts them from the total so progress can still reach 1. A
    /// file already in flight finishes, but its result is discarded. With nothing loading, the flag
    /// is not set.
    /// </summary>
    public static void CancelLoadAsset()
    {
        if (isLoadingAsset)
            isCancelling = true;

        if (loadAssetList.Count > 0)
        {
            loadingAssetCount -= loadAssetList.Count;   //扣掉已没有用的loadassetinfo
            loadAssetList.Clear();
        }
    }

    /// <summary>
    /// Takes requests one at a time until the queue is empty. New requests added during a yield are
    /// picked up by the same loop.
    /// </summary>
    IEnumerator LoadFile()
    {
        while (loadAssetList.Count > 0)
        {
            // A request already satisfied, for example by a sibling cached from an earlier bundle,
            // has been answered and is skipped.
            if (!NeedLoadNextAssetFile())   //如果已经加载过就跳过
            {
                continue;
            }
            string fileName = loadingAssetInfo.bundleName + ".unity3d";
            string Url2 = string.Empty;
            bool replaceRes = false;

            string Url;
            if (NeedDownload(fileName))
            {
                if (loadingAssetInfo.abTemporaryType != TemporaryAssetType.Null)
                {
                    loadingAssetInfo.CallBackTemporaryAsset();
                }

                replaceRes = true;
                Url = GetDownloadURL(fileName);
                // The file is not in the server checksum sheet, so the caller gets null and the
                // loop moves on.
                if (Url == null)
                {
                    loadingAssetInfo.CallBackNull();
                    continue;
                }
            }
            else
            {
                if (ResourceManager.GetResPath(fileName) == AssetSheetOneLine.LoadArea.Persistent)
                {
                    Url = AssetBundlePath.GetOutPackagePath();
                    Url2 = AssetBundlePath.GetStreamingAssetbuddleResourcePath();
                }
                else
                {
                    Url = AssetBundlePath.GetStreamingAssetbuddleResourcePath();
                    Url2 = AssetBundlePath.GetOutPackagePath();
                }
                Url = Url + fileName;
                Url2 = Url2 + fileName;
            }

            Url = MUtils.AdaptUrlForPlatform(Url);
            WWW www = new WWW(Url);
            fileLoadTime = Time.realtimeSinceStartup;

            yield return www;

            // Retries at the other local location, as LoadScene does.
            if (!string.IsNullOrEmpty(www.error) && !string.IsNullOrEmpty(Url2))
            {
                Debug.LogError(fileName + "没有在该找到文件的地方找到文件, 去备用地址寻找 " + Url);

                Url2 = MUtils.AdaptUrlForPlatform(Url2);
                www = new WWW(Url2);

                yield return www;

                if (string.IsNullOrEmpty(www.error))
                {
                    Debug.LogError(fileName + "在备用地址加载成功 " + Url2);
                }
            }

            try
            {
                // Counted even on error or cancel so the done count can catch up with the request
                // count.
                loadingAssetDoneCount++;//记录load过的次数    
                // The file fetched for a cancelled batch is discarded. Clearing the flag here lets
                // requests queued after the cancel run normally.
                if (isCancelling)   //预期public静态函数CancelLoadAsset中isCancelling = true;
                {
                    isCancelling = false;
                    continue;
                }

                if (!string.IsNullOrEmpty(www.error))
                {
                    LoadFileFailed(fileName, Url, www.error);
                    loadingAssetInfo.CallBackNull();
                    continue;
                }

                if (replaceRes)
                {
                    ResourceManager.GetInstance().ReplaceLocalRes(fileName, www.bytes);
                }

                // Success depends on extracting the requested asset, not only on a readable
                // bundle.
                if (LoadAssetBundle(www.assetBundle))
                {
                    loadingAssetInfo.CallBack();
                }
                else
                {
                    loadingAssetInfo.CallBackNull();
                }
            }
            catch (Exception e)
            {
                Debug.LogError("Exception when Loadasset(" + loadingAssetInfo.assetName + " from " + loadingAssetInfo.bundleName + ")\nException:" + e.Message + " " + e.StackTrace);
            }
        }
        // clear
        isCancelling = false;   //一个flag 预期在CancelLoadAsset用到
        // Order matters: the loader is marked idle before ClearNoRefAsset prunes the cache.
        isLoadingAsset = false; //load完成
        loadingAssetInfo = null;    
        // At the end of each drain, assets whose count is 0 or less are dropped, such as siblings
        // pre-cached for requests that were later cancelled.
        ClearNoRefAsset();  //清空没有引用count的存储
    }

    /// <summary>
    /// Pops the front request into loadingAssetInfo; LoadFile's loop condition ensures the queue is
    /// not empty. It returns false after answering a cache hit.
    /// </summary>
    private bool NeedLoadNextAssetFile()
    {
        loadingAssetInfo = loadAssetList.First.Value;
        loadAssetList.RemoveFirst();

        try
        {
            if (CheckHasAsset(loadingAssetInfo.assetName))
            {
                loadingAssetInfo.CallBack();
                return false;
            }
        }
        catch (Exception e)
        {
            Debug.LogError("Exception when Check Contran Asset(" + loadingAssetInfo.assetName + " in " + loadingAssetInfo.bundleName + ")\nException:" + e.Message + " " + e.StackTrace);
        }

        return true;
    }

    /// <summary>
    /// Returns false during splash or login, when the file exists locally, or when the offline
    /// debug switch is on (which logs); it returns true otherwise.
    /// </summary>
    private bool NeedDownload(string fileName)
    {
        // 如果是开始界面登录界面 那么资源必须存在本地
        if (Main.curState == GameState.GS_SPLASH
            || Main.curState == GameState.GS_LOGIN)
        {
            return false;
        }

        // 该文件如果本地存在 就返回false
        if (ResourceManager.GetInstance().CheckTheResExistLocal(fileName))
        {
            return false;
        }

        // 只要Debug静态成员离线开关打开 那么就不下载
        if (TDDebug.DonotCheckRes_WorkOffline)
        {
            Debug.LogError("Can't load file<" + fileName + "> Error:该文件不存在");
            return false;
        }

        return true;
    }

    /// <summary>
    /// Builds server + "/Res/" + path + checksum name from the sheet row, so downloads are
    /// addressed by checksum. It logs and returns null when the sheet has no row.
    /// </summary>
    private string GetDownloadURL(string fileName)
    {
        // 获取资源的下载地址
        AssetSheetOneLine mt = ResourceManager.GetInstance().GetMD5Content(fileName);
        if (mt != null)
        {
            Debug.Log("Download file<" + fileName + ">");
            //resouceServer+/Res/文件路径
            return DownloadManager.resouceServer + "/Res/" + mt.GetDownLoadMd5Path();
        }
        else
        {
            LoadFileFailed(loadingAssetInfo != null ? loadingAssetInfo.assetName : fileName, fileName, "serverMd5中沒有這個資源");
        }

        return null;
    }

    /// <summary>
    /// A single resource caches the bundle's mainAsset with one reference. A multi-asset bundle
    /// caches the GameObject named exactly like the request with one reference, and caches other
    /// matching GameObjects that queued requests name with zero references. For example, if
    /// p_achenguang_102 is queued behind _101, it is cached at 0 and becomes a hit when dequeued.
    /// </summary>
    bool LoadAssetBundle(AssetBundle ab)
    {
        bool loaded = false;
        if (ab == null)
        {
            Debug.LogError("www.assetBundle = null from " + loadingAssetInfo.bundleName);
            return loaded;
        }
        try
        {
            //判断是否单资源
            if (loadingAssetInfo.isSingleResource)
            {
                AddAsset(loadingAssetInfo.assetName, ab.mainAsset, 1);
                loaded = true;
            }
            else
            {
                UnityEngine.Object[] gos = ab.LoadAllAssets();

                for (int index = 0; index < gos.Length; index++)
                {
                    // Only GameObjects are considered; other object types in the bundle are
                    // skipped.
                    if (gos[index].GetType() != typeof(GameObject))
                        continue;

                    string assetName = gos[index].name;

                    if (assetName.Contains(loadingAssetInfo.matchName))
                    {
                        if (assetName.Equals(loadingAssetInfo.assetName))
                        {
                            AddAsset(assetName, gos[index], 1);
                            loaded = true;
                        }
                        else
                        {
                            foreach (LoadAssetInfo _cur in loadAssetList)
                            {
                                if (assetName.Equals(_cur.assetName))
                                {
                                    AddAsset(assetName, gos[index], 0);
                                }
                            }
                        }
                    }
                }
            }
        }
        catch (Exception e)
        {
            Debug.LogError("Exception when AddAsset, assetName=" + loadingAssetInfo.assetName + " from " + loadingAssetInfo.bundleName + "\nException:" + e.Message);
        }

        // Audio bundles stay loaded. Every other bundle is unloaded right after extraction, and
        // the extracted objects stay usable.
        if (loadingAssetInfo.abType == AssetBundleResType.Audio)
        {
            loadingAssetInfo.audioAssetbundle = ab;
            audioABundleList.Add(loadingAssetInfo);
        }
        else
        {
            ab.Unload(false);
            ab = null;
        }

        return loaded;
    }

    /// <summary>
    /// Unloads the battle UI bundle first, so only one UI bundle is held. There is no fallback
    /// location, and the callback runs whether or not the load succeeded.
    /// </summary>
    public IEnumerator LoadMainCityUI(StateChangeCallBack callback)
    {
        if (battleUIAssetBundle != null)
        {
            battleUIAssetBundle.Unload(false);
        }
        battleUIAssetBundle = null;
        //首先判断文件存储在outPackage还是StreamingAsset 然后拼接它的物理地址
        string filepath = AssetBundlePath.GetStreamingAssetbuddleResourcePath();
        if (ResourceManager.GetResPath(MAIN_CITY_UI) == AssetSheetOneLine.LoadArea.Persistent)
        {
            filepath = AssetBundlePath.GetOutPackagePath();
        }
        
        string Url = filepath + MAIN_CITY_UI;
        Url = MUtils.AdaptUrlForPlatform(Url);
        WWW www = new WWW(Url);

        yield return www;

        if (string.IsNullOrEmpty(www.error))
        {
            mainCityUIAssetBundle = www.assetBundle;
        }

        callback();
    }

    /// <summary>
    /// Returns a new instance of the named panel, or null if the bundle is not loaded or holds no
    /// such GameObject.
    /// </summary>
    public static GameObject LoadMainCityUIPanel(string name)
    {
        if (mainCityUIAssetBundle == null)
        {
            return null;
        }

        GameObject go = mainCityUIAssetBundle.LoadAsset<GameObject>(name);

        if (go == null)
        {
            return null;
        }

        return UnityEngine.Object.Instantiate(go);
    }

    /// <summary>
    /// Mirror of LoadMainCityUI: it releases the main-city UI bundle and loads the battle UI
    /// bundle.
    /// </summary>
    public IEnumerator LoadBattleUI(StateChangeCallBack callback)
    {
        if (mainCityUIAssetBundle != null)
        {
            mainCityUIAssetBundle.Unload(false);
        }
        mainCityUIAssetBundle = null;

        string filepath = AssetBundlePath.GetStreamingAssetbuddleResourcePath();
        if (ResourceManager.GetResPath(BATTLE_UI) == AssetSheetOneLine.LoadArea.Persistent)
        {
            filepath = AssetBundlePath.GetOutPackagePath();
        }

        string Url = filepath + BATTLE_UI;
        Url = MUtils.AdaptUrlForPlatform(Url);
        WWW www = new WWW(Url);

        yield return www;

        if (string.IsNullOrEmpty(www.error))
        {
            battleUIAssetBundle = www.assetBundle;
        }

        callback();
    }

    public static GameObject LoadBattleUIPanel(string name)
    {
        if (battleUIAssetBundle == null)
        {
            return null;
        }

        GameObject go = battleUIAssetBundle.LoadAsset<GameObject>(name);

        if (go == null)
        {
            return null;
        }

        return UnityEngine.Object.Instantiate(go);
    }

    /// <summary>
    /// Loads the manifest from a fixed streaming-assets path and unloads its bundle after
    /// extraction. The field stays null on failure, and the callback always runs.
    /// </summary>
    public IEnumerator LoadAssetbundleManifest(StateChangeCallBack callback)
    {
        uiAssetBundleManifest = null;

        string Url = "file://" + Application.streamingAssetsPath + "/TestAssetbundleS/TestAssetbundleS";
        Url = MUtils.AdaptUrlForPlatform(Url);
        WWW www = new WWW(Url);

        yield return www;

        if (string.IsNullOrEmpty(www.error))
        {
            AssetBundle ab = www.assetBundle;

            if (ab != null)
            {
                uiAssetBundleManifest = (AssetBundleManifest)ab.LoadAsset("assetbundlemanifest");
                ab.Unload(false);
            }
        }

        callback();
    }

    /// <summary>
    /// Tries the preferred location, then the other one, and keeps the bundle open in a static
    /// field. The callback runs even if both fail.
    /// </summary>
    public static IEnumerator LoadStaticDataCenter(StateChangeCallBack callback)
    {
        string filepath2 = string.Empty;
        string filepath = string.Empty;
        if (ResourceManager.GetResPath(STATIC_DATA_CENTER) == AssetSheetOneLine.LoadArea.Persistent)
        {
            filepath = AssetBundlePath.GetOutPackagePath();
            filepath2 = AssetBundlePath.GetStreamingAssetbuddleResourcePath();
        }
        else
        {
            filepath = AssetBundlePath.GetStreamingAssetbuddleResourcePath();
            filepath2 = AssetBundlePath.GetOutPackagePath();
        }

        string Url = filepath + STATIC_DATA_CENTER;

        Url = MUtils.AdaptUrlForPlatform(Url);
        WWW www = new WWW(Url);

        yield return www;

        if (string.IsNullOrEmpty(www.error))
        {
            staticDataCenterAssetBundle = www.assetBundle;
        }
        else
        {
            Debug.LogError("StaticDataCenter 没有在改在的地方，去备用地址寻找.");

            string Url2 = filepath2 + STATIC_DATA_CENTER;
            Url2 = MUtils.AdaptUrlForPlatform(Url2);
            www = new WWW(Url2);

            yield return www;

            if (string.IsNullOrEmpty(www.error))
            {
                staticDataCenterAssetBundle = www.assetBundle;
                Debug.LogError("StaticDataCenter在备用地址加载成功 " + Url2);
            }
            else
            {
                Debug.LogError("备用地址也没有找到资源");
            }
        }

        callback();
    }

    /// <summary>
    /// The first object stored under a name is kept; later calls only adjust the count. A refCount
    /// of 0 caches the object without claiming a reference.
    /// </summary>
    public void AddAsset(string assetName, UnityEngine.Object res, int refCount)
    {
        if (!assets.ContainsKey(assetName))
        {
            assets.Add(assetName, res);
        }

        if (assetRefCount.ContainsKey(assetName))
        {
            assetRefCount[assetName] += refCount;
        }
        else
        {
            assetRefCount.Add(assetName, refCount);
        }
    }

    // 删除引用个数
    public static void RemoveAssetRefCount(InstanceMark mark)
    {
        // Marks that never loaded are ignored; each of a loaded mark's asset names is released
        // with force.
        if (!mark.isLoaded)
            return;

        foreach (string name in mark.assetNames)
        {
            RemoveAssetRefCount(name);
        }
    }

    // 删除引用个数
    public static void RemoveAssetRefCount(string assetName, bool force = true)
    {
        // With force, it always decrements and records -1 for an unknown name. Without force, it
        // stops at 0 and ignores unknown names; for example, a count of 0 becomes -1 with force
        // and stays 0 without it.
        if (assetName == null)
        {
            Debug.LogError("RemoveAssetRefCount assetName=null");
            return;
        }

        if (assetRefCount.ContainsKey(assetName))
        {
            if (force || assetRefCount[assetName] > 0)
            {
                assetRefCount[assetName]--;
            }
        }
        else if (force)
        {
            assetRefCount.Add(assetName, -1);
        }
    }

    /// <summary>
    /// Only the cached object is removed; the count entry stays, so a later AddAsset adds to the
    /// old value, for example -1 + 1 = 0.
    /// </summary>
    public void ClearNoRefAsset()
    {
        foreach (string assetName in assetRefCount.Keys)
        {
            if (assetRefCount[assetName] <= 0)
            {
                assets.Remove(assetName);
            }
        }
    }

    // 清理资源
    public static void ClearAsset()
    {
        // Unloads unused engine assets and collects garbage first. The progress counters are reset
        // only when no load is running.
        Resources.UnloadUnusedAssets();
        System.GC.Collect();

        if (isLoadingAsset)//如果还在加载就报错
        {
            Debug.LogError("ClearAsset Error: load asset is not over.");
            return;
        }
        loadingAssetCount = loadingAssetDoneCount = 0;
    }

    /// <summary>
    /// The same unload and collection as ClearAsset, without touching the counters.
    /// </summary>
    public static void CheckIfInLoading_GC()
    {
        Resources.UnloadUnusedAssets();
        System.GC.Collect();
    }


    #region 注册临时资源
    //预制 3D模型
    public int RegistTemporaryAsset(GameObject obj)
    {
        // The dictionary is created on first use. The instance ID is the handle for
        // UnRegistTemporaryAsset, and registering the same object twice returns the same ID.
        if (TemporaryAssetDic == null)
        {
            TemporaryAssetDic = new Dictionary<int, GameObject>();
        }
        int instanceId = obj.GetInstanceID();
        if (!TemporaryAssetDic.ContainsKey(instanceId))
        {
            TemporaryAssetDic.Add(instanceId, obj);
        }

        return instanceId;
    }

    public void UnRegistTemporaryAsset(int uniqueID)
    {
        // Destroys the registered object and forgets it; unknown IDs are ignored.
        if (TemporaryAssetDic != null && TemporaryAssetDic.ContainsKey(uniqueID))
        {
            GameObject.Destroy(TemporaryAssetDic[uniqueID]);
            TemporaryAssetDic.Remove(uniqueID);
        }
    }

    public void PreloadTemporaryAsset()
    {
        // Caches the two temporary assets so the names passed by CallBackTemporaryAsset can be
        // looked up later.
        LoadAsset("temporaryAsset_Model");
        LoadAsset("temporaryAsset_Texture");
    }
    #endregion
}
