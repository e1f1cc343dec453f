/*
 * Runs the infinite tower scene, showing up to three boss models on the level's tower marks. It
 * tracks loads in two bitmasks, with one bit per slot. loadingBosses marks slots whose asset load
 * is still pending. setModeGrayFlag marks loaded models that Update still has to colour or gray
 * out. CreateBosses clears the old models and starts loads through LoadModel, and each slot's
 * callback ends in OnModelLoaded. Update finishes the appearance work one slot per frame.
 * BackToCity only sets a flag, and Update returns to the city once loading has stopped.
 */
using UnityEngine;

public class LevelManagerInfiniteTower : LevelManagerBase
{
    public static LevelManagerInfiniteTower instance = null;

    /// <summary>
    /// Bit i is set while slot i's model is loading. Example: slots 0 and 2 pending gives 0b101 =
    /// 5.
    /// </summary>
    int loadingBosses = 0;
    /// <summary>
    /// Both arrays are indexed by tower slot 0–2 and match towerMarkList positions.
    /// </summary>
    GameObject[] bossModelList = new GameObject[3];
    string[] bossAssetBundleNames = new string[3];

    /// <summary>
    /// Bit i is set once slot i's model exists but has not yet been given its gray state.
    /// </summary>
    int setModeGrayFlag = 0;

    bool isBackToCity = false;

    void Awake()
    {
        instance = this;

    }

    void OnDestroy()
    {
        instance = null;
    }

    public override void InitUIPanel()
    {
        if (UIPanelManagerLocal.instance != null)
        {
            UIPanelManagerLocal.Release();
        }
    }

    public override void Release(bool half = false)
    {
        base.Release(half);
        // instance is cleared here as well as in OnDestroy.
        instance = null;

        ReleaseBossAssetBundleRef(); // 释放Boss模型的引用   
    }

    /// <summary>
    /// Each recorded bundle drops one reference, and its entry is nulled so a second call does not
    /// release it again. Unused assets are unloaded afterwards.
    /// </summary>
    void ReleaseBossAssetBundleRef()
    {
        for (int i = 0; i < bossAssetBundleNames.Length; i++)
        {
            if (bossAssetBundleNames[i] != null)
            {
                AssetBundleLoader.RemoveAssetRefCount(bossAssetBundleNames[i]);
                bossAssetBundleNames[i] = null;
            }
        }
        Resources.UnloadUnusedAssets();
    }

    public override void StartLevel()
    {
        // Resets isGoingToFight before the tower panel opens and boss creation is asked for.
        InfiniteTowerDataCenter.isGoingToFight = false;

        AudioMgr.PlayBackGround(100005, true);
        UIPanelManagerLocal.instance.OpenPanel("City/InfiniteTowerPanel");
        InfiniteTowerDataCenter.CreateBossModels();
    }

    /// <summary>
    /// Handles at most one slot per frame, lowest bit first. Example: flag 6 (slots 1 and 2)
    /// handles slot 1 and leaves 4, and slot 2 follows next frame. A bit whose model is still null
    /// stays set and is tried again each frame.
    /// </summary>
    public void Update()
    {
        if (setModeGrayFlag > 0)
        {
            int bossIndex = 0;
            if ((setModeGrayFlag & 1) == 1)
            {
                bossIndex = 0;
            }
            else if ((setModeGrayFlag & 2) == 2)
            {
                bossIndex = 1;
            }
            else if ((setModeGrayFlag & 4) == 4)
            {
                bossIndex = 2;
            }

            if (bossModelList[bossIndex] != null)
            {
                setModeGrayFlag = setModeGrayFlag & ~(1 << bossIndex);
                // Only the boss at climbInfo.pass keeps its colour. Example: pass 2 keeps slot 1
                // in colour and grays slots 0 and 2.
                SetModelGray(InfiniteTowerDataCenter.climbInfo.pass != bossIndex + 1, bossIndex);
            }
        }

        if (isBackToCity)
        {
            // The panel closes and the city starts only after asset loading has finished and no
            // loading screen is active.
            if (AssetBundleLoader.IsLoadAssetOver() && !LoadingManager.IsLoading())
            {
                isBackToCity = false;
                UIPanelManagerLocal.instance.ClosePanel("City/InfiniteTowerPanel", true);
                Main.StartCityScene();
            }
        }
    }

    public void CreateBosses()
    {
        // Returns without doing anything while any load is pending, and logs the pending mask in
        // binary.
        if (loadingBosses > 0)
        {
            Debug.Log("bosses is creating: " + System.Convert.ToString(loadingBosses, 2));
            return;
        }

        for (int i = 0; i < bossModelList.Length; i++)
        {
            if (bossModelList[i] != null)
            {
                Destroy(bossModelList[i]);
                bossModelList[i] = null;
            }
        }
        ReleaseBossAssetBundleRef();

        if (levelInfo.towerMarkList == null)
        {
            Debug.LogError("There is no towerMarks to show bosses");
            return;
        }
        // A lastresult of 0 hides every mark's parent object and loads no bosses. Any other value
        // shows the marks again.
        if (InfiniteTowerDataCenter.climbInfo.lastresult == 0)
        {
            foreach (TowerMark t in levelInfo.towerMarkList)
            {
                t.transform.parent.gameObject.SetActive(false);
            }
            return;
        }
        else
        {
            foreach (TowerMark t in levelInfo.towerMarkList)
            {
                t.transform.parent.gameObject.SetActive(true);
            }
        }
        System.Collections.Generic.List<Pass> passRoleList = InfiniteTowerDataCenter.floorInfo.passRoleList;
        if (passRoleList.Count > 0)
        {
            // Covers slots up to the shorter of marks and passRoleList. Slots the player has
            // already passed are skipped. Example: pass 2 skips i=0 (2 > 1) and loads i=1 and i=2.
            for (int i = 0; i < levelInfo.towerMarkList.Count && i < passRoleList.Count; i++)
            {
                if (InfiniteTowerDataCenter.climbInfo.pass > i + 1)
                {
                    continue;
                }
                HeroTemplateVO heroVO = StaticDataCenter.GetHeroTemplate(passRoleList[i].passRole);
                if (heroVO != null)
                {
                    LoadModel(heroVO.model, i);
                }
            }
        }
    }

    /// <summary>
    /// Model IDs of 0 or less, or an empty bundle name, load nothing. The pending bit is set before
    /// the request. A separate callback for each slot carries the index, because the loader only
    /// returns the asset name.
    /// </summary>
    public void LoadModel(int modelID, int index)
    {
        if (modelID > 0)
        {
            string bossModelAssetBundleName = InstanceMarkManager.GetAssetBundleNameByResourseId(modelID);
            if (!string.IsNullOrEmpty(bossModelAssetBundleName))
            {
                loadingBosses |= 1 << index;

                if (index == 0)
                {
                    AssetBundleLoader.GetInstance().LoadAsset(bossModelAssetBundleName, OnBossAModelLoaded);
                }
                if (index == 1)
                {
                    AssetBundleLoader.GetInstance().LoadAsset(bossModelAssetBundleName, OnBossBModelLoaded);
                }
                if (index == 2)
                {
                    AssetBundleLoader.GetInstance().LoadAsset(bossModelAssetBundleName, OnBossCModelLoaded);
                }
            }
        }
    }
    public void OnBossAModelLoaded(string assetName)
    {
        OnModelLoaded(0, assetName);
    }
    public void OnBossBModelLoaded(string assetName)
    {
        OnModelLoaded(1, assetName);
    }
    public void OnBossCModelLoaded(string assetName)
    {
        OnModelLoaded(2, assetName);
    }
    /// <summary>
    /// The pending bit is cleared and the bundle name recorded even when the asset is missing, so
    /// ReleaseBossAssetBundleRef still drops the reference. A found model is made a child of the
    /// slot's mark, its local transform is reset, and the slot is queued for Update.
    /// </summary>
    public void OnModelLoaded(int index, string assetName)
    {
        if (!Main.IsInTower())
        {
            Debug.LogError("InfinteTower: model is loaded, but it's not in tower now !!!");
            return;
        }

        loadingBosses &= ~(1 << index);
        bossAssetBundleNames[index] = assetName;

        if (AssetBundleLoader.assets.ContainsKey(assetName))
        {
            Object model = AssetBundleLoader.assets[assetName];
            GameObject m = (GameObject)Instantiate(model);
            m.transform.parent = levelInfo.towerMarkList[index].transform;
            m.transform.localPosition = Vector3.zero;
            m.transform.localRotation = Quaternion.identity;
            m.transform.localScale = Vector3.one;
            bossModelList[index] = m;

            setModeGrayFlag |= (1 << index);
        }
        else
        {
            Debug.LogError(gameObject.name + " assets not ContainsKey " + assetName);
        }
    }
    /// <summary>
    /// Out-of-range or empty slots are ignored. _IsGray is set to 2 for gray or 0 for colour on the
    /// first material of every renderer under the mark's parent, not just the model. Graying hides
    /// all particle systems there. Colouring adds a ModelPose and starts pose 'A'.
    /// </summary>
    public void SetModelGray(bool gray, int bossIndex)
    {
        if (bossIndex >= bossModelList.Length || bossIndex < 0)
        {
            return;
        }
        if (bossModelList[bossIndex] == null)
        {
            return;
        }
        float grayness = 0;
        if (gray)
        {
            grayness = 2;
        }
        Transform bossTransform = bossModelList[bossIndex].transform.parent.parent;

        SkinnedMeshRenderer[] renderer = bossTransform.GetComponentsInChildren<SkinnedMeshRenderer>();
        foreach (SkinnedMeshRenderer r in renderer)
        {
            r.materials[0].SetFloat("_IsGray", grayness);
        }

        MeshRenderer[] meshRenderer = bossTransform.GetComponentsInChildren<MeshRenderer>();
        foreach (MeshRenderer r in meshRenderer)
        {
            r.materials[0].SetFloat("_IsGray", grayness);
        }

        if (gray)
        { // 隐藏摆设的各种特效
            ParticleSystem[] effects = bossTransform.GetComponentsInChildren<ParticleSystem>();
            foreach (ParticleSystem effect in effects)
            {
                effect.gameObject.SetActive(false);
            }
        }
        else
        {
            ModelPose pose = bossModelList[bossIndex].AddComponent<ModelPose>();
            pose.StartModelPos('A');
        }
    }

    /// <summary>
    /// Pending asset loads are cancelled. Update waits for loading to stop before leaving for the
    /// city.
    /// </summary>
    public void BackToCity()
    {
        AssetBundleLoader.CancelLoadAsset();
        isBackToCity = true;
    }
}
