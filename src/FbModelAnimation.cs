/*
 * Base component for a displayed model that combines a small state machine with effect placement.
 * ChangeState records the previous state, resets the timer and calls a virtual Enter hook for the
 * new state. The base hooks are empty and subclasses override them. OnStart has to run before any
 * effect is played, because InitData caches the transform and the effect parent that PlayEffect
 * and GetPoint read. PlayEffect takes a pooled effect and asks GetPoint for the attach point,
 * which is looked up once among child marker components and then cached. It then parents, places,
 * scales and starts the effect.
 */
using UnityEngine;

/// <summary>
/// 模型动画基类
/// </summary>
public class FbModelAnimation : MonoBehaviour {

    public ActorStatus curState;//状态机当前状态
    public ActorStatus preState;//状态机前状态

    public float stateTimer;//状态机计时器
    public float stateDuration = 0f;//一个状态持续的时间

    [HideInInspector]
    public Transform myTransform;//旋转体的transform

    public Transform effectParent;//特效的父级，用于如子弹的到处飞行

    public int key;//key，用于多图层叠加特效的排序

    /// <summary>
    /// 动画类
    /// </summary>
    [HideInInspector]
    public AnimationController actorAnim;

    /// <summary>
    /// 九大点
    /// </summary>
    private Transform effectPoint;
    private Transform transAttack;
    private Transform transHurt;
    private Transform transTou;
    private Transform transShou;
    private Transform transDu;
    private Transform transJiao;
    private Transform transWeapon;
    private Transform transHalo;

    /// <summary>
    /// Passed by the display manager as the model-load callback, so the animation object stays
    /// hidden until its model exists and is activated here just before InitData runs.
    /// </summary>
    public virtual void OnStart() {
        gameObject.SetActive(true);
        InitData();
    }

    /// <summary>
    /// Reuses an AnimationController found on this object or its children, releasing it first so
    /// the new model starts clean, or adds one to this object when none exists.
    /// </summary>
    protected virtual void InitData() {
        actorAnim = GetComponentInChildren<AnimationController>();
        if (actorAnim != null) {
            actorAnim.Release();
        }
        else {
            actorAnim = gameObject.AddComponent<AnimationController>();
        }
        myTransform = transform;
        // Needs FbModelDisplayManager.instance, which is set in that manager's Awake; without it
        // this line throws.
        effectParent = FbModelDisplayManager.instance.effectSpace;
    }

    public virtual void InitActorInfo(params object[] param) {

    }

    /// <summary>
    /// 切换状态
    /// </summary>
    /// <param name="newState">New state.</param>
    public void ChangeState(ActorStatus newState) {
        
        TDDebug.LogAI(name + " [" + curState + "] -> [" + newState + "]", DebugLevel.Detail);

        // preState must be copied before curState is overwritten, or the previous state is lost.
        preState = curState;
        curState = newState;
        // Restarts timing for the new state; stateTimer is not advanced anywhere in the base
        // class.
        stateTimer = 0f;

        // Any state not listed here, or one that subclasses do not override, only updates
        // curState, preState and the timer.
        switch (curState) {
            case ActorStatus.BeHurt:
                //战斗状态 - 受击表现
                EnterBeHurt();
                break;
            case ActorStatus.Move:
                EnterMove();
                break;
            case ActorStatus.Die:
                //死亡
                EnterDie();
                break;
            case ActorStatus.Born:
                //出生
                EnterBorn();
                break;
            case ActorStatus.Attack:
                //战斗状态 - 攻击表现
                EnterAttack();
                break;
            case ActorStatus.Idle:
                //其余状态 - 站立
                EnterIdle();
                break;
        }

    }

    protected virtual void EnterIdle() {

    }

    protected virtual void EnterAttack() {
        
    }

    protected virtual void EnterBeHurt() {
        
    }
    
    protected virtual void EnterMove() {
        
    }

    protected virtual void EnterDie() {
        
    }

    protected virtual void EnterBorn() {
       
    }

    /// <summary>
    /// Base models never die; subclasses that track health override this.
    /// </summary>
    public virtual bool IsAlive() {
        return true;
    }

    public virtual void BeAttack() {
    }

    public virtual void Release() {
        if (actorAnim != null) {
            actorAnim.Release();
        }
    }

    /// <summary>
    /// Returns null when the template is missing, when the asset name for the requested type is
    /// empty or when the pool has no effect; otherwise it returns the effect, already attached and
    /// playing.
    /// </summary>
    protected EffectData PlayEffect(EffectTemplateVO effectTemp, EffectPlayType type) {
        if (effectTemp == null) {
            return null;
        }
        // Only RELEASE, FLIGHT and HITDAMAGE check for a name here; other types such as PLACEMENT
        // go straight to the pool.
        switch (type) {
            case EffectPlayType.RELEASE:
                if (string.IsNullOrEmpty(effectTemp.release)) {
                    return null;
                }
                break;
            case EffectPlayType.FLIGHT:
                if (string.IsNullOrEmpty(effectTemp.flight)) {
                    return null;
                }
                break;
            case EffectPlayType.HITDAMAGE:
                if (string.IsNullOrEmpty(effectTemp.hitDamage)) {
                    return null;
                }
                break;
        }
        EffectData effectData = EffectPoolManager.GetEffectData(effectTemp, type);
        if (effectData == null) {
            return null;
        }
        // If myTransform is still null because InitData has not run, the fallback point is null
        // and the position reads below throw.
        effectData.transFollow = GetPoint(effectData.pointType);
        EffectPoint pointType = effectData.pointType;
        // Placement effects go into the shared effect space at the point's position with no
        // rotation, so they stay where they spawned.
        if (type == EffectPlayType.PLACEMENT) {
            effectData.transform.SetParent(effectParent);
            effectData.transform.position = effectData.transFollow.position;
            effectData.transform.rotation = Quaternion.identity;
        }
        else if (pointType == EffectPoint.Ground || pointType == EffectPoint.JiaoG) {
            effectData.transform.SetParent(effectParent);
            effectData.transform.position = effectData.transFollow.position;
            effectData.transform.rotation = Quaternion.Euler(0f, myTransform.rotation.eulerAngles.y, 0f);
        }
        else {
            // All other effects follow the point. The head point keeps its own rotation, while the
            // others take only the point's yaw, which keeps them upright even if the bone is
            // tilted.
            effectData.transform.SetParent(effectData.transFollow);
            effectData.transform.localPosition = Vector3.zero;
            if (pointType == EffectPoint.Tou) {
                effectData.transform.localRotation = Quaternion.identity;
            }
            else {
                effectData.transform.rotation = Quaternion.Euler(0f, effectData.transFollow.rotation.eulerAngles.y, 0f);
            }
        }
        // Pooled effects may come back with a leftover scale, so scale is reset every time.
        effectData.transform.localScale = Vector3.one;
        // An effect that has been created before only needs replaying; one that is new from the
        // pool must be initialised first.
        if (effectData.isCreated) {
            effectData.PlayEffect();
        }
        else {
            effectData.InitEffect();
        }
        return effectData;
    }


    /// <summary>
    /// Each point is searched for once with GetComponentInChildren and the result is cached. When
    /// no marker exists, the point falls back to the model root, so callers always get a transform
    /// once InitData has run.
    /// </summary>
    public Transform GetPoint(EffectPoint pointType) {
        switch (pointType) {
            case EffectPoint.Tou:
                if (transTou == null) {
                    PointTou pointCtr = GetComponentInChildren<PointTou>();
                    if (pointCtr != null) {
                        transTou = pointCtr.transform;
                    }
                    else {
                        transTou = myTransform;
                    }

                }
                return transTou;
            case EffectPoint.Shou:
                if (transShou== null) {
                    PointShou pointCtr = GetComponentInChildren<PointShou>();
                    if (pointCtr != null) {
                        transShou = pointCtr.transform;
                    }
                    else {
                        transShou = myTransform;
                    }
                }
                return transShou;
            case EffectPoint.Du:
                if (transDu== null) {
                    PointDu pointCtr = GetComponentInChildren<PointDu>();
                    if (pointCtr != null) {
                        transDu = pointCtr.transform;
                    }
                    else {
                        transDu = myTransform;
                    }
                }
                return transDu;
            case EffectPoint.Jiao:
            // Jiao and JiaoG both use the model root, which is why ground effects appear at the
            // model's origin.
            case EffectPoint.JiaoG:
                if (transJiao == null) {
                    transJiao = myTransform;
                }
                return transJiao;
            case EffectPoint.Weapon:
                if (transWeapon == null) {
                    WeaponPoint weapon = GetComponentInChildren<WeaponPoint>();
                    if (weapon != null) {
                        transWeapon = weapon.transform;
                    } else {
                        // A model with no weapon marker uses the hand point, which can itself fall
                        // back to the root.
                        transWeapon = GetPoint(EffectPoint.Shou);
                    }

                }
                return transWeapon;
            case EffectPoint.Halo:
                if (transHalo == null) {
                    PointHalo halo = GetComponentInChildren<PointHalo>();
                    if (halo != null) {
                        transHalo = halo.transform;
                    } else {
                        // With no halo marker, the halo point resolves to the root through the
                        // Jiao case.
                        transHalo = GetPoint(EffectPoint.Jiao);
                    }
                }
                return transHalo;
            default:
                return myTransform;
        }
    }

}
