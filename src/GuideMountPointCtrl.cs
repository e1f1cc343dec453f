/*
 * Marks an anchor that the beginners' guide can point at. Two `Update` calls after it is enabled,
 * it registers under `id` with `BeginnersGuideLogic` and raises `MountPointAppear`; disabling it
 * unregisters. With `updatePointerPos` set, it moves the guide pointer onto its bound object every
 * frame. `SetSceneGuide` places the anchor over a path point or tower by projecting from the scene
 * camera to the UI camera.
 */
using UnityEngine;

public class GuideMountPointCtrl : MonoBehaviour {

    public int id;
    public GameObject bindOjbect;
    public Transform posBindObj;
    public bool bindUIBackground = false;
    [HideInInspector]
    public Transform guidePointerCtrl;
    [HideInInspector]
    public EmGuideBindType guideBindType;

    public bool updatePointerPos;
    /// <summary>
    /// Set to 2 on enable; registration happens in the `Update` that brings it to 0.
    /// </summary>
    int delayedOnEnable = 0;
    bool isRegistered;
    Camera uiCamera;
    Camera sceneCamera;

    Vector3 transViewPortPoint;

    void Update() {
        if (delayedOnEnable > 0) {
            delayedOnEnable--;
            if (delayedOnEnable <= 0) {
                // `bindUIBackground` swaps in the screen background unless the bind type is
                // `towerMark`, so a tower chosen by `SetSceneGuide` is kept.
                if (bindUIBackground && guideBindType != EmGuideBindType.towerMark) {
                    bindOjbect = UIScreenBackgroundMessage.backgroundGo;
                }
                BeginnersGuideLogic.RegisterMountPoint(id, this);                
                isRegistered = true;
                BeginnersGuideLogic.ProcessEvent(EmGuideEvent.MountPointAppear, id);
                // Id 10007 also raises `MountPointAppearAndHaveHero`.
                if(id == 10007) {
                    BeginnersGuideLogic.ProcessEvent(EmGuideEvent.MountPointAppearAndHaveHero, id);
                }
            }
        }
        // `posBindObj` takes precedence over `bindOjbect`; with neither set, the pointer goes to
        // the world origin.
        if (updatePointerPos && guidePointerCtrl != null) {
            Vector3 worldPos = Vector3.zero;
            if (posBindObj != null) {
                worldPos = posBindObj.transform.position;
            } else if (bindOjbect != null) {
                worldPos = bindOjbect.transform.position;
            }
            if (guidePointerCtrl.position != worldPos) {
                guidePointerCtrl.position = worldPos;
            }
        }
    }

    void OnEnable() {
        delayedOnEnable = 2;
        uiCamera = UIPanelManagerLocal.instance.GetUICamera();
        sceneCamera = Camera.main;
    }

    void OnDisable() {
        if (isRegistered) {
            BeginnersGuideLogic.UnregisterMountPoint(id);
            isRegistered = false;
        }
    }

    /// <summary>
    /// Re-registers through the same two-frame delay, and only when not already registered.
    /// </summary>
    public void OnFastShow() {
        if (isRegistered == false) {
            delayedOnEnable = 2;
        }
    }

    public void OnFastHide() {
        OnDisable();
    }

    /// <summary>
    /// Decodes type × 10000 + argument, e.g. 20305 gives type 2 and argument 305.
    /// </summary>
    public void SetSceneGuide(int finishArgument2) {
        int intPart = finishArgument2 / 10000;
        int floatPart = finishArgument2 - intPart * 10000;
        SetSceneGuide((EmGuideBindType)intPart, floatPart);
    }

    public void SetSceneGuide(EmGuideBindType bindType, int bindArg) {
        guideBindType = bindType;

        // Other bind types only record the type and leave the position unchanged.
        if (bindType != EmGuideBindType.pathPoint && bindType != EmGuideBindType.towerMark) {
            return;
        }
        Vector3 targetPosition = Vector3.zero;
        if (bindType == EmGuideBindType.pathPoint) {
            // The path argument packs pathID × 100 + index, e.g. 305 gives path 3, point 5.
            int pathID = bindArg / 100;
            int pathIdx = bindArg - pathID * 100;
            PathMark pathMark = PathfindingCenter.GetEnemyPathData(pathID);
            targetPosition = pathMark.pathPointList[pathIdx];
        }else {//塔指引
            // Wave 100001 looks towers up by negated id; 1000 and 1001 are special selectors.
            int negative = Main.waveID == 100001 ? -1 : 1;
            TowerCtrl towerCtrl = null;
            // Tower 0 is taken at once if it has no hero. Otherwise the last tower recommended for
            // DPS wins. Towers with negative ids are skipped.
            if(BeginnersGuideLogic.isFirstPurpleHeroGuideEnable) {
                for(int i = 0; i < LevelManagerBattle.towerCtrlList.Count; i++) {
                    TowerCtrl curTower = LevelManagerBattle.towerCtrlList[i];
                    if(curTower.towerID < 0) {
                        continue;
                    }
                    if(i == 0 && curTower.myHero == null) {
                        towerCtrl = curTower;
                        break;
                    }else {
                        if(curTower.mark.recommendHeroType == EmRecommendHeroType.DPS) {
                            towerCtrl = curTower;
                        }
                    }
                }
            }else {
                if (bindArg == 1000) {
                    //空塔
                    towerCtrl = LevelManagerBattle.GetFirstEmptyTowerCtrl();
                } else if (bindArg == 1001) {
                    //可升级塔
                    towerCtrl = LevelManagerBattle.GetFirstCanLevelUpTowerCtrl();
                } else {
                    towerCtrl = LevelManagerBattle.GetTowerByTowerId(bindArg * negative);
                }
            }
            if (towerCtrl != null) {
                //为什么优先取英雄的位置? 这是因为GuideMountPointCtrl有时候没有激活,所以不会更新位置,导致英雄移动后的指引箭头不能正确指向英雄.
                if (towerCtrl.myHero == null) {
                    targetPosition = towerCtrl.transform.position;
                    bindOjbect = towerCtrl.gameObject;
                } else {
                    targetPosition = towerCtrl.myHero.transform.position;
                    bindOjbect = towerCtrl.myHero.gameObject;
                }
            } else {
                // With no tower found, the target stays at the world origin and the anchor is
                // still placed over it.
                Debug.LogError("tower mark is not found, bindArg = " + bindArg);
            }
        }

        // Scene world point to screen point, z set to 0, then to a UI camera world point; these
        // locals shadow the cached cameras.
        Camera uiCamera = UIPanelManagerLocal.instance.GetUICamera();
        Camera sceneCamera = Camera.main;
        Vector3 location = sceneCamera.WorldToScreenPoint(targetPosition);
        location.z = 0;
        Vector3 worldPoint = uiCamera.ScreenToWorldPoint(location);
        transform.position = worldPoint;
    }

    public void SetPosToUICamera() {//只要主菜单邮箱红点是这个方式
        // Accepts only ids 90010101 to 90010109. The anchor is reset onto its parent, then
        // reprojected from the level map camera into UI space.
        if (id > 90010100 && id < 90010110) {
            transform.localPosition = Vector3.zero;
            Camera sceneCamera = UIFbLevelPanel.instance.cameraControl.myCamera.GetComponent<Camera>();
            Vector3 location = sceneCamera.WorldToScreenPoint(transform.position);
            transform.position = UIPanelManagerLocal.instance.GetUICamera().ScreenToWorldPoint(location);
        } else {
            Debug.LogError("It is not Level map guide mount point");
        }
    }

    /// <summary>
    /// Unregistering first makes repeat calls replace the entry. The appear event fires at once,
    /// without the two-frame delay.
    /// </summary>
    public void RegistMountPoint() {
        BeginnersGuideLogic.UnregisterMountPoint(id);
        BeginnersGuideLogic.RegisterMountPoint(id, this);
        isRegistered = true;
        BeginnersGuideLogic.ProcessEvent(EmGuideEvent.MountPointAppear, id);
    }
}
