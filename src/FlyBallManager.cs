/*
 * Pools and drives the flying effects that travel to this object's position. ShowFlyBall converts
 * a scene position into UI space and, depending on flyBallType, does one of two things. It either
 * launches a FlyBallCtrl that flies to this transform, or it replays a particle effect at the
 * start point and calls the callback at once. Update advances the ball controllers and, when one
 * arrives, shows a pooled hit effect at its target. Hit particle objects are switched off once
 * they stop playing so they can be reused. Init supplies the hit callback and the widget that hit
 * effects are layered against.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
///  FlyBallCtrl 管理器（为了减少实例，所有飞行物共用）
/// </summary>
public class FlyBallManager : MonoBehaviour
{
    // 飞行预设
    public FlyBallType flyBallType;
    public GameObject prefabFlyBall;
    public GameObject prefabFlyToBall;
    public GameObject prefabHitEffect;

    // 便于取屏幕坐标
    Camera uiCamera;

    // 击中回调
    FlyBallCtrl.FlyBallHit callback;
    // 特效收到指定renderQueue影响，不能遮盖指定Widget
    UIWidget dependRenderObj;

    /// <summary>
    /// Pools grow on demand; an entry is reused once it is inactive.
    /// </summary>
    List<FlyBallCtrl> flyBallList = new List<FlyBallCtrl>();
    List<ParticleSystem> flyFromBallList = new List<ParticleSystem>();
    List<ParticleSystem> flyToBallList = new List<ParticleSystem>();
    List<ParticleSystem> hitEffectList = new List<ParticleSystem>();

    void Awake()
    {
        if (uiCamera == null)
        {
            // Uses the camera that renders this object's layer, which the scene-to-UI conversion
            // needs.
            uiCamera = NGUITools.FindCameraForLayer(gameObject.layer);
        }
    }

    // OnHit事件处理，从飞球发射的位置，经由FlyBallManager管理
    public void Init(FlyBallCtrl.FlyBallHit onHit, UIWidget widget)
    {
        this.callback = onHit;
        dependRenderObj = widget;
    }

    /// <summary>
    /// Only deactivates objects; the pooled instances stay in their lists for reuse.
    /// </summary>
    public void Clear()
    {
        foreach (FlyBallCtrl ctrl in flyBallList)
        {
            ctrl.gameObject.SetActive(false);
        }
        foreach (ParticleSystem ps in hitEffectList)
        {
            ps.gameObject.SetActive(false);
        }
    }

    void Update()
    {
        //update flyBall
        foreach (FlyBallCtrl ctrl in flyBallList)
        {
            // Balls that have already finished report false, so only a ball arriving this frame
            // triggers a hit effect. The break skips this frame's update for the balls after it in
            // the list.
            if (ctrl.UpdateStep())
            {
                ShowHitEffect(ctrl.posTo);
                break;
            }
        }
        // update hit effect
        foreach (ParticleSystem ps in hitEffectList)
        {
            // Hit effects are recycled by switching them off once their particle system finishes.
            if (ps.gameObject.activeInHierarchy && !ps.isPlaying)
            {
                ps.gameObject.SetActive(false);
            }
        }
    }

    //飞球    
    public void ShowFlyBall(Vector3 posFrom, int value)
    {
        posFrom = GetUIPosFromScene(posFrom);
        if (flyBallType == FlyBallType.FromPosToPos)//法力值飞行
        {
            if (prefabFlyBall == null)
            {
                Debug.LogError("ShowManaBall: EnergyBall's prefab is not set.");
                return;
            }
            FlyBallCtrl flyball = null;
            // Reuses the first inactive controller and instantiates a new one only when every
            // pooled ball is active.
            foreach (FlyBallCtrl ball in flyBallList)
            {
                if (!ball.gameObject.activeInHierarchy)
                {
                    flyball = ball;
                    break;
                }
            }
            if (flyball == null)
            {
                flyball = CreateFlyBall<FlyBallCtrl>(posFrom, prefabFlyBall.gameObject);
                flyBallList.Add(flyball);
            }
            else
            {
                flyball.transform.position = posFrom;
            }
            // The target is this manager's own position; Init restarts the ball in its waiting
            // step.
            flyball.Init(posFrom, transform.position, value, callback);
        }
        else if (flyBallType == FlyBallType.FromPosAndToPos)
        {
            if (prefabFlyToBall == null)
            {
                Debug.LogError("prefabFlyToBall: EnergyBall's prefab is not set.");
                return;
            }
            ParticleSystem flyBallFrom = null;
            foreach (ParticleSystem ball in flyFromBallList)
            {
                //规定动画播放完成之后设置activity 为false
                if (!ball.gameObject.activeInHierarchy || !ball.isPlaying)
                {
                    flyBallFrom = ball;
                    break;
                }
            }
            if (flyBallFrom == null)
            {
                // Uses prefabFlyToBall, the prefab checked above.
                flyBallFrom = CreateFlyBall<ParticleSystem>(posFrom, prefabFlyToBall.gameObject);
                flyFromBallList.Add(flyBallFrom);
            }
            else
            {
                flyBallFrom.transform.position = posFrom;
                // Reused effects sit 80 units above posFrom in local space, while new ones are
                // created at posFrom itself.
                flyBallFrom.transform.localPosition = new Vector3(flyBallFrom.transform.localPosition.x, flyBallFrom.transform.localPosition.y + 80, flyBallFrom.transform.localPosition.z);
                flyBallFrom.gameObject.SetActive(false);//置灰然后重绘
                flyBallFrom.gameObject.SetActive(true);
                flyBallFrom.Play();
            }

            if (callback != null)
            {
                // In this mode no flight is tracked, so the callback runs immediately with the
                // value.
                callback(value);
            }
        }
    }
    // 创建一个飞球
    public T CreateFlyBall<T>(Vector3 posFrom, GameObject obj) where T : UnityEngine.Component
    {
        // Instantiated at posFrom and parented under the manager with unit scale; T is added if
        // the prefab lacks it.
        GameObject flyObj = Instantiate(obj, posFrom, Quaternion.identity) as GameObject;
        flyObj.transform.parent = transform;
        flyObj.transform.localScale = Vector3.one;
        T flyBall = flyObj.GetComponent<T>();
        if (flyBall == null)
        {
            flyBall = flyObj.AddComponent<T>();
        }
        return flyBall;
    }

    //击球效果
    public void ShowHitEffect(Vector3 pos)
    {
        if (prefabHitEffect == null)
        {
            Debug.LogError("ShowHitEffect: HuiLan's prefab is not set.");
            return;
        }
        foreach (ParticleSystem hitEffect in hitEffectList)
        {
            if (!hitEffect.gameObject.activeInHierarchy)
            {
                hitEffect.transform.position = pos;
                hitEffect.gameObject.SetActive(true);
                return;
            }
        }
        // A new effect gets a ParticleLayerControl bound to dependRenderObj, so its rendering
        // order follows that widget.
        GameObject hitEffectObj = Instantiate(prefabHitEffect, pos, Quaternion.identity) as GameObject;
        hitEffectObj.transform.parent = transform;
        hitEffectObj.transform.localScale = Vector3.one;
        ParticleSystem ps = hitEffectObj.GetComponent<ParticleSystem>();

        ParticleLayerControl layerCtrl = hitEffectObj.AddComponent<ParticleLayerControl>();
        layerCtrl.dependRenderObj = dependRenderObj;
        hitEffectList.Add(ps);
    }

    //三维转UI
    public Vector3 GetUIPosFromScene(Vector3 pos)
    {
        if (Camera.main == null || uiCamera == null)
        {
            // Without both cameras, the result is the origin.
            return Vector3.zero;
        }
        Vector3 screenPos = Camera.main.WorldToScreenPoint(pos);
        Vector3 worldPos = uiCamera.ScreenToWorldPoint(screenPos);
        // Depth is forced to the manager's z so that balls travel in its plane.
        worldPos.z = transform.position.z;
        return worldPos;
    }

    //取UI上抖
    public Vector3 GetUIRandomPos(Transform trans)
    {
        // Adds a random offset within a radius-30 sphere, then maps the point through trans's
        // local-to-world matrix.
        Vector3 pos = trans.localPosition;
        // +-30抖动
        pos += Random.insideUnitSphere * 30f;
        pos = trans.localToWorldMatrix.MultiplyPoint(pos);
        return pos;
    }
}
