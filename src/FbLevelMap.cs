/*
 * Drives one chapter's level map. Open picks the level mark for a difficulty, starts an async load
 * of the level's map model, binds the fixed pool of levelNormalItems to the mark's item marks, and
 * fills each item with stage data for that difficulty. A static instance points at the live map so
 * other components can check that one exists. Each frame, Update advances the unlock effect of
 * openItem until it reports done. Close destroys the loaded model, hides the mark and unlinks
 * every item.
 */
using UnityEngine;
using System.Collections.Generic;


// 关卡章节UI控制。每张章节图是一级目录。

[ExecuteInEditMode]
public class FbLevelMap : MonoBehaviour {

    public const int TEXTURE_NORMAL_BG_ID = 9210000;   // 地图背景资源
    public const int TEXTURE_SPECIAL_BG_ID = 9220000;
    public const int TEXTURE_NIGHTMARE_BG_ID = 9230000;

    public UITextureCtrl textureBgCtrl;
    public UIParticleEffect effectOpenLevel;
    [HideInInspector]
    public GameObject lblNumber;
    [HideInInspector]
    public GameObject lblName;

    public int chapterID;                                           // 当前章节ID
    public int levelID;                                             // 当前关卡ID
    public GameObject prefabRoadPoint;
    public FbLevelNormalItem[] levelNormalItems;

    private GameObject levelMapObj;                                 // 当前加载的关卡模型对象
    public FbLevelMark myLevelMark;                                 // 当前加载的关卡对象

    /// <summary>
    /// Set in Awake and cleared in OnDestroy. FbLevelMark.Open returns early while it is null.
    /// </summary>
    public static FbLevelMap instance;                              // 当前关卡地图是否存在

    /// <summary>
    /// Holds the item whose unlock effect is running. While it is non-null and still playing,
    /// OpenLevelStart does nothing.
    /// </summary>
    public FbLevelNormalItem openItem;                              // 开启的节点

    void Awake()
    {
        instance = this;
    }

    void OnDestroy()
    {
        instance = null;
    }

    //----------------------------------------------------------
    // 开始显示特效
    //----------------------------------------------------------
    public void OpenLevelStart(int index)
    {
        // Assigning here lets FbLevelMark.Open proceed even if this is called before Awake has
        // run.
        if (instance == null)
            instance = this;

        // A second request while the current effect is still playing is dropped, not queued.
        if (openItem != null && openItem.isPlayingOpenEffect)
            return;

        // Precondition: index must be a valid position in levelNormalItems.
        openItem = levelNormalItems[index];
        openItem.Hide(false);
        openItem.PlayOpenEffect(index);
    }
    //----------------------------------------------------------
    // 特效显示完，后继动作
    //----------------------------------------------------------
    public void OpenLevelEnd()
    {
        openItem = null;
    }

    void Update()
    {
        // UpdateOpenEffect advances the effect by the frame time and returns true when it has
        // finished. OpenLevelEnd then frees the slot.
        if (openItem != null && openItem.UpdateOpenEffect(Time.deltaTime))
        {
            OpenLevelEnd();
        }
    }

    //----------------------------------
    // 打开某个关卡
    //----------------------------------
    public void Open(int level, EmFbDifficulty difficulty)
    {
        // Elite and nightmare marks are looked up per chapter, which is the level divided by 100:
        // level 1203 gives chapter 12. Normal marks are looked up per level.
        switch (difficulty)
        {
            case EmFbDifficulty.Elite:
                myLevelMark = FbLevelLoadResources.GetEliteLevelMark(level / 100);
                break;
            case EmFbDifficulty.Nightmare:
                myLevelMark = FbLevelLoadResources.GetNightmareLevelMark(level / 100);
                break;
            default:
                myLevelMark = FbLevelLoadResources.GetFbLevelMark(level);
                break;
        }

        if (myLevelMark == null)
        {
            Debug.LogError("FBLevelMark is null!!!!! levelID: " + level + " difficult: " + difficulty.ToString());
            return;
        }
        
        // Drops any unlock effect left unfinished from the previous level.
        openItem = null;
        InitNewLevel(level);
        // Linking must come before myLevelMark.Open, because Open builds road points from each
        // item mark's linked item.
        LinkItemMark(myLevelMark.itemMarks);
        myLevelMark.Open();
        myLevelMark.EnableGuideMountPoints(false);
        if (difficulty == EmFbDifficulty.Normal)
        {
            SetLevelItemsNormal();
        }
        else if (difficulty == EmFbDifficulty.Elite)
        {
            SetWaveItemsElite();
        }
        else
        {
            SetWaveItemsNightmare();
        }
        // Runs for every difficulty, after the difficulty-specific binding, and applies
        // normal-stage effects against maxWave.
        SetLevelItemsState();
        
    }
    //----------------------------------
    // 关闭当前关卡
    //----------------------------------
    public void Close()
    {
        // Precondition: a successful Open, since myLevelMark is used without a null check.
        if (levelMapObj != null)
        {
            UnityEngine.Object.Destroy(levelMapObj);
        }
        myLevelMark.Close();
        myLevelMark = null;
        ClearLinkMark();
    }

    //----------------------------------
    // 加载新的关卡
    //----------------------------------
    public void InitNewLevel(int level)
    {
        // Level IDs carry the chapter in their hundreds digits, so 1203 gives chapterID 12.
        chapterID = level / 100;
        levelID = level;

        BattleLevelInfoVO battleVO = BattleLevelInfoVODataCenter.GetTemplateVO(levelID, true);
        if (battleVO == null)
            return;

        // 隐藏上一张前景地图
        if ((bool)levelMapObj)
        {
            // The old model is only hidden here. LevelMapLoaded destroys it once the new asset
            // arrives.
            levelMapObj.SetActive(false);
        }
        
        // Loading is asynchronous. LevelMapLoaded runs with the asset name once the bundle asset
        // is available.
        AssetBundleLoader.GetInstance().LoadAsset(battleVO.modelName, LevelMapLoaded, TemporaryAssetType.Null);
    }
    //----------------------------------
    // 加载新的关卡结束
    //----------------------------------
    void LevelMapLoaded(string assetname)
    {
        // levelID is read again at callback time, so it reflects the most recent InitNewLevel.
        BattleLevelInfoVO battleVO = BattleLevelInfoVODataCenter.GetTemplateVO(levelID, true);
        if (battleVO == null)
            return;

        // 删除上个对象
        if (levelMapObj != null)
            GameObject.Destroy(levelMapObj);

        levelMapObj = UnityEngine.Object.Instantiate(AssetBundleLoader.assets[assetname]) as GameObject;
        // Parenting under this map and resetting the scale to one keeps the model in the map's
        // local space.
        levelMapObj.transform.parent = transform;
        levelMapObj.transform.localScale = Vector3.one;
        levelMapObj.SetActive(true);
    }
    //----------------------------------
    // 编辑链接到指定的Mark
    //----------------------------------
    public void LinkItemMark(FbLevelItemMark[] itemMarks)
    {
        // Items and marks are paired by index. Surplus items are deactivated, and surplus marks
        // stay unlinked.
        for (int i = 0; i < levelNormalItems.Length; ++i)
        {
            if (i < itemMarks.Length)
            {
                levelNormalItems[i].LinkMark(itemMarks[i]);
            }
            else
            {
                levelNormalItems[i].gameObject.SetActive(false);
            }
        }
    }

    //----------------------------------
    // 清除关联的Mark
    //----------------------------------
    public void ClearLinkMark()
    {
        foreach (FbLevelNormalItem item in levelNormalItems)
        {
            // Passing null to every item undoes LinkItemMark.
            item.LinkMark(null);
        }
    }
    //----------------------------------
    // 开启特效
    //----------------------------------
    public void PlayOpenEffect(int index)
    {
        // Out-of-range indices and a missing effect are ignored. Otherwise the single shared
        // effect is moved onto the item and played.
        if (index >= 0 && index < levelNormalItems.Length)
        {
            if (effectOpenLevel != null)
            {
                effectOpenLevel.transform.position = levelNormalItems[index].transform.position;
                effectOpenLevel.Play();
            }
        }
    }

  
    public void SetWaveItemsNightmare()
    {
        List<int> stageList = StaticDataCenter.GetBattleNightmaresInChapter(chapterID);

        // Null means the chapter has no nightmare stages configured. The marks are then left
        // unbound.
        if (stageList == null)
        {
            Debug.LogError("=====开发辅助：没有配噩梦关卡，章节 = " + chapterID);
            return;
        }
        // Binds stage i to mark i, up to the shorter of the two lists, together with the role's
        // maxHardWave.
        for (int i = 0; i < stageList.Count && i < myLevelMark.itemMarks.Length; ++i)
        {
            FbLevelItemMark item = myLevelMark.itemMarks[i];
            item.SetNightmareWaveInfo(stageList[i], RoleDataCenter.roleInfoData.roleWarBean.maxHardWave);
        }
    }

    //----------------------------------
    // 绑定精英关卡id及数据
    //----------------------------------
    public void SetWaveItemsElite()
    {
        List<int> stageList = StaticDataCenter.GetBattleSpecialsInChapter(chapterID);

        // Elite counterpart of the nightmare binding. It uses maxWaveEssence and has no null check
        // on the list.
        for (int i = 0; i < stageList.Count && i < myLevelMark.itemMarks.Length; ++i)
        {
            FbLevelItemMark item = myLevelMark.itemMarks[i];
            item.SetEliteWaveInfo(stageList[i], RoleDataCenter.roleInfoData.roleWarBean.maxWaveEssence);
        }
    }

    //----------------------------------
    // 绑定常规关卡id并显示数据
    //----------------------------------
    public void SetLevelItemsNormal()
    {
        // Normal stage IDs are derived rather than looked up: ten per level, levelID*100 + 1 to
        // 10. Level 1203 gives 120301 to 120310.
        List<int> stageList = new List<int>();
        for (int i = 1; i <= 10; i++)
        {
            stageList.Add(levelID * 100 + i);
        }
        int maxWave = RoleDataCenter.roleInfoData.roleWarBean.maxWave;
        // At most ten marks receive data, even if the mark has more.
        for (int i = 0; i < stageList.Count && i < myLevelMark.itemMarks.Length; ++i)
        {
            FbLevelItemMark item = myLevelMark.itemMarks[i];
            item.SetNormalLevelInfo(stageList[i], RoleDataCenter.roleInfoData.roleWarBean.maxWave, maxWave);
        }
    }

    public void SetLevelItemsState()
    {
        // Rebuilds the same ten stage IDs as SetLevelItemsNormal, this time to set effects.
        List<int> stageList = new List<int>();
        for (int i = 1; i <= 10; i++)
        {
            stageList.Add(levelID * 100 + i);
        }
        for (int i = 0; i < stageList.Count && i < myLevelMark.itemMarks.Length; ++i)
        {
            FbLevelItemMark item = myLevelMark.itemMarks[i];

            item.SetNormalLevelEffect(stageList[i], RoleDataCenter.roleInfoData.roleWarBean.maxWave);
        }
    }

    /// <summary>
    /// 点击建军令按钮进入FB行军阶段
    /// </summary>
    public void OnFight()
    {
        // Forwards to the wave detail panel's fight handler, so that panel's instance must exist.
        FbWaveDetailPanel.instance.OnBtnFightClicked();
    }

    


}
