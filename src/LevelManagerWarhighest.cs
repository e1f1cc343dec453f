/*
 * Runs the Warhighest boss-selection scene. CreateBosses loads one boss model per entry of the
 * current week into the EnhanceShow slots, up to seven, through asynchronous asset-bundle loads.
 * Pending loads are tracked as bits in loadingBosses, and each finished model sets a bit in
 * setModeGrayFlag, which Update turns into a gray or colored display based on the entry's isOpen.
 * When the last load finishes, the scene reopens the last entered level or selects the first one.
 * BackToCity waits for loading to stop before switching scenes.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

public class LevelManagerWarhighest : LevelManagerBase
{
    /// <summary>
    /// Set in Awake and cleared in OnDestroy and Release.
    /// </summary>
    public static LevelManagerWarhighest instance = null;

    bool isBackToCity;
    /// <summary>
    /// Example: bosses 0 and 2 still loading gives binary 101, which is 5. CreateBosses refuses to
    /// start while this is nonzero.
    /// </summary>
    int loadingBosses = 0;//位与运算,表示创建第几个
    /// <summary>
    /// Indexed like the EnhanceShow slots; seven matches the seven load callbacks in LoadModel.
    /// </summary>
    GameObject[] bossModelList = new GameObject[7];
    /// <summary>
    /// Names of bundles whose reference this scene holds. Each name is nulled once released so it
    /// is never released twice.
    /// </summary>
    string [] bossAssetBundleNames = new string[7];

    WarhighestPveUIpanel warhighestmainPanel;

    /// <summary>
    /// Bit i is set when model i has been instantiated but still needs SetModelGray; Update clears
    /// it.
    /// </summary>
    int setModeGrayFlag = 0;
    /// <summary>
    /// Static, so the selection outlives this instance.
    /// </summary>
    static int selectedIndex = 0;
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
            UIPanelManagerLocal.Release();

        this.warhighestmainPanel = UIPanelManagerLocal.instance.OpenPanel("WarHighest/WarHighestPveUIpanel") as WarhighestPveUIpanel;
    }

    /// <summary>
    /// Drops the static instance and the boss bundle references after the base release.
    /// </summary>
    public override void Release(bool half = false)
    {
        base.Release(half);
        instance = null;
        ReleaseBossAssetBundleRef();
    }

    void ReleaseBossAssetBundleRef()
    {
        for (int i = 0; i < bossAssetBundleNames.Length; i++)
        {
            if (bossAssetBundleNames[i] != null)
            {
                AssetBundleLoader.RemoveAssetRefCount(this.bossAssetBundleNames[i], true);
                bossAssetBundleNames[i] = null;
            }
        }

        // Frees assets that are no longer referenced after the releases above.
        Resources.UnloadUnusedAssets();
    }

    public override void StartLevel()
    {
        AudioMgr.PlayBackGround(100005, true);
        Debug.Log("open main panel here");

        CreateBosses();
    }

    public void Update()
    {
        // Handles one model per frame: picks a pending index from setModeGrayFlag and, once that
        // model exists, clears its bit. The model is grayed when the week's entry at that index
        // isn't open.
        if (setModeGrayFlag > 0)
        {
           
            int index = 0;          
            if ((setModeGrayFlag & 1) == 1)
                index = 0;
            else if ((setModeGrayFlag & 2) == 2)
                index = 1;
            else if ((setModeGrayFlag & 4) == 4)
                index = 2;
            else if ((setModeGrayFlag & 8) == 8)
                index = 3;
            else if ((setModeGrayFlag & 16 + 6) == 16)
                index = 4;
            else if ((setModeGrayFlag & 32 + 18) == 32)
                index = 5;
            else if ((setModeGrayFlag & 64 + 36) == 64)
                index = 6;
            if (bossModelList[index] != null)
            {
                setModeGrayFlag &= ~ (1 << index);

                var templist = WarhighestDataCenter.GetCurweekend();
                SetModelGray(templist[index].isOpen == 0, index);
            }
        }

        // The scene switch waits until asset loading and any loading screen have finished;
        // BackToCity has already cancelled outstanding loads.
        if (isBackToCity && AssetBundleLoader.IsLoadAssetOver() && !LoadingManager.IsLoading())
        {
            isBackToCity = false;
            Debug.Log("close main panel here");
            Main.SetChangeScenePanel("City/CompetitiveEntranceUIpanel", 1);
            Main.StartCityScene();
        }
    }

    /// <summary>
    /// Ignores calls while any load is pending, then destroys the previous models and releases
    /// their bundles before loading new ones. The logged mask is printed in binary; for example, 5
    /// prints 101.
    /// </summary>
    public void CreateBosses()
    {
        if (loadingBosses>0)
        {
            Debug.Log("bosses is creating: " +System.Convert.ToString(loadingBosses,2));
            return;
        }

        for (int i = 0; i < bossModelList.Length; i++)
        {
            if (bossModelList[i] != null)
            {
                UnityEngine.Object.Destroy(bossModelList[i]);
                bossModelList[i] = null;
            }
        }

        ReleaseBossAssetBundleRef();

        if (EnhanceShow.instance == null || EnhanceShow.instance.modelList.Count == 0)
        {
            Debug.LogError("There is no model pos to show bosses");
            return;
        }

        List<WarhighestBean> weekend = WarhighestDataCenter.GetCurweekend();
        if (weekend.Count > 0)
        {
            // Loads only as many bosses as there are display slots; for example, 5 entries and 3
            // slots load indices 0 to 2.
            for (int i = 0; i < weekend.Count && i<EnhanceShow.instance.modelList.Count; i++)
            {
                MonsterTemplateVO template = MonsterTemplateVODataCenter.GetTemplateVO(weekend[i].bossId, true);
                if (template != null)
                {
                    LoadModel(template.model, i);
                }
            }
        }
    }


    /// <summary>
    /// Sets the pending bit before the load starts, so CreateBosses and OnModelLoaded see it.
    /// Models with an ID of 0 or below, or without a bundle name, are skipped and set no bit. Each
    /// index gets its own handler from the table because the loader's callback passes only the
    /// asset name.
    /// </summary>
    public void LoadModel(int modelID, int index)
    {
        if (modelID > 0)
        {
            string assetName = InstanceMarkManager.GetAssetBundleNameByResourseId(modelID);
            if (!string.IsNullOrEmpty(assetName))
            {
                this.loadingBosses |= (1 << index);
                AssetBundleLoader.LoadFileFinish[] handlers = {
                     new AssetBundleLoader.LoadFileFinish(OnBossAModelLoaded),
                     new AssetBundleLoader.LoadFileFinish(OnBossBModelLoaded),
                     new AssetBundleLoader.LoadFileFinish(OnBossCModelLoaded),
                     new AssetBundleLoader.LoadFileFinish(OnBossDModelLoaded),
                    new AssetBundleLoader.LoadFileFinish(OnBossEModelLoaded),
                    new AssetBundleLoader.LoadFileFinish(OnBossFModelLoaded),
                    new AssetBundleLoader.LoadFileFinish(OnBossGModelLoaded)
                                                          };

                AssetBundleLoader.GetInstance().LoadAsset(assetName, handlers[index], TemporaryAssetType.Null);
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
    public void OnBossDModelLoaded(string assetName)
    {
        OnModelLoaded(3, assetName);
    }
    public void OnBossEModelLoaded(string assetName)
    {
        OnModelLoaded(4, assetName);
    }
    public void OnBossFModelLoaded(string assetName)
    {
        OnModelLoaded(5, assetName);
    }
    public void OnBossGModelLoaded(string assetName)
    {
        OnModelLoaded(6, assetName);
    }
    /// <summary>
    /// Clears the pending bit and records the bundle name even when the asset is missing, so its
    /// reference is still released later. A found asset is placed in slot index at double scale and
    /// queued for SetModelGray.
    /// </summary>
    public void OnModelLoaded(int index, string assetName)
    {
        this.loadingBosses &= ~(1 << index);
        bossAssetBundleNames[index] = assetName;
        if (AssetBundleLoader.assets.ContainsKey(assetName))
        {
            UnityEngine.Object asset = AssetBundleLoader.assets[assetName];
            GameObject gameObject = UnityEngine.Object.Instantiate(asset) as GameObject;
            gameObject.transform.parent = EnhanceShow.instance.modelList[index].myTrans;
            gameObject.transform.localPosition = Vector3.zero;
            gameObject.transform.localRotation = Quaternion.identity;
            gameObject.transform.localScale = new Vector3(2, 2, 2);
            this.bossModelList[index] = gameObject;
            setModeGrayFlag |= (1 << index);
            

            // Only the last load to finish gets here. curEnterLevelID is one-based: level 3
            // repositions to slot 2 and opens the choose panel for it. With no level entered, the
            // first level is selected.
            if (loadingBosses == 0)
            {
                if (WarhighestDataCenter.curEnterLevelID > 0)
                {
                    EnhanceShow.instance.ReSetPosition(WarhighestDataCenter.curEnterLevelID - 1);
                    UIPanelManagerLocal.instance.OpenPanel("WarHighest/WarHighestChoosePanel", WarhighestDataCenter.curEnterLevelID-1);
                }
                else
                {                 
                    SelectedOnLevel(0);
                }
 
            }
        }
        else
        {
            Debug.LogError(base.gameObject.name + " assets not ContainsKey " + assetName);
        }
    }

    //置第index个灰度,0为有色
    public void SetModelGray(bool gray, int bossIndex)
    {
        // Sets the shader's _IsGray to 2 for gray or 0 for color on the first material of every
        // mesh and skinned mesh renderer. Gray also hides particle effects and stops the
        // animation; color adds a ModelPose and plays the animation.
        if (bossIndex >= bossModelList.Length || bossIndex<0)
            return;

        if (bossModelList[bossIndex] == null)
            return;

        float val = 0.0f;
        if (gray) val = 2;
        Transform child = bossModelList[bossIndex].transform;
        SkinnedMeshRenderer[] ms = child.GetComponentsInChildren<SkinnedMeshRenderer>();
        foreach (SkinnedMeshRenderer m in ms)
        {
            // Renderer.materials returns per-renderer material instances, so the change affects
            // only this model.
            m.materials[0].SetFloat("_IsGray", val);
        }
        MeshRenderer[] ms1 = child.GetComponentsInChildren<MeshRenderer>();
        foreach (MeshRenderer m in ms1)
        {
            m.materials[0].SetFloat("_IsGray", val);
        }

        if (gray)
        {
            ParticleSystem[] es = child.GetComponentsInChildren<ParticleSystem>();
            foreach (ParticleSystem e in es)
            {
                e.gameObject.SetActive(false);
            }
            bossModelList[bossIndex].GetComponentInChildren<Animation>().playAutomatically = false;
            bossModelList[bossIndex].GetComponentInChildren<Animation>().Stop();
        }
        else
        {
            ModelPose modelPos = bossModelList[bossIndex].AddComponent<ModelPose>();
            modelPos.StartModelPos('A');
            bossModelList[bossIndex].GetComponentInChildren<Animation>().Play();
        }
    }

    /// <summary>
    /// Only flags the switch; Update performs it once the loader and the loading screen are idle.
    /// </summary>
    public void BackToCity()
    {
        AssetBundleLoader.CancelLoadAsset();
        isBackToCity = true;
    }

    /// <summary>
    /// selectedIndex is updated even when no level data exists for the index.
    /// </summary>
    public void SelectedOnLevel(int index)
    {
        WarhighestBean beanInfo = WarhighestDataCenter.GetWarhighestLevelDataByIndex(index);
        if (beanInfo != null)
        {
            warhighestmainPanel.SetCurLevelInfo(beanInfo.levelId);
        }

        selectedIndex = index;
    }

    /// <summary>
    /// Clicks on levels other than the selected one do nothing; a second click on the selected
    /// level acts. An open level shows the choose panel and a closed one shows a tip with its level
    /// number. A level without data requests wave index + 1 from the server and opens the panel
    /// anyway.
    /// </summary>
    public void ClickOneLevel(int index)
    {
        if (index == selectedIndex)
        {
            Debug.Log("点击的是选中的关卡");
            WarhighestBean beanInfo = WarhighestDataCenter.GetWarhighestLevelDataByIndex(selectedIndex);
            if (beanInfo != null)
            {
                if (beanInfo.isOpen == 1)
                {
                    UIPanelManagerLocal.instance.OpenPanel("WarHighest/WarHighestChoosePanel", index);
                }
                else
                {
                    //今天还未开启后续闯关
                    string text = string.Format(StormLocalization.Get("WARHIGHEST_OPENTIPS_WHATDAY"), MUtils.GetUPPERNum(beanInfo.levelId));
                    UIPopTipsManager.PopText(text, true, "ffffff");
                }
            }
            else
            {
                WarhighestCGMessage.CG_WarHighest_Wave(index + 1, true);
                UIPanelManagerLocal.instance.OpenPanel("WarHighest/WarHighestChoosePanel", index);
            }
        }
    }

}
