/*
 * Manages one hero placement point on the battle map. This covers its base visual, click collider
 * and selection state, the prompt shown while empty, the placed hero's job effect and the melee
 * guard position. Awake reads the id from TowerMark, sizes the collider and calls InitTower, which
 * chooses a locked, normal or hidden look before UpdateTowerShow. SendHero and RemoveHero change
 * the occupant. SelectTower updates the static selectedTower and opens or hides the battle
 * selection UI. Guard positions are stored per level and tower in PlayerPrefs.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using System;

public class TowerCtrl : MonoBehaviour {

    /// <summary>
    /// Resources paths loaded with Resources.Load; TOWER_JOB_EFFECT is instead a prefix for
    /// asset-bundle names, completed with a job number.
    /// </summary>
    public const string TOWER_LOCK = "TowerLockState";
    public const string TOWER_BASE = "TowerNormalState";
    public const string Tower_BASE_MATERIAL = "zd_taizi_img01Material";
    public const string TOWER_FLAG = "TowerNoHero";
    public const string TOWER_FLAG_DISSAPERA = "Tawei_qzi_baokai";
    public const string TOWER_JOB_EFFECT = "TowerJobEffect_";

    public static Color[] TOWER_COLOR_A = new Color[]
    {
        new Color(75f / 255f, 75f / 255f, 75f / 255f,     43f / 255f),
        new Color(3f  / 255f, 126f / 255f, 19f / 255f,     44f / 255f),
        new Color(6f  / 255f, 24f / 255f, 210f / 255f,     82f / 255f),
        new Color(135f / 255f, 19f / 255f, 154f / 255f,     55f / 255f),
        new Color(1f,         81f / 255f, 0f / 255f,       65f / 255f),
        new Color(116/ 255f,  0f  / 255f, 0f  / 255f,     47f / 255f)
    };

    public static Color[] TOWER_COLOR_B = new Color[]
    {
        new Color(101f / 255f, 101f / 255f, 101f / 255f, 62f / 255f),
        new Color(3f  / 255f, 81f / 255f, 3f / 255f,   14f / 255f),
        new Color(12f  / 255f, 114f / 255f, 199f / 255f,  26f / 255f),
        new Color(87f / 255f, 41f / 255f, 100f / 255f,  30f / 255f),
        new Color(75f / 255f, 32f / 255f, 22f / 255f,   50f / 255f),
        new Color(118f / 255f, 47f / 255f, 47f / 255f,  37f / 255f)
    };

    public int towerID;
    public TowerMark mark;
    /// <summary>
    /// Seconds HideHeroFlagDelay waits before closing the guard flag.
    /// </summary>
    public static float HeroFlagShowTime = 1.0f;

    private EffectData heroFlagEffect;
    private EffectData noHeroSelectEffect;

    private int drawCircleId;
    private GameObject towerBase;
    private GameObject towerFlag;
    /// <summary>
    /// One job effect instance per job number, kept as children and toggled rather than destroyed.
    /// </summary>
    private Dictionary<int, GameObject> heroJobEffDic = new Dictionary<int, GameObject>();
    private int heroJobEffectJob;
    private GameObject towerFlag_dissapear;
    private Material skillCDSlider;
    public HeroAI myHero;
    public int unlockLevel = 0;
    public bool isLockOrHide = false;
    /// <summary>
    /// Static, so it is shared by all towers. OnDestroy on any tower clears it.
    /// </summary>
    public static TowerCtrl selectedTower = null;
    public bool isSettingGuardPos = false;
    private Vector3 guardPos = Vector3.zero;

    void Awake()
    {
        mark = GetComponent<TowerMark>();
        towerID = mark.id;
        // The name shows the id and occupancy; ResourceLoaded replaces it with the hero's resource
        // name.
        name = towerID + " No Hero";

        BoxCollider col = transform.GetComponent<BoxCollider>();
        if (col == null)
        {
            col = this.gameObject.AddComponent<BoxCollider>();
        }
        // A 300 by 100 by 300 click box centred 50 up, so its bottom sits at the tower's origin.
        col.size = new Vector3(300, 100, 300);
        col.center = new Vector3(0, 50, 0);
        InitTower();
    }

    void OnDestroy()
    {
        selectedTower = null;
    }

    public void InitTower()
    {
        // A negative id gets no base and no collider; UpdateTowerShow also never shows the empty
        // prompt for it.
        if (towerID < 0)
        {
            HideTowerMark();
        }
        else
        {
            // A positive value is treated as a lock and gets the locked look.
            unlockLevel = StaticDataCenter.IsTowerLocked(towerID);
            if (unlockLevel > 0)
            {
                ShowLockTowerMark();
            }
            else
            {
                ShowTowerMark();
            }
        }

        UpdateTowerShow();
    }

    void CreateLevelUp()
    {
    }

    public void ShowLockTowerMark()
    {
        isLockOrHide = true;
        if (towerBase == null)
        {
            GameObject prefab = Resources.Load(TOWER_LOCK) as GameObject;
            towerBase = GameObject.Instantiate(prefab);
        }
        towerBase.transform.parent = gameObject.transform;
        towerBase.transform.localPosition = Vector3.zero;
        towerBase.layer = gameObject.layer;
        towerBase.SetActive(true);
        // Locked towers cannot be clicked.
        GetComponent<BoxCollider>().enabled = false;

    }


    public void ShowTowerMark()
    {
        isLockOrHide = false;

        if (towerBase == null)
        {
            GameObject prefab = Resources.Load(TOWER_BASE) as GameObject;
            towerBase = GameObject.Instantiate(prefab);
        }
        towerBase.transform.parent = gameObject.transform;
        towerBase.transform.localPosition = Vector3.zero;
        towerBase.layer = gameObject.layer;
        towerBase.SetActive(true);
        GetComponent<BoxCollider>().enabled = true;

        ShowTowerGrade();
    }

    public void ShowTowerGrade()
    {
    }

    public void HideTowerMark()
    {
        isLockOrHide = true;
        if (towerBase != null)
        {
            towerBase.SetActive(false);
        }
        GetComponent<BoxCollider>().enabled = false;

    }

    /// <summary>
    /// A null hero is ignored; heroId is only used when the hero's template is missing.
    /// </summary>
    public void SendHero(HeroAI heroAI, int heroId = 0)
    {
        if (heroAI == null)
        {
            return;
        }
        myHero = heroAI;
        PlayHeroInEffect();
        PlayHeroJobEffect(heroId);
    }

    

    public void RemoveHero()
    {
        myHero = null;
        name = towerID + " No Hero";
        // The range circle belongs to the selected occupant, so it is removed together with the
        // hero.
        if (selectedTower == this)
        {
            HideThisCirCle();
        }
        ShowTowerGrade();
        UpdateTowerShow();
        StopHeroJobEffect();
    }



    /// <summary>
    /// Assumes LevelManagerBattle.instance exists, which SelectTower checks before calling.
    /// Occupied towers show the hero's range circle.
    /// </summary>
    void SelectTowerInBattle()
    {
        LevelManagerBattle.instance.OpenSelectTower(transform.position, this);
        if (myHero != null)
        {
            DrawThisCircle();
        }
        else
        { 
            UpdateTowerShow();
        }
    }

    void UnselectTowerInBattle()
    {
        LevelManagerBattle.instance.HideSelectTower(this);
        if (myHero != null)
        {
            HideThisCirCle();
        }
    }

    public void OnMouseClickEvent()
    {
        SelectTower(true);
    }

    public static void ClearSelectTower()
    {
        if(selectedTower != null)
        {
            selectedTower.SelectTower(false);
        }
    }

    public void SelectTower(bool sel, bool showSelectUI = true)
    {
        if (sel)
        {
            // Selecting an empty tower is refused when the cheapest send cost exceeds current
            // resources, unless IsPlayerFree returns true. Example: a cost of 5 with 3 in hand is
            // refused.
            if(myHero == null
                && !BeginnersGuideLogic.IsPlayerFree()
                && ArenaDataCenter.GetMinSendHeroRes() > LevelManagerBattle.heroRes)   // 强制引导不用判断
            {
                return;
            }
            selectedTower = this;
            if (selectedTower.myHero != null)
            {
                selectedTower.myHero.ShowSelect();
            }
            if (showSelectUI && LevelManagerBattle.instance != null)
            {
                SelectTowerInBattle();
            }

            UpdateTowerShow();
        }
        else
        {
            // Deselecting always leaves guard-setting mode and hides the battle UI, even when this
            // tower was not the selected one.
            isSettingGuardPos = false;
            if(selectedTower == this)
            {
                if (selectedTower.myHero != null)
                {
                    selectedTower.myHero.HideSelect();
                }
                selectedTower = null;
            }
            if (LevelManagerBattle.instance != null)
            {
                UnselectTowerInBattle();
            }

            UpdateTowerShow();
        }
    }

    public void UpdateTowerShow()
    {
        // Treated as full only when the hero list UI exists and reports the PvE limit reached.
        bool isFull = UIBattleHeroList.instance != null && UIBattleHeroList.instance.IsReachMaxPveCount();

        if (towerID >= 0                // 牵制台不显示
            && myHero == null           // 有英雄不显示
            && LevelTowerHero.canSendInHero   // 等级限制
            && !isFull      // 满员不显示
            )
        {
            // Passing the selection state adds the extra highlight effect only on the selected
            // empty tower.
            PlayNoHeroEffect(selectedTower == this);
        }
        else
        {
            StopNoHeroEffect();
        }
    }

    public void PlayHeroInEffect()
    {
        Debug.Log("PlayHeroInEffect");
    }

    GameObject LoadResource(string prefabName)
    {
        // Returns null when the prefab is missing; otherwise the instance is parented at this
        // tower's origin with unit scale.
        GameObject prefab = Resources.Load(prefabName) as GameObject;
        if (prefab != null)
        {
            GameObject effect = GameObject.Instantiate(prefab);
            effect.transform.parent = transform;
            effect.transform.localScale = Vector3.one;
            effect.transform.localPosition = Vector3.zero;
            return effect;
        }
        return null;
    }

    //英雄点没有被选中 提示玩家选择英雄效果
    public void PlayNoHeroEffect(bool isSel)
    {
        // Locked or hidden towers never show the prompt.
        if (isLockOrHide)
        {
            return;
        }
        if (towerFlag == null)
        {
            GameObject prefab = Resources.Load(TOWER_FLAG) as GameObject;
            towerFlag = GameObject.Instantiate(prefab);
            towerFlag.transform.parent = gameObject.transform;
            towerFlag.transform.localPosition = Vector3.zero;
            towerFlag.layer = gameObject.layer;
        }
        towerFlag.SetActive(true);

        if (towerFlag_dissapear == null)
        {
            GameObject prefab = Resources.Load(TOWER_FLAG_DISSAPERA) as GameObject;
            towerFlag_dissapear = GameObject.Instantiate(prefab);
            towerFlag_dissapear.transform.parent = gameObject.transform;
            towerFlag_dissapear.transform.localPosition = Vector3.zero;
            towerFlag_dissapear.layer = gameObject.layer;
        }
        // The disappearance effect stays hidden while the prompt is up; StopNoHeroEffect turns it
        // on as the prompt goes away.
        towerFlag_dissapear.SetActive(false);

        if (isSel)
        {
            if (noHeroSelectEffect == null)
            {
                // Spawned only once and held until StopNoHereSelectEffect stops it.
                noHeroSelectEffect = EffectController.PlayEffectRelease(9, transform.position);
            }
        }
        else
        {
            StopNoHereSelectEffect();
        }
    }

    private void StopNoHereSelectEffect()
    {
        if (noHeroSelectEffect != null)
        {
            noHeroSelectEffect.Stop();
            noHeroSelectEffect = null;
        }
    }

    void PlayHeroJobEffect(int heroId=0)
    {
        if (myHero == null)
        {
            DisableJobEffect(null);
            return;
        }

        HeroTemplateVO temp = myHero.heroTemp;

        if(temp == null)
        {
            temp = HeroTemplateVODataCenter.GetTemplateVO(heroId, true);
        }

        if(temp == null)
        {
            return;
        }

        // The job is the last decimal digit of heroType. For example, 23 gives job 3 and the asset
        // name TOWER_JOB_EFFECT plus "3".
        int curryJob = temp.heroType % 10;
       
        // A cached effect is shown alone. Otherwise all effects are hidden and the asset loads
        // asynchronously, and the callback adds the new instance to the cache.
        if (heroJobEffDic.ContainsKey(curryJob))
        {
            DisableJobEffect(heroJobEffDic[curryJob]);
        }
        else
        {
            DisableJobEffect(null);
            AssetBundleLoader.GetInstance().LoadAsset(TOWER_JOB_EFFECT + curryJob.ToString(), (string assetName) =>
            {
                if (string.IsNullOrEmpty(assetName))
                {
                    return;
                }

                if (AssetBundleLoader.assets.ContainsKey(assetName))
                {
                    UnityEngine.Object obj = AssetBundleLoader.assets[assetName];
                    GameObject effect = UnityEngine.Object.Instantiate(obj, Vector3.zero, new Quaternion(0, 0, 0, 0)) as GameObject;
                    effect.transform.parent = transform;
                    effect.transform.localScale = Vector3.one;
                    effect.transform.localPosition = Vector3.zero;
                    heroJobEffDic.Add(curryJob, effect);
                    heroJobEffectJob = curryJob;
                }
                else
                {
                    Debug.LogError(gameObject.name + " assets not ContainsKey " + assetName);
                }

            }, TemporaryAssetType.Null);
        }
    }

    void StopHeroJobEffect()
    {
        DisableJobEffect(null);
    }

    void DisableJobEffect(GameObject obj)
    {
        foreach (KeyValuePair<int, GameObject> pair in heroJobEffDic)
        {
            // Only the passed object stays active, so passing null hides every cached job effect.
            pair.Value.SetActive(pair.Value == obj);
        }
    }

    public void StopNoHeroEffect()
    {
        if (towerFlag != null)
        {
            towerFlag.SetActive(false);
        }

        if (towerFlag_dissapear != null)
        {
            towerFlag_dissapear.SetActive(true);
        }



        StopNoHereSelectEffect();
    }

    void DrawThisCircle()
    {
        if (myHero != null)
        {
            // Melee heroes draw their circle from the mobile value, ranged heroes from attack
            // range.
            if (myHero.isMelee)
            {
                drawCircleId = DrawCircle.DrawTowerCircleMelee(transform, (int)myHero.actorInfo.mobile, transform.position);
            }
            else
            {
                drawCircleId = DrawCircle.DrawTowerCircle(transform, (int)myHero.actorInfo.range, transform.position);
            }
        }
    }

    void HideThisCirCle()
    {
        DrawCircle.HideTowerCircle(drawCircleId);
        // The id is reset and any guard flag is closed together with the circle.
        drawCircleId = 0;
        CloseHeroFlag();
    }

    public bool TrySetGuardPos()
    {
        // Only melee occupants can enter guard-setting mode. The return value also reports a mode
        // that was already on.
        if (myHero != null && myHero.isMelee)
        {
            isSettingGuardPos = true;
        }
        return isSettingGuardPos;
    }

    public bool OnSetGuardPos(Vector3 position)
    {
        // Deselecting first also clears isSettingGuardPos. myHero must be set here, and the
        // position is stored only if the hero accepts it.
        SelectTower(false);
        position.y = 0;
        if (myHero.SetAssemblePos(position, false))
        {
            SaveGuardPos(position);
            guardPos = position;
            PlayHeroFlag();
            return true;
        }
        return false;
    }

    public void SaveGuardPos(Vector3 position)
    {
        // The keys combine the level id and tower id; only x and z are kept, because y is forced
        // to 0.
        PlayerPrefs.SetFloat(string.Format("GuardX-{0}-{1}", Main.levelID, towerID), position.x);
        PlayerPrefs.SetFloat(string.Format("GuardZ-{0}-{1}", Main.levelID, towerID), position.z);
    }

    public Vector3 LoadGuardPos()
    {
        // A zero x and z means no position has been loaded yet. The value starts at the mark
        // point, or at the transform when there is no mark. Saved values override it except on the
        // three listed waves, and the result is cached.
        if (guardPos.x == 0 && guardPos.z == 0)
        {
            if(mark == null)
            {
                guardPos = transform.position;
            }
            else
            {
                guardPos = mark.point.position;
            }

            BattleNormalSetVO temp = StaticDataCenter.GetBattleNormalTemplate(Main.waveID);
            if (temp != null
                && temp.waveID != 10101
                && temp.waveID != 10102
                && temp.waveID != 10103)
            {
                guardPos.x = PlayerPrefs.GetFloat(string.Format("GuardX-{0}-{1}", Main.levelID, towerID), guardPos.x);
                guardPos.z = PlayerPrefs.GetFloat(string.Format("GuardZ-{0}-{1}", Main.levelID, towerID), guardPos.z);
            }
            guardPos.y = 0;
        }
        return guardPos;
    }

    public void ResourceLoaded()
    {
        if(myHero != null)
        {
            // Called when the hero's resources are ready: the name shows the hero, and a selected
            // tower redraws its range circle.
            name = towerID + " " + myHero.resName;
            ShowTowerGrade();

            if(selectedTower == this)
            {
                DrawThisCircle();
            }
        }
    }

    public void PlayHeroFlag()
    {
        if(myHero == null)
        {
            return;
        }
        CloseHeroFlag();
        Vector3 pos = myHero.guardPosition;
        // Only melee heroes get a flag. Any earlier flag is closed first, so at most one exists.
        if (myHero.isMelee)
        {
            heroFlagEffect = EffectController.PlayEffectRelease(11, pos);
        }
    }

    public void HideHeroFlagDelay()
    {
        if (heroFlagEffect != null)
        {
            // Invoke looks up the method by name. CloseHeroFlag cancels any pending call, so an
            // early close does not leave a delayed one behind.
            Invoke("CloseHeroFlag", TowerCtrl.HeroFlagShowTime);
        }
    }

    void CloseHeroFlag()
    {
        if (heroFlagEffect != null)
        {
            CancelInvoke("CloseHeroFlag");
            heroFlagEffect.Stop();
            heroFlagEffect = null;
        }
    }

    public void SetSkillCD(float val)
    {
        if (skillCDSlider != null)
        {
            skillCDSlider.SetFloat("_FillAmount", val);
        }
    }

}
