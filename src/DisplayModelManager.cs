/*
 * Shows 3D models in UI panels through one scene-wide instance that Awake stores, driven by static
 * methods. Each show call looks up a ModelDisplayInfo for a display type, and SetDisplayInfo uses
 * it to set up the stand stage, the render cameras and the background. The background texture and
 * effect load asynchronously through AssetBundleLoader, with reference counts held by name. A
 * model controller then loads the model. Static fields carry the current info, display type, model
 * id, background asset names and an unload counter between calls, and Release tears everything
 * down. Most entry points return early when instance is null, and some also return when its
 * GameObject is inactive.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

/// <summary>
/// Most members are static and reach the scene objects through instance, so instance must be set
/// before they are used.
/// </summary>
public class DisplayModelManager : MonoBehaviour
{
    /// <summary>
    /// Set by ShowModel and reset to None by Release. ShowArtifactModel and ShowModelNextArtifact
    /// leave it unchanged.
    /// </summary>
    public static EmModelDisplayType CurryDisplayType
    {
        get { return curryDisplayType; }
    }

    /// <summary>
    /// ShowModel sets this to modelID when it is positive and to 0 otherwise.
    /// </summary>
    public static int CurryShowModelId
    {
        get { return curryShowModelId; }
    }

    /// <summary>
    /// The info whose background was last loaded. SetDisplayInfo compares it by reference to decide
    /// whether to reload the background. ReleaseBgEffect and ReleaseBgTexture set it to null, which
    /// forces the next SetDisplayInfo to reload.
    /// </summary>
    private static ModelDisplayInfo modelDisplayInfo = null;
    /// <summary>
    /// Raised by each model unload that gets past its guards. Once it is above GCMax, the next
    /// ShowModel, ShowArtifactModel or ShowModelNextArtifact resets it and forces an asset unload
    /// and a garbage collection.
    /// </summary>
    private static int unloadCount = 0;
    /// <summary>
    /// Maps a hero id to whether its birth sound is inside its 10-second lock. Entries are added on
    /// first play and removed only when Release clears the whole table.
    /// </summary>
    private static Dictionary<int, bool> soundPlayList = new Dictionary<int, bool>();

    /// <summary>
    /// Holds one ModelDisplayInfo per display type, read by GetDisplayInfo. GetDisplayInfo also
    /// writes animationArray on these shared objects.
    /// </summary>
    [SerializeField]
    public DisplayModelDisplayInfo displayInfoX;

    /// <summary>
    /// Main camera that draws the model. SetDisplayInfo configures it for each info, and it either
    /// renders to renderTexture or to the screen.
    /// </summary>
    [HideInInspector]
    public Camera renderCamera;

    /// <summary>
    /// Active only when the info asks for cameraSplitBg. DoCameraAdaption sets its orthographicSize
    /// to fit the background.
    /// </summary>
    [HideInInspector]
    public Camera renderCameraJustBg;

    /// <summary>
    /// Used as the main camera's target only when cameraRenderToTexture is set.
    /// </summary>
    [HideInInspector]
    public RenderTexture renderTexture;

    /// <summary>
    /// Main controller, used by ShowModel, ShowArtifactModel and the gray, alpha and artifact
    /// setters.
    /// </summary>
    [HideInInspector]
    public DisplayModelController showModelCtrl;

    /// <summary>
    /// Second controller, used by ShowSecondModel and ShowModelNextArtifact.
    /// SetModel_Stage_Camera_Pos places it instead of the main one when isShowModelCtrl1 is set.
    /// </summary>
    [HideInInspector]
    public DisplayModelController showModelCtrl1;

    /// <summary>
    /// ShowCompetitionHero needs at least three entries and does nothing otherwise.
    /// </summary>
    [HideInInspector]
    public DisplayModelController[] competitionHeroModelArray;

    /// <summary>
    /// Parent that the show methods activate. Spawned objects and custom stages are placed under
    /// it.
    /// </summary>
    [HideInInspector]
    public GameObject showModelRoot;

    /// <summary>
    /// Background quad. Its material's mainTexture receives the loaded background, and the
    /// background effect is parented under it.
    /// </summary>
    [HideInInspector]
    public MeshRenderer bgRender;

    /// <summary>
    /// Follows the model position for hero panel, formation and pet types, as does heroEquipEffect.
    /// Clear clears it.
    /// </summary>
    [HideInInspector]
    public UIParticleEffect heroLevelUpEffect;

    [HideInInspector]
    public UIParticleEffect recruitEffect;

    [HideInInspector]
    public UIParticleEffect heroEquipEffect;

    [HideInInspector]
    public UIParticleEffect logineEffect;

    /// <summary>
    /// Parent of the stand stage. SetDisplayInfo activates it according to enableLight.
    /// </summary>
    [HideInInspector]
    public GameObject highQualityModelScene;

    /// <summary>
    /// Built once by SetDisplayInfo when it is null, then kept and repositioned for later display
    /// types until ReleaseStandStage destroys it.
    /// </summary>
    [HideInInspector]
    public GameObject highQualityModelStandStage;

    /// <summary>
    /// Placed relative to showModelCtrl for the hero panel, formation and login display types.
    /// </summary>
    [HideInInspector]
    public GameObject lightBack;
    /// <summary>
    /// Local position applied while lightBack is briefly a child of showModelCtrl. The next two
    /// fields hold the matching rotation in Euler angles and the scale.
    /// </summary>
    [HideInInspector]
    public Vector3 lightBackPos;
    [HideInInspector]
    public Vector3 lightBackRot;
    [HideInInspector]
    public Vector3 lightBackScal;

    private static int curryShowModelId = 0;

    private static EmModelDisplayType curryDisplayType = EmModelDisplayType.None;
    /// <summary>
    /// Set only by ShowSecondModel and reset by Release.
    /// </summary>
    public static EmModelDisplayType secondDisplayType = EmModelDisplayType.None;

    /// <summary>
    /// Created lazily from Resources by ShowWelmeRo. shaiZiObject works the same way through
    /// ShowShaiZi.
    /// </summary>
    private GameObject welmeRoObject;
    private GameObject shaiZiObject;

    private GameObject[] competitionHeroStageArray;

    /// <summary>
    /// Name of the background texture whose asset reference count is held. While it is non-null,
    /// ReleaseBgTexture removes one reference. LoadBackgroundDone looks the loaded texture up by
    /// this name.
    /// </summary>
    private static string bgTextureAssetName;
    /// <summary>
    /// Instance of the background effect, parented under bgRender.
    /// </summary>
    private GameObject bgEffectGo;
    /// <summary>
    /// Name of the effect whose reference count is held. LoadBackgroundEffectDone also compares it
    /// with the callback name to drop late loads.
    /// </summary>
    private static string bgEffectAssetName;

    /// <summary>
    /// Unload count that must be exceeded before a forced cleanup, so cleanup comes on the eleventh
    /// unload.
    /// </summary>
    private const int GCMax = 10;

    /// <summary>
    /// 当前模型预加载
    /// </summary>
    public static UnityEngine.Object modelpreload;

    /// <summary>
    /// Two slots created lazily by ShowCustomHeroStage, so index must be 0 or 1.
    /// </summary>
    private GameObject[] customModels;
    /// <summary>
    /// Set in Awake and cleared in OnDestroy. Every static method reads the scene objects through
    /// it.
    /// </summary>
    public static DisplayModelManager instance;

    /// <summary>
    /// Star value from the last ShowModel. GetDisplayInfo uses it to force the idle animation array
    /// for hero panels below 5 stars.
    /// </summary>
    private static int tstar = 0;

    public void Awake()
    {
        // If several managers wake, the last one to run Awake becomes the instance.
        instance = this;
    }

    void OnDestroy()
    {
        // Release runs before instance is cleared because Release returns at once when instance is
        // null.
        Release();
        instance = null;
    }

    /// <summary>
    /// Releases effects, both models, the background, spawned objects, the stage and custom models,
    /// resets display types, then hides the scene and cameras and clears the sound locks.
    /// </summary>
    public static void Release()
    {
        if (instance == null)
            return;

        Clear();
        // Each unload raises unloadCount when the object is active. DestoryModel1 does so without
        // the active check.
        DestoryModel();
        DestoryModel1();
        ReleaseBgTexture();
        ReleaseBgEffect();
        ReleaseWelmeRo();
        ReleaseShaiZi();
        ReleaseCompetitionHeros();
        ReleaseStandStage();
        ReleaseCustomModel();
        curryDisplayType = EmModelDisplayType.None;
        secondDisplayType = EmModelDisplayType.None;
        // highQualityModelScene must be assigned here, as it is dereferenced without a null test.
        if (instance.highQualityModelScene.activeSelf)
        {
            instance.highQualityModelScene.SetActive(false);
        }
        ReleaseCamera();
        // Clearing the locks lets every hero play its birth sound again. Timers already scheduled
        // still call PlaySoundOver, which only updates ids that are still in the table.
        soundPlayList.Clear();
    }

    /// <summary>
    /// Clears the level-up, equip and recruit particle effects.
    /// </summary>
    private static void Clear()
    {
        if (instance == null)
            return;

        instance.heroLevelUpEffect.Clear();
        instance.heroEquipEffect.Clear();
        instance.recruitEffect.Clear();
    }

    /// <summary>
    /// Returns without releasing the texture reference when bgRender or its material is missing.
    /// </summary>
    private static void ReleaseBgTexture()
    {
        if (instance == null)
            return;
        if (instance.bgRender == null)
            return;
        if (instance.bgRender.material == null)
            return;

        // The texture is detached from the material before its reference count is dropped.
        instance.bgRender.material.mainTexture = null;
        // Forces the next SetDisplayInfo to treat any info as new and load the background again.
        modelDisplayInfo = null;
        if (bgTextureAssetName != null)
        {
            AssetBundleLoader.RemoveAssetRefCount(bgTextureAssetName);
            bgTextureAssetName = null;
        }
    }

    /// <summary>
    /// Reads instance.bgEffectGo without a null test, so it needs instance set.
    /// </summary>
    private static void ReleaseBgEffect()
    {
        modelDisplayInfo = null;
        if (bgEffectAssetName != null)
        {
            AssetBundleLoader.RemoveAssetRefCount(bgEffectAssetName);
            bgEffectAssetName = null;
        }
        if (instance.bgEffectGo != null)
        {
            UnityEngine.GameObject.Destroy(instance.bgEffectGo);
        }
    }

    /// <summary>
    /// Setting the field to null lets SetDisplayInfo build a fresh stage next time.
    /// </summary>
    private static void ReleaseStandStage()
    {
        if (instance.highQualityModelStandStage != null)
        {
            UnityEngine.GameObject.Destroy(instance.highQualityModelStandStage);
            instance.highQualityModelStandStage = null;
        }
    }

    /// <summary>
    /// Turns off both cameras. SetDisplayInfo turns the main camera back on, and the background
    /// camera too when the info uses split background.
    /// </summary>
    private static void ReleaseCamera()
    {
        instance.renderCamera.gameObject.SetActive(false);
        instance.renderCameraJustBg.gameObject.SetActive(false);
    }

    /// <summary>
    /// Hides only the main camera and keeps the loaded model, stage and background.
    /// </summary>
    public static void HideModel()
    {
        if (instance == null || !instance.gameObject.activeInHierarchy)
            return;

        instance.renderCamera.gameObject.SetActive(false);
    }

    /// <summary>
    /// Resets rotation so the next model starts facing forward. ShowModel later overwrites the
    /// rotation either way.
    /// </summary>
    public static void DestoryModel()
    {
        if (instance == null || !instance.gameObject.activeInHierarchy)
            return;

        instance.showModelCtrl.Release();
        instance.showModelCtrl.transform.localEulerAngles = Vector3.zero;
        unloadCount++;
    }

    /// <summary>
    /// Second-controller counterpart of DestoryModel, with no instance or active check, so both
    /// must hold.
    /// </summary>
    private static void DestoryModel1()
    {
        instance.showModelCtrl1.Release();
        instance.showModelCtrl1.transform.localEulerAngles = Vector3.zero;
        unloadCount++;
    }

    /// <summary>
    /// Resets the counter so the next forced unload happens only after more than GCMax further
    /// unloads.
    /// </summary>
    public static void ClearGCSignal()
    {
        unloadCount = 0;
    }

    /// <summary>
    /// Forwards to the main controller.
    /// </summary>
    public static void SetArtifactInfo(int tempGrade, int tempId = -1, bool tempLoad = true)
    {
        instance.showModelCtrl.SetArtifactInfo(tempGrade, tempId, tempLoad);
    }

    /// <summary>
    /// 展示模型
    /// </summary>
    /// <param name="modelID">模型ID</param>
    /// <param name="niceModel">模型精度</param>
    public static void ShowModel(int modelID, bool niceModel, EmModelDisplayType displayType, CheckModelAnimTime callback = null, bool isModelGray = false,int star = 0,bool isPlayAni = true)
    {
        // Order matters: tstar is stored first so GetDisplayInfo applies the star rule, and
        // SetDisplayInfo runs before LoadModel so camera, stage and background are ready.
        if (instance == null || !instance.gameObject.activeInHierarchy)
            return;
        tstar = star;
        ModelDisplayInfo _displayInfo = GetDisplayInfo(displayType);

        curryDisplayType = displayType;
        SetDisplayInfo(_displayInfo);


        // Positive ids are recorded and shown. Other ids record 0 but are still forwarded to
        // LoadModel.
        if (modelID > 0)
        {
            curryShowModelId = modelID;

            instance.showModelRoot.SetActive(true);
            instance.showModelCtrl.shadername = string.Empty;
            instance.showModelCtrl.isModelGray = isModelGray;
            // Passes the static modelDisplayInfo. SetDisplayInfo has just set it to _displayInfo
            // unless that was null, in which case the previous info is passed.
            instance.showModelCtrl.LoadModel(modelID, modelDisplayInfo, niceModel, callback,isPlayAni);
        }
        else
        {
            curryShowModelId = 0;
            instance.showModelCtrl.LoadModel(modelID, modelDisplayInfo, niceModel, callback, isPlayAni);
        }
        // Example: after eleven unloads the counter is 11, above 10, so it is reset, unused assets
        // are unloaded and a collection is forced once the load has started.
        if (unloadCount > GCMax)
        {
            unloadCount = 0;
            Resources.UnloadUnusedAssets();
            System.GC.Collect();
        }
            
        // FormationPetDisplayInfo uses the formation hero info, and this step shrinks the model to
        // 0.6 and turns it -40 degrees around Y.
        if(displayType == EmModelDisplayType.FormationPetDisplayInfo)
        {
            instance.showModelCtrl.transform.localScale = new Vector3(0.6f, 0.6f, 0.6f);

            instance.showModelCtrl.transform.localEulerAngles = new Vector3(0, -40, 0);
        }
        else
        {
            // Every other type gets unit scale and no rotation, which undoes the pet adjustment if
            // it was applied earlier.
            instance.showModelCtrl.transform.localScale = Vector3.one;
            instance.showModelCtrl.transform.localRotation = Quaternion.identity;
        }
    }

    /// <summary>
    /// Sets up the stand stage, light scene, main and background cameras, positions, render target,
    /// background assets and lightBack, in that order, from one info.
    /// </summary>
    private static void SetDisplayInfo(ModelDisplayInfo _displayInfo)
    {
        if (instance == null || !instance.gameObject.activeInHierarchy)
            return;
        // A null info only hides the background quad. Cameras, stage and the stored info are left
        // as they were.
        if (_displayInfo == null)
        {
            instance.bgRender.gameObject.SetActive(false);
            return;
        }

        // A stage is built only when none exists, so its scale (1.2 for pets, 1 otherwise) is
        // taken from the info that first creates it.
        if ((_displayInfo.showStage) && (instance.highQualityModelStandStage == null) && (!string.IsNullOrEmpty(_displayInfo.stageResName)))
        {
            GameObject _standModelPrefab = Resources.Load(_displayInfo.stageResName) as GameObject;
            if (_standModelPrefab != null)
            {
                GameObject _newObj = GameObject.Instantiate(_standModelPrefab) as GameObject;

                _newObj.transform.parent = instance.highQualityModelScene.transform;
                _newObj.transform.localPosition = Vector3.zero;

                if (_displayInfo.displayType == EmModelDisplayType.PetModelDisplayInfo)
                {
                    _newObj.transform.localScale = Vector3.one * 1.2f;
                }
                else
                {
                    _newObj.transform.localScale = Vector3.one;
                }
                instance.highQualityModelStandStage = _newObj;
                Resources.UnloadUnusedAssets();
            }
        }

        // The stage lives under this scene, so enableLight also decides whether the stage is
        // visible.
        instance.highQualityModelScene.SetActive(_displayInfo.enableLight);

        instance.renderCamera.gameObject.SetActive(true);

        instance.renderCamera.orthographic = _displayInfo.cameraOrthographic;
        instance.renderCamera.orthographicSize = _displayInfo.cameraOrthographicSize;

        // When SafeAreaCtrl.isiPhonex is set, the field of view is fixed at 35 instead of the info
        // value.
        float fieldOfViewTemp = SafeAreaCtrl.isiPhonex ? 35 : _displayInfo.cameraFieldOfView;
        instance.renderCamera.fieldOfView = fieldOfViewTemp;
        instance.renderCamera.transform.localPosition = _displayInfo.cameraPos;
        instance.renderCamera.transform.localEulerAngles = _displayInfo.cameraRotation;

        instance.renderCameraJustBg.gameObject.SetActive(_displayInfo.cameraSplitBg);

        // In split mode, the main camera draws only the RenderTexture layer inside
        // cameraMainCameraRect and clears depth alone. The background camera shares its z and
        // rotation but sits at x and y zero.
        if (_displayInfo.cameraSplitBg)
        {
            instance.renderCamera.rect = _displayInfo.cameraMainCameraRect;
            instance.renderCamera.cullingMask = LayerMask.GetMask("RenderTexture");
            instance.renderCamera.clearFlags = CameraClearFlags.Depth;

            instance.renderCameraJustBg.orthographic = _displayInfo.cameraOrthographic;
            instance.renderCameraJustBg.orthographicSize = _displayInfo.cameraOrthographicSize;
            instance.renderCameraJustBg.fieldOfView = 35;
            instance.renderCameraJustBg.transform.localPosition = new Vector3(0, 0, _displayInfo.cameraPos.z);
            instance.renderCameraJustBg.transform.localEulerAngles = _displayInfo.cameraRotation;
        }
        else
        {
            // Without split mode, one full-screen camera draws both the model layer and the
            // background layer over a solid clear.
            instance.renderCamera.rect = new Rect(0f, 0f, 1f, 1f);
            instance.renderCamera.cullingMask = LayerMask.GetMask("RenderTexture", "RenderTextureBg");
            instance.renderCamera.clearFlags = CameraClearFlags.SolidColor;
        }

        instance.showModelRoot.SetActive(true);

        // Runs after the camera setup because it may replace the camera position with an
        // aspect-blended one.
        instance.SetModel_Stage_Camera_Pos(_displayInfo);

        if (_displayInfo.cameraRenderToTexture)
        {
            instance.renderCamera.targetTexture = instance.renderTexture;
        }
        else
        {
            instance.renderCamera.targetTexture = null;
            // Fitting to the screen is done only when the camera draws to the screen rather than
            // to renderTexture.
            instance.DoCameraAdaption(_displayInfo.bgSize, _displayInfo);
        }

        // The comparison is by reference, so repeated calls with the same info keep the loaded
        // background. Only a new info, or a prior release that set modelDisplayInfo to null,
        // reloads it.
        if (_displayInfo != modelDisplayInfo)
        {
            // Old asset references are dropped before the new names are recorded.
            ReleaseBgTexture();
            ReleaseBgEffect();

            modelDisplayInfo = _displayInfo;

            if (modelDisplayInfo != null && !string.IsNullOrEmpty(modelDisplayInfo.bgName))
            {
                // The name is stored before the load starts so the completion callback can find
                // the asset under it.
                bgTextureAssetName = modelDisplayInfo.bgName;
                AssetBundleLoader.GetInstance().LoadAsset(modelDisplayInfo.bgName, instance.LoadBackgroundDone, TemporaryAssetType.Null);
            }

            if (modelDisplayInfo != null && !string.IsNullOrEmpty(modelDisplayInfo.bgEffectName))
            {
                bgEffectAssetName = modelDisplayInfo.bgEffectName;
                AssetBundleLoader.GetInstance().LoadAsset(modelDisplayInfo.bgEffectName, instance.LoadBackgroundEffectDone, TemporaryAssetType.Null);
            }
        }

        // The three branches do the same thing. lightBack becomes a child of showModelCtrl for a
        // moment so the stored local values apply relative to the model. Reparenting back keeps
        // the resulting world transform, because the Transform.parent setter preserves world
        // position, rotation and scale.
        if (_displayInfo.displayType == EmModelDisplayType.HeroPanelHeroDisplayInfo)
        {
            Transform tempTransf = instance.lightBack.transform.parent;
            instance.lightBack.transform.parent = instance.showModelCtrl.transform;
            instance.lightBack.transform.localPosition = instance.lightBackPos;
            instance.lightBack.transform.localRotation = Quaternion.Euler(instance.lightBackRot);
            instance.lightBack.transform.localScale = instance.lightBackScal;
            instance.lightBack.transform.parent = tempTransf;
        }
        else if (_displayInfo.displayType == EmModelDisplayType.FormationHeroDisplayInfo)
        {
            Transform tempTransf = instance.lightBack.transform.parent;
            instance.lightBack.transform.parent = instance.showModelCtrl.transform;
            instance.lightBack.transform.localPosition = instance.lightBackPos;
            instance.lightBack.transform.localRotation = Quaternion.Euler(instance.lightBackRot);
            instance.lightBack.transform.localScale = instance.lightBackScal;
            instance.lightBack.transform.parent = tempTransf;
        }
        else if (_displayInfo.displayType == EmModelDisplayType.LoginLvBuDisplayInfo)
        {
            Transform tempTransf = instance.lightBack.transform.parent;
            instance.lightBack.transform.parent = instance.showModelCtrl.transform;
            instance.lightBack.transform.localPosition = instance.lightBackPos;
            instance.lightBack.transform.localRotation = Quaternion.Euler(instance.lightBackRot);
            instance.lightBack.transform.localScale = instance.lightBackScal;
            instance.lightBack.transform.parent = tempTransf;
        }
    }

    /// <summary>
    /// 背景图片加载完
    /// </summary>
    /// <param name="assetName"></param>
    private void LoadBackgroundDone(string assetName)
    {
        // Looks the texture up by the recorded bgTextureAssetName, not by the argument, and
        // returns if either is empty or the loader has no entry. After ClearLoadingResName empties
        // the name, a pending load is ignored.
        if (string.IsNullOrEmpty(assetName))
            return;
        if (string.IsNullOrEmpty(bgTextureAssetName))
            return;
        if (!AssetBundleLoader.assets.ContainsKey(bgTextureAssetName))
        {
            return;
        }

        Texture2D _texture = AssetBundleLoader.assets[bgTextureAssetName] as Texture2D;

        if (_texture != null)
        {
            bgRender.material.mainTexture = _texture;
            // Position and scale come from the info current at completion time.
            bgRender.gameObject.transform.localPosition = modelDisplayInfo.bgPos;
            bgRender.gameObject.transform.localScale = modelDisplayInfo.bgSize;
            bgRender.gameObject.SetActive(true);
        }
    }

    private void LoadBackgroundEffectDone(string assetName)
    {
        // The name is recorded when the load starts. A release or a newer request before the load
        // finishes changes it, so a late callback is ignored.
        if (string.IsNullOrEmpty(bgEffectAssetName) || bgEffectAssetName != assetName)
            return;
        if (!AssetBundleLoader.assets.ContainsKey(bgEffectAssetName))
        {
            return;
        }

        GameObject _effect = AssetBundleLoader.assets[assetName] as GameObject;
        
        if (_effect != null)
        {
            // A previous effect object is destroyed before the new one takes its place.
            if (bgEffectGo != null)
            {
                UnityEngine.GameObject.Destroy(bgEffectGo);
            }
            bgEffectGo = GameObject.Instantiate(_effect) as GameObject;
            // Copying bgRender's layer to the effect and its children makes the effect render with
            // the camera that draws the background.
            bgEffectGo.transform.parent = bgRender.transform;
            int layer = bgRender.gameObject.layer;
            NGUITools.SetLayer(bgEffectGo, layer);
            NGUITools.SetChildLayer(bgEffectGo.transform, layer);
        }
    }

    /// <summary>
    /// 显示千通
    /// </summary>
    public static GameObject ShowWelmeRo()
    {
        // Creates the object only once. Later calls return the existing object without touching
        // the current model or background.
        if (instance != null)
        {
            if (instance.welmeRoObject == null)
            {
                GameObject _welmeroPrefab = Resources.Load("GameCtrl/WelmeRoModel") as GameObject;
                if (_welmeroPrefab == null)
                    return null;

                // The main model and background texture are cleared before the spawned object
                // takes their place.
                DestoryModel();
                ReleaseBgTexture();

                instance.welmeRoObject = GameObject.Instantiate(_welmeroPrefab) as GameObject;
                instance.welmeRoObject.transform.parent = instance.showModelRoot.transform;

                instance.showModelRoot.SetActive(true);
            }
        }

        return instance.welmeRoObject;
    }

    /// <summary>
    /// Needs instance set. Besides destroying the object it turns off both cameras.
    /// </summary>
    public static void ReleaseWelmeRo()
    {
        if (instance.welmeRoObject != null)
        {
            GameObject.Destroy(instance.welmeRoObject);
            instance.welmeRoObject = null;
        }

        ReleaseCamera();
    }

    /// <summary>
    /// Follows the same create-once pattern as ShowWelmeRo, using a different prefab.
    /// </summary>
    public static GameObject ShowShaiZi()
    {
        if (instance != null)
        {
            if (instance.shaiZiObject == null)
            {
                GameObject _shaiziPrefab = Resources.Load("GameCtrl/ShaiZiModel") as GameObject;
                if (_shaiziPrefab == null)
                    return null;

                DestoryModel();
                ReleaseBgTexture();

                instance.shaiZiObject = GameObject.Instantiate(_shaiziPrefab) as GameObject;
                instance.shaiZiObject.transform.parent = instance.showModelRoot.transform;

                instance.showModelRoot.SetActive(true);
            }
        }

        return instance.shaiZiObject;
    }

    /// <summary>
    /// Destroys the spawned object and turns off both cameras.
    /// </summary>
    public static void ReleaseShaiZi()
    {
        if (instance == null)
            return;

        if (instance.shaiZiObject != null)
        {
            GameObject.Destroy(instance.shaiZiObject);
            instance.shaiZiObject = null;
        }

        ReleaseCamera();
    }

    /// <summary>
    /// Fills three slots from hero template ids. An id of 0 or less hides its slot. Only the Top1
    /// info goes through SetDisplayInfo, so it alone decides cameras, stage and background, while
    /// the Top2 and Top3 infos only supply a position and load parameters.
    /// </summary>
    public static void ShowCompetitionHero(int hero1 = 0, int hero2 = 0, int hero3 = 0)
    {
        if (instance == null)
            return;

        if (instance.competitionHeroModelArray.Length < 3)
            return;

        instance.showModelRoot.SetActive(true);

        ModelDisplayInfo _displayInfo0 = GetDisplayInfo(EmModelDisplayType.competitionDisplayInfoTop1);
        ModelDisplayInfo _displayInfo1 = GetDisplayInfo(EmModelDisplayType.competitionDisplayInfoTop2);
        ModelDisplayInfo _displayInfo2 = GetDisplayInfo(EmModelDisplayType.competitionDisplayInfoTop3);

        SetDisplayInfo(_displayInfo0);

        HeroTemplateVO _hero = null;
        if (hero1 > 0)
        {
            instance.competitionHeroModelArray[0].gameObject.SetActive(true);

            // If no template is found, the slot stays active but nothing new is loaded into it.
            _hero = HeroTemplateVODataCenter.GetTemplateVO(hero1,true);
            if (_hero != null)
            {
                instance.competitionHeroModelArray[0].transform.localPosition = _displayInfo0.modelPosition;
                instance.competitionHeroModelArray[0].LoadModel(_hero.model, _displayInfo0, true);
            }
        }
        else
        {
            instance.competitionHeroModelArray[0].gameObject.SetActive(false);
        }

        if (hero2 > 0)
        {
            instance.competitionHeroModelArray[1].gameObject.SetActive(true);

            _hero = HeroTemplateVODataCenter.GetTemplateVO(hero2,true);
            if (_hero != null)
            {
                instance.competitionHeroModelArray[1].transform.localPosition = _displayInfo1.modelPosition;
                instance.competitionHeroModelArray[1].LoadModel(_hero.model, _displayInfo1, true);
            }
        }
        else
        {
            instance.competitionHeroModelArray[1].gameObject.SetActive(false);
        }

        if (hero3 > 0)
        {
            instance.competitionHeroModelArray[2].gameObject.SetActive(true);

            _hero = HeroTemplateVODataCenter.GetTemplateVO(hero3,true);
            if (_hero != null)
            {
                instance.competitionHeroModelArray[2].transform.localPosition = _displayInfo2.modelPosition;
                instance.competitionHeroModelArray[2].LoadModel(_hero.model, _displayInfo2, true);
            }
        }
        else
        {
            instance.competitionHeroModelArray[2].gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Does not call SetDisplayInfo, so cameras and background stay as the main display set them.
    /// The position comes straight from the info, without aspect blending.
    /// </summary>
    public static void ShowSecondModel(int modelID, bool niceModel, EmModelDisplayType displayType)
    {
        if (instance == null || instance.showModelCtrl1 == null)
            return;

        ModelDisplayInfo _displayInfo = GetDisplayInfo(displayType);
        secondDisplayType = displayType;

        instance.showModelCtrl1.gameObject.SetActive(true);
        instance.showModelCtrl1.transform.localPosition = _displayInfo.modelPosition;
        instance.showModelCtrl1.LoadModel(modelID, _displayInfo, niceModel);
    }

    /// <summary>
    /// Keeps up to two stages. The first call creates the slot array, and later calls destroy the
    /// stage already in the slot. Passing None only empties the slot.
    /// </summary>
    public static void ShowCustomHeroStage(EmModelDisplayType displayType, int index)
    {
        if (instance.customModels == null)
        {
            instance.customModels = new GameObject[2];
        }
        else if (instance.customModels[index] != null)
        {
            GameObject.Destroy(instance.customModels[index]);
            instance.customModels[index] = null;
        }

        if (displayType == EmModelDisplayType.None)
        {
            return;
        }

        ModelDisplayInfo _displayInfo = GetDisplayInfo(displayType);

        if (!string.IsNullOrEmpty(_displayInfo.stageResName))
        {
            UnityEngine.Object _standModelPrefab = Resources.Load(_displayInfo.stageResName);
            if (_standModelPrefab == null)
                return;

            GameObject _newObj = GameObject.Instantiate(_standModelPrefab, instance.showModelRoot.transform) as GameObject;
            // The RenderTexture layer lets the main render camera draw the stage.
            MUtils.SetAllChildLayer(_newObj.transform, LayerMask.NameToLayer("RenderTexture"));
            _newObj.transform.localScale = _displayInfo.modelScale;
            _newObj.transform.localPosition = _displayInfo.modelPosition;
            _newObj.transform.localRotation = Quaternion.Euler(_displayInfo.modelRotate);


            instance.customModels[index] = _newObj;

        }
    }

    /// <summary>
    /// Destroys every stored stage and drops the array, so the next ShowCustomHeroStage creates it
    /// again.
    /// </summary>
    private static void ReleaseCustomModel()
    {
        if (instance.customModels != null)
        {
            foreach (GameObject _obj in instance.customModels)
            {
                if (_obj != null)
                {
                    GameObject.Destroy(_obj);
                }
            }
        }

        instance.customModels = null;
    }

    /// <summary>
    /// Releases every model slot, destroys any stage objects, then drops the background texture and
    /// turns off the cameras.
    /// </summary>
    public static void ReleaseCompetitionHeros()
    {
        if (instance == null)
            return;

        for (int i = 0; i < instance.competitionHeroModelArray.Length; i++)
        {
            instance.competitionHeroModelArray[i].Release();
        }

        if (instance.competitionHeroStageArray != null)
        {
            for (int i = 0; i < instance.competitionHeroStageArray.Length; i++)
            {
                GameObject.Destroy(instance.competitionHeroStageArray[i]);
            }
        }

        instance.competitionHeroStageArray = null;

        ReleaseBgTexture();
        ReleaseCamera();
    }

    /// <summary>
    /// Unlike ShowModel, it leaves curryDisplayType and tstar as they are, so GetDisplayInfo
    /// applies the star value from the last ShowModel. Only positive ids load a model.
    /// </summary>
    public static void ShowArtifactModel(int modelID, int grade, bool niceModel, EmModelDisplayType displayType)
    {
        if (instance == null || !instance.gameObject.activeInHierarchy)
            return;

        ModelDisplayInfo _displayInfo = GetDisplayInfo(displayType);

        SetDisplayInfo(_displayInfo);

        if (modelID > 0)
        {
            instance.showModelRoot.SetActive(true);
            instance.showModelCtrl.shadername = string.Empty;
            instance.showModelCtrl.LoadArtifactModel(modelID, grade, niceModel, modelDisplayInfo);
        }

        if (unloadCount > GCMax)
        {
            unloadCount = 0;
            Resources.UnloadUnusedAssets();
            System.GC.Collect();
        }
    }

    /// <summary>
    /// Same as ShowArtifactModel but loads into the second controller.
    /// </summary>
    public static void ShowModelNextArtifact(int modelID, int grade, bool niceModel, EmModelDisplayType displayType)
    {
        if (instance == null || !instance.gameObject.activeInHierarchy)
            return;

        ModelDisplayInfo _displayInfo = GetDisplayInfo(displayType);

        SetDisplayInfo(_displayInfo);

        if (modelID > 0)
        {
            instance.showModelRoot.SetActive(true);
            instance.showModelCtrl1.shadername = string.Empty;
            instance.showModelCtrl1.LoadArtifactModel(modelID, grade, niceModel, modelDisplayInfo);
        }

        if (unloadCount > GCMax)
        {
            unloadCount = 0;
            Resources.UnloadUnusedAssets();
            System.GC.Collect();
        }
    }

    /// <summary>
    /// 获取屏幕中模型位置
    /// </summary>
    /// <param name="displayType"></param>
    /// <returns></returns>
    public static ModelDisplayInfo GetDisplayInfo(EmModelDisplayType displayType)
    {
        // Maps a display type to its serialized info. Any type without a case, including None,
        // gives null.
        ModelDisplayInfo _displayInfo = null;
        switch (displayType)
        {
            case EmModelDisplayType.HeroPanelHeroDisplayInfo:
                _displayInfo = instance.displayInfoX.heroPanelHeroDisplayInfo;
                break;
            case EmModelDisplayType.FormationHeroDisplayInfo:
            // The formation pet type shares the formation hero info and is adjusted afterwards in
            // ShowModel.
            case EmModelDisplayType.FormationPetDisplayInfo:
                _displayInfo = instance.displayInfoX.formationHeroDisplayInfo;
                break;
            case EmModelDisplayType.PetModelDisplayInfo:
                _displayInfo = instance.displayInfoX.petModelDisplayInfo;
                break;
            case EmModelDisplayType.RecruitModelDisplayInfo:
                _displayInfo = instance.displayInfoX.recruitModelDisplayInfo;
                break;
            case EmModelDisplayType.WorldBossModelDisplayInfo:
                _displayInfo = instance.displayInfoX.worldBossModelDisplayInfo;
                break;
            case EmModelDisplayType.LimitRecruitHeroDisplayInfo:
                _displayInfo = instance.displayInfoX.limitRecruitHeroDisplayInfo;
                break;
            case EmModelDisplayType.MonsterModelDisplayInfo:
                _displayInfo = instance.displayInfoX.monsterModelDisplayInfo;
                break;
            case EmModelDisplayType.ArmyBossModelDisplayInfo:
                _displayInfo = instance.displayInfoX.armyBossModelDisplayInfo;
                break;
            case EmModelDisplayType.competitionDisplayInfoTop1:
                _displayInfo = instance.displayInfoX.competitionDisplayInfoTop1;
                break;
            case EmModelDisplayType.competitionDisplayInfoTop2:
                _displayInfo = instance.displayInfoX.competitionDisplayInfoTop2;
                break;
            case EmModelDisplayType.competitionDisplayInfoTop3:
                _displayInfo = instance.displayInfoX.competitionDisplayInfoTop3;
                break;
            case EmModelDisplayType.haremDisplayInfo:
                _displayInfo = instance.displayInfoX.haremDisplayInfo;
                break;
            case EmModelDisplayType.LoginLvBuDisplayInfo:
                _displayInfo = instance.displayInfoX.loginLvBuDisplayInfo;
                break;
            case EmModelDisplayType.NormalArtifactInfo:
                _displayInfo = instance.displayInfoX.normalArtifactInfo;
                break;
            case EmModelDisplayType.UpLeftArtifactInfo:
                _displayInfo = instance.displayInfoX.upLeftArtifactInfo;
                break;
            case EmModelDisplayType.UpRightArtifactInfo:
                _displayInfo = instance.displayInfoX.upRightArtifactInfo;
                break;
            case EmModelDisplayType.InheritanceRightArtifactInfo:
                _displayInfo = instance.displayInfoX.inheritanceRightArtifactInfo;
                break;
            case EmModelDisplayType.ChaoBelles:
                _displayInfo = instance.displayInfoX.chaoBelles;
                break;
            case EmModelDisplayType.HitPlannner:
                _displayInfo = instance.displayInfoX.hitPlannner;
                break;
            case EmModelDisplayType.HeroSubstitution1:
                _displayInfo = instance.displayInfoX.heroSubstitution1;
                break;
            case EmModelDisplayType.HeroSubstitution2:
                _displayInfo = instance.displayInfoX.heroSubstitution2;
                break;
            case EmModelDisplayType.HeroSubstitutionShiTai1:
                _displayInfo = instance.displayInfoX.heroSubstitutionShiTai1;
                break;
            case EmModelDisplayType.HeroSubstitutionShiTai2:
                _displayInfo = instance.displayInfoX.heroSubstitutionShiTai2;
                break;
            case EmModelDisplayType.HeroRecruitPanel:
                _displayInfo = instance.displayInfoX.heroRecruitPanel;
                break;
            case EmModelDisplayType.HeroDirectionRecruit:
                _displayInfo = instance.displayInfoX.heroDirectionRecruit;
                break;
            case EmModelDisplayType.FbGuajiDisplayInfo:
                _displayInfo = instance.displayInfoX.fbGuajiDisplayInfo;
                break;
            case EmModelDisplayType.ArModelHit:  //AR 场景要用到
                _displayInfo = instance.displayInfoX.arModel;
                break;
            default:
                break;
        }

        if (_displayInfo != null)
        {
            // Writes the chosen animation array into the shared info object, so the choice stays
            // until the next lookup of that info.
            switch (_displayInfo.animationOrder)
            {
                case EmModelAnimationOrder.DaiJi:
                    {
                        _displayInfo.animationArray = ModelDisplayInfo.animationArrayB;
                    }
                    break;
                case EmModelAnimationOrder.ZhanDouDaiJi:
                    {
                        _displayInfo.animationArray = ModelDisplayInfo.animationArrayC;
                    }
                    break;
                case EmModelAnimationOrder.DaiJi_GongJi:
                    {
                        _displayInfo.animationArray = ModelDisplayInfo.animationArrayD;
                    }
                    break;
                case EmModelAnimationOrder.ChuSheng_DaiJi_ZhanDouDaiji:
                    {
                        _displayInfo.animationArray = ModelDisplayInfo.animationArrayA;
                    }
                    break;
            }

            // Example: a hero panel lookup with tstar 4 gets array B whatever its order. With
            // tstar 5 the mapped array is kept.
            if (displayType == EmModelDisplayType.HeroPanelHeroDisplayInfo && tstar < 5)
            {
                _displayInfo.animationArray = ModelDisplayInfo.animationArrayB;
            }
        }

        return _displayInfo;
    }

    /// <summary>
    /// 根据屏幕比例设置时候的
    /// </summary>
    /// <param name="_displayInfo"></param>
    private void SetModel_Stage_Camera_Pos(ModelDisplayInfo _displayInfo)
    {
        // Blend 0 at a 4:3 screen and 1 at 16:9: (1.7778 - 1.3333) * 2.25 = 1.0. Vector3.Lerp
        // clamps to 0..1, so narrower screens keep the 4:3 values and wider ones keep the base
        // values.
        float _blend = (((float)Screen.width / Screen.height) - 1.33333f) * 2.25f;

        if (_displayInfo.interCameraPos) {
            renderCamera.transform.localPosition = Vector3.Lerp(_displayInfo.cameraPos4_3, _displayInfo.cameraPos, _blend);
        }
         
        // isShowModelCtrl1 chooses which controller this info positions. The other controller is
        // left where it was.
        if (_displayInfo.isShowModelCtrl1)
        {
            if (_displayInfo.interModelPos)
            {
                instance.showModelCtrl1.transform.localPosition = Vector3.Lerp(_displayInfo.modelPosition4_3, _displayInfo.modelPosition, _blend);
            }
            else
            {
                instance.showModelCtrl1.transform.localPosition =  _displayInfo.modelPosition;
            }
        }
        else
        {
            if (_displayInfo.interModelPos)
            {
                instance.showModelCtrl.transform.localPosition = Vector3.Lerp(_displayInfo.modelPosition4_3, _displayInfo.modelPosition, _blend);
            }
            else
            {
                instance.showModelCtrl.transform.localPosition = _displayInfo.modelPosition;
            }
        }

        // Only an existing stage is moved. Both scale and position use the same blend.
        if (instance.highQualityModelStandStage != null)
        {
            if (_displayInfo.interStagePos)
            {
                instance.highQualityModelStandStage.transform.localScale = Vector3.Lerp(_displayInfo.stageScale4_3, _displayInfo.stageScale, _blend);
                instance.highQualityModelStandStage.transform.localPosition = Vector3.Lerp(_displayInfo.stagePos4_3, _displayInfo.stagePos, _blend);
            }
            else
            {
                instance.highQualityModelStandStage.transform.localScale = _displayInfo.stageScale;
                instance.highQualityModelStandStage.transform.localPosition = _displayInfo.stagePos;
            }
        }

        // For these three types the level-up and equip effects are placed on the model position.
        if (_displayInfo.displayType == EmModelDisplayType.HeroPanelHeroDisplayInfo ||
            _displayInfo.displayType == EmModelDisplayType.FormationHeroDisplayInfo ||
            _displayInfo.displayType == EmModelDisplayType.PetModelDisplayInfo)
        {
            if (_displayInfo.interModelPos)
            {
                instance.heroEquipEffect.transform.localPosition = Vector3.Lerp(_displayInfo.modelPosition4_3, _displayInfo.modelPosition, _blend);
                instance.heroLevelUpEffect.transform.localPosition = Vector3.Lerp(_displayInfo.modelPosition4_3, _displayInfo.modelPosition, _blend);
            }
            else
            {
                instance.heroEquipEffect.transform.localPosition = _displayInfo.modelPosition;
                instance.heroLevelUpEffect.transform.localPosition = _displayInfo.modelPosition;
            }
        }
    }

    /// <summary>
    /// Fits the background camera to the background. Example with bgSize 20x10 (aspect 2): a
    /// 1920x1080 screen (1.78) is narrower, so size = 10 * 0.5 = 5, fitting the height. A 2400x1080
    /// screen (2.22) gives 20 * 1080 / 2400 * 0.5 = 4.5, fitting the width.
    /// </summary>
    private void DoCameraAdaption(Vector3 bgSize, ModelDisplayInfo _displayInfo)
    {
        if (renderCamera.orthographic)
        {
            if ((float)Screen.width / Screen.height < bgSize.x / bgSize.y)
            {
                renderCameraJustBg.orthographicSize = bgSize.y * 0.5f;
            }
            else
            {
                renderCameraJustBg.orthographicSize = bgSize.x * Screen.height / Screen.width * 0.5f;

            }

            // Moves the main camera so the bottom of its view meets the bottom of the background:
            // pos.y - orthographicSize = bgPos.y - bgSize.y * 0.5.
            if (_displayInfo.displayType == EmModelDisplayType.competitionDisplayInfoTop1)
            {
                float _value = bgSize.y * 0.5f - renderCamera.orthographicSize;
                Vector3 _pos = renderCamera.transform.localPosition;
                _pos.y = _displayInfo.bgPos.y - _value;

                renderCamera.transform.localPosition = _pos;
            }
        }
        else
        {
            if ((float)Screen.width / Screen.height < bgSize.x / bgSize.y)
            {
                renderCameraJustBg.orthographicSize = bgSize.y * 0.5f;
            }
            else
            {

                renderCameraJustBg.orthographicSize = bgSize.x * Screen.height / Screen.width * 0.5f;

            }
        }
    }


    static bool CouldShowBloom() {
		return false;
	}
    /// <summary>
    /// 英雄出生音效 (单个英雄最多10秒内播一次)
    /// </summary>
    /// <param name="heroID"></param>
    public static void PlayHeroBornSound(int heroID)
    {
        // The table entry is added even when no template is found.
        HeroSkillTemplateVO _hero = HeroSkillTemplateVODataCenter.GetTemplateVO(heroID, true);

        if (!soundPlayList.ContainsKey(heroID))
        {
            soundPlayList.Add(heroID, false);
        }

        if (_hero != null)
        {
            bool isPlay = false;
            soundPlayList.TryGetValue(heroID, out isPlay);
            // Plays only when the clip is not already sounding and the hero is not locked. The
            // timer key "PlaySound_" plus the id is scheduled ten server-seconds ahead to release
            // the lock.
            if (!AudioMgr.CheckSoundIsPlaying(_hero.chusheng) && !isPlay)
            {
                DateTime _date = SystemDataCenter.GetServerDateTime().AddSeconds(10);

                ServerTimer.AddExecuteTimeList("PlaySound_" + heroID, PlaySoundOver, _date);

                AudioMgr.PlaySound(_hero.chusheng);

                if (soundPlayList.ContainsKey(heroID))
                {
                    soundPlayList[heroID] = true;
                }
            }
        }
    }

    /// <summary>
    /// Clears the lock only when time is 0. For key "PlaySound_42" the split gives "42", so hero 42
    /// is unlocked. A part that fails to parse gives id 0.
    /// </summary>
    private static void PlaySoundOver(double time, string key)
    {
        if (time == 0)
        {
            string[] splits = key.Split('_');
            if (splits.Length > 1)
            {
                int heroID;
                int.TryParse(splits[1], out heroID);
                if (soundPlayList.ContainsKey(heroID))
                {
                    soundPlayList[heroID] = false;
                }
            }
        }
    }

    /// <summary>
    /// 设置背景颜色 (主要用于灰度模式下设置为默认颜色)
    /// </summary>
    /// <param name="clr"></param>
    public static void SetBgColor(Color clr)
    {
        // Switches the background material to the "Unlit/Masked Colored" shader when it uses
        // another, then sets its _Color.
        var mat = instance.bgRender.material;
        if (mat.shader.name != "Unlit/Masked Colored")
        {
            mat.shader = Shader.Find("Unlit/Masked Colored");
        }
        mat.SetColor("_Color", clr);
    }


    /// <summary>
    /// Forwards to the main controller when instance exists.
    /// </summary>
    public static void SetModelGray(Boolean isGray)
    {
        if (instance == null)
            return;

        instance.showModelCtrl.SetModelGray(isGray);
    }

    public static void SetModelAlpha(float val)
    {
        if (instance == null)
            return;

        instance.showModelCtrl.SetModelAlpha(val);
    }

    /// <summary>
    /// Empties both controllers' resource names and the background name. With the name empty, a
    /// pending LoadBackgroundDone returns without applying its texture.
    /// </summary>
    public static void ClearLoadingResName()
    {
        instance.showModelCtrl.resName = string.Empty;
        instance.showModelCtrl1.resName = string.Empty;
        bgTextureAssetName = string.Empty;
    }
}
