/*
 * Singleton that drives the idle battle display. BeginBattle reads the wave template, builds the
 * hero and monster lists, shows up to one hero per slot and queues random monster ids. Update then
 * spawns one queued monster per delay, taking a slot from the pool or creating a new one. When a
 * monster slot is released, RefreshMonster puts it back in the pool and, while in battle, queues
 * another monster, so the display keeps refilling itself. Release stops the battle first, so the
 * slots it frees do not queue new monsters.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

public class FbModelDisplayManager : MonoBehaviour {

    public static FbModelDisplayManager instance;

    public GameObject monsterModelPrefab;
    public Transform[] monsterOrigins;
    public FbModelDisplayItemCtr[] heroModels;

    /// <summary>
    /// Pool of idle monster slots, refilled by RefreshMonster.
    /// </summary>
    Queue<FbModelDisplayItemCtr> monsterModels;
    /// <summary>
    /// Every monster slot ever created, so ReleaseMonster can reach pooled and active slots alike.
    /// </summary>
    List<FbModelDisplayItemCtr> monsterModelList;
    /// <summary>
    /// Animations of monsters currently shown; entries are removed when their slot is released.
    /// </summary>
    public static List<FbModelAnimation> monsterAniCtrlList;

    /// <summary>
    /// Monster ids waiting to be spawned by Update.
    /// </summary>
    Queue<int> monsterQueue;
    List<int> monsterList;
    List<HeroData> heroList;

    public Transform destination;
    public Transform effectSpace;

    public FbModelConfig config;

    bool inBattle = false;
    float timeDelay;

    int waveId = 0;

    System.Random rd;
    
    /// <summary>
    /// Counts destroyed models across all slots; once it passes 8, Release unloads unused
    /// resources.
    /// </summary>
    public static int assetReleaseTime = 0;
    string curTextureName;

    public Transform idleSceneBg;
    public Camera idleCamera;

	private void Awake()
	{
        instance = this;
        monsterModels = new Queue<FbModelDisplayItemCtr>();
        monsterModelList = new List<FbModelDisplayItemCtr>();
        monsterAniCtrlList = new List<FbModelAnimation>();
        monsterQueue = new Queue<int>();
        rd = new System.Random();
        SetIdleBgSize();
    }

    private int curTextureId = -1;
    public static int monsterKey = 0;
    public void BeginBattle(int waveId) {
        // Asking for the wave already shown does nothing; Release resets waveId to 0 so the same
        // wave can be started again.
        if (this.waveId == waveId) {
            return;
        }
        this.waveId = waveId;
        Init(waveId);
        List<HeroData> heros = GetRandomHero();
        if (heros != null && heros.Count > 0) {
            ShowHeroModel(heros);
            // Two more monsters than heroes are queued, so three heroes give five monsters.
            GetRandomMonster(2 + heros.Count);
        }
        inBattle = true;
        // The first monster appears one second after the battle starts; later ones follow
        // config.monsterBornDelay.
        timeDelay = 1f;
        idleSceneBg.gameObject.SetActive(true);
        idleCamera.gameObject.SetActive(true);
    }


    private void Init(int waveId) {
        // If there is no template, nothing is reset, so the lists from the previous wave stay as
        // they are.
        BattleNormalSetVO templateVO = BattleNormalSetVODataCenter.GetTemplateVO(waveId, true);
        if (templateVO == null) {
            return;
        }
        SetIdleBgTexture(templateVO.backgroundID);
        if (heroList != null) {
            heroList.Clear();
        }
        else {
            heroList = new List<HeroData>();
        }
        // Heroes come from the saved formation in order; keys with no hero data are skipped.
        long[] array = CommonFormation.LoadFormation("HangUpDataCenter");
        if (array == null || array.Length == 0) {
            return;
        }
        for (int i = 0; i < array.Length; i++) {
            HeroData heroDataByHeroKey = HeroDataCenter.GetHeroDataByHeroKey(array[i]);
            if (heroDataByHeroKey != null) {
                heroList.Add(heroDataByHeroKey);
            }
        }
        if (monsterList != null) {
            monsterList.Clear();
        }
        else {
            monsterList = new List<int>();
        }

        // IdleMonster is a comma list. For example, " 3, 5,,0" gives [3, 5], because blanks and
        // ids of zero or less are skipped; text that is not a number makes int.Parse throw.
        string defaultMonsterIds = templateVO.IdleMonster;
        string[] arrTemp = defaultMonsterIds.Split(',');
        for (int i = 0; i < arrTemp.Length; i++) {
            arrTemp[i] = arrTemp[i].Trim();
            if (!string.IsNullOrEmpty(arrTemp[i])) {
                int id = int.Parse(arrTemp[i]);
                if (id > 0) {
                    monsterList.Add(id);
                }
            }
        }
    }


    void Update() {
        // The countdown runs even outside battle, but spawning only happens while ids are queued.
        if (timeDelay > 0f) {
            timeDelay -= Time.deltaTime;
        }
        else {
            if (monsterQueue.Count > 0) {
                int monsterId = monsterQueue.Dequeue();
                ShowMonsterModel(monsterId);
                timeDelay = config.monsterBornDelay;
            }

        }

    }

    /// <summary>
    /// 按顺序展示英雄
    /// </summary>
    public void ShowHeroModel(List<HeroData> heros) {
        if (heros == null) {
            return;
        }
        for (int i = 0; i < heros.Count; i++) {
            if (i >= heroModels.Length) {
                break;
            }
            HeroTemplateVO hero = heros[i].heroTmpl;
            if (hero == null) {
                continue;
            }
            heroModels[i].modelAnimation.InitActorInfo(hero);
            // The animation object stays hidden until the load callback OnStart activates it, so
            // the state machine never runs without a model.
            heroModels[i].modelAnimation.gameObject.SetActive(false);
            heroModels[i].gameObject.SetActive(true);
            heroModels[i].LoadModel(hero.model, false, heroModels[i].modelAnimation.OnStart);
        }
        // Slots beyond the hero count are hidden; heroes beyond the slot count are not shown.
        if (heroModels.Length > heros.Count) {
            for (int i = heros.Count; i < heroModels.Length; i++) {
                heroModels[i].gameObject.SetActive(false);
            }
        }
    }

    void ShowMonsterModel(int monsterId) {
        FbModelDisplayItemCtr monsterModel;
        if (monsterModels.Count > 0) {
            monsterModel = monsterModels.Dequeue();
            // A reused slot is moved to a new random spawn point, and its transform is reset
            // below.
            monsterModel.transform.SetParent(GetRandomMonsterOrigin());
        }
        else {
            GameObject clone = Instantiate(monsterModelPrefab, GetRandomMonsterOrigin());
            monsterModel = clone.GetComponent<FbModelDisplayItemCtr>();
            monsterModelList.Add(monsterModel);
        }

        monsterModel.transform.localRotation = Quaternion.identity;
        monsterModel.transform.localPosition = Vector3.zero;
        monsterModel.transform.localScale = Vector3.one;
        monsterModel.modelAnimation.gameObject.SetActive(false);
        monsterModel.gameObject.SetActive(true);
        monsterModel.LoadModel(monsterId, false, monsterModel.modelAnimation.OnStart);

        // This list gets a new entry for every spawn, while RefreshMonster removes it on release.
        monsterAniCtrlList.Add(monsterModel.modelAnimation);
    }

    /// <summary>
    /// 销毁
    /// </summary>
    public void DestroyIdle() {
        Release();
        // Releases everything first, then destroys the config object, which Update reads, so this
        // manager should not be used afterwards.
        Destroy(instance.config.gameObject);
    }

    /// <summary>
    /// 释放
    /// </summary>
    public void Release(){
        // This is cleared before the monsters are released so that RefreshMonster does not queue
        // replacements.
        inBattle = false;
        waveId = 0;
        ReleaseHero();
        ReleaseMonster();
        if (heroList != null) {
            heroList.Clear();
        }
        if (monsterList != null) {
            monsterList.Clear();
        }
        if (monsterAniCtrlList != null) {
            monsterAniCtrlList.Clear();
        }
        if (monsterQueue != null) {
            monsterQueue.Clear();
        }

        if (assetReleaseTime > 8) {
            Resources.UnloadUnusedAssets();
        }
        idleSceneBg.gameObject.SetActive(false);
        idleCamera.gameObject.SetActive(false);
    }

    private void ReleaseHero() {
        foreach (var item in heroModels) {
            item.Release();
            // The hero animation is released again as its own type when it is a hero controller,
            // after the slot's Release has already released it as a base animation.
            FbModelHeroAnimationCtrl ctr = item.modelAnimation as FbModelHeroAnimationCtrl;
            if (ctr != null) {
                ctr.Release();
            }
        }
    }

    private void ReleaseMonster() {
        foreach (var item in monsterModelList) {
            item.Release();
        }
    }

    public void RefreshMonster(FbModelDisplayItemCtr ctrl) {
        // The check stops a slot from entering the pool twice when it is released more than once.
        if (!monsterModels.Contains(ctrl)) {
            monsterModels.Enqueue(ctrl);
        }
        monsterAniCtrlList.Remove(ctrl.modelAnimation);
        if (inBattle) {
            GetRandomMonster();
        }
    }

    /// <summary>
    /// 随机一个阵型信息启用
    /// </summary>
    /// <returns></returns>
    private List<HeroData> GetRandomHero() {
        if (heroList == null || heroList.Count == 0) {
            return null;
        }
        List<HeroData> realList = new List<HeroData>();
        int count = 0;
        //随机一个用于填空位的近战兵
        List<HeroData> meleeHero = heroList.Where((hero) => {
            return hero.heroTmpl.heroType < 30;
        }).ToList();
        //然后再来一个用于占据阵容的英雄
        List<HeroData> otherHero = heroList.Where((hero) => {
            return hero.heroTmpl.heroType >= 30;
        }).ToList();

        // Picks up to three heroes. The first pick prefers melee, and later picks prefer others.
        // Example: melee A, B and other C give first A, then C, then B inserted at index 1, so the
        // result is [A, B, C].
        while (count < 3) {
            if (count == 0) {//剩余的随机去填补英雄
                if (meleeHero != null && meleeHero.Count > 0) {
                    int tempInt = rd.Next(0, meleeHero.Count);
                    realList.Add(meleeHero[tempInt]);
                    //随机的英雄移除
                    meleeHero.RemoveAt(tempInt);
                }
                else {
                    int tempInt = rd.Next(0, otherHero.Count);
                    realList.Add(otherHero[tempInt]);
                    //随机的英雄移除
                    otherHero.RemoveAt(tempInt);
                }
                count++;
            }
            else {
                // Stops once all formation heroes have been used, so a formation of two yields
                // two.
                if (heroList.Count <= count) {//判空
                    break;
                }
                //优先随机 其他兵阵
                if (otherHero != null && otherHero.Count > 0) {
                    int tempInt = rd.Next(0, otherHero.Count);
                    realList.Add(otherHero[tempInt]);
                    //随机的英雄移除
                    otherHero.RemoveAt(tempInt);
                }
                else {//再随机一个近战兵阵 补英雄
                    int tempInt = rd.Next(0, meleeHero.Count);
                    // The extra melee hero is placed second, behind the first pick.
                    realList.Insert(1, meleeHero[tempInt]);
                    //随机的英雄移除
                    meleeHero.RemoveAt(tempInt);
                }
                count++;
            }
            
        }
        return realList;
    }

    /// <summary>
    /// 随机怪物
    /// </summary>
    /// <param name="count">数量</param>
    private void GetRandomMonster(int count = 1) {
        if (monsterList == null || monsterList.Count == 0) {
            return;
        }
        int monsterID = 0;
        for (; count > 0; count--) {
            // Ids are drawn with replacement, so the same monster can be queued more than once.
            monsterID = monsterList[rd.Next(0, monsterList.Count)];
            if (monsterID > 0) {
                monsterQueue.Enqueue(monsterID);
            }
        }
    }

    /// <summary>
    /// 随机一个怪物出生点
    /// </summary>
    /// <returns></returns>
    private Transform GetRandomMonsterOrigin() {
        if (monsterOrigins == null || monsterOrigins.Length == 0) {
            Debug.LogError("请设置怪物出生点");
        }
        // The spawn point is chosen uniformly from all origins.
        int tempInt = rd.Next(0, monsterOrigins.Length);
        return monsterOrigins[tempInt];
    }

    #region temp

    private void SetIdleBgSize() {
        float screenWidth = Screen.width;
        float screenHeight = Screen.height;
        // Example: a 1440x1080 screen gives 1440*1080/1080 = 1440, which is below 1920, so
        // orthographicSize becomes 1920*1080/1440 = 1440. Wider screens keep the camera's size.
        if (screenWidth * 1080 / screenHeight < 1920) {
            idleCamera.orthographicSize = 1920 * screenHeight / screenWidth;
        }

    }

    private void SetIdleBgTexture(int imageId) {
        // The same background id does not reload. The id is stored before its template is checked,
        // so a failed lookup is not retried for that id.
        if (curTextureId == imageId) {
            return;
        }
        if (imageId >0) {
            curTextureId = imageId;
            TextureData textVo = TextureDataDataCenter.GetTemplateVO(imageId, true);
            if (textVo == null) {
                return;
            }
            string picName = textVo.textureName;
            if (string.IsNullOrEmpty(picName)) {
                return;
            }
            AssetBundleLoader.GetInstance().LoadAsset(picName, LoadTextureOver, TemporaryAssetType.Null);
        }
        else {
          // With no background id, a fixed default texture is loaded; curTextureId is not updated
          // in this branch.
          AssetBundleLoader.GetInstance().LoadAsset("t_fb_scene_01", LoadTextureOver, TemporaryAssetType.Null);
        }
    }

    /// <summary>
    /// 贴图加载完成
    /// </summary>
    private void LoadTextureOver(string textureName) {
        if (textureName == null) {
            return;
        }
        if (!string.IsNullOrEmpty(curTextureName)) {
            // The previous background's reference is dropped before the new one is recorded, so
            // only one texture reference is held.
            AssetBundleLoader.RemoveAssetRefCount(curTextureName, false);
        }
        curTextureName = textureName;
        Texture2D texture = AssetBundleLoader.assets[textureName] as Texture2D;
        if (texture == null) {
            Debug.LogError("LoadTextureFileOver: Convert " + textureName + " to Texture failed.");
            return;
        }
        MeshRenderer render = idleSceneBg.GetComponent<MeshRenderer>();
        Material material = render.material;
        // The texture is applied to the background quad's main texture slot.
        material.SetTexture("_MainTex", texture);
    }
    #endregion
}
