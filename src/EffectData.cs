/*
 * Pooled component wrapping one variant of an effect template. It loads the variant's asset and
 * instantiates it as a child, places itself at an actor's bind point or at world coordinates,
 * restarts and clears particle systems, and can fly as a projectile through an attack component.
 * EffectPoolManager creates it, and then InitEffect or InitEffectAndHide starts the asynchronous
 * load. The instantiation callback then either plays the effect through the handler or recycles
 * it. Later plays reuse the loaded asset through PlayEffect. Stop, or Release on its own,
 * deactivates the object and returns it to the pool. isCreated marks that the asset is
 * instantiated and an asset reference is held.
 */
using UnityEngine;

public class EffectData : MonoBehaviour
{
    public EffectPoint pointType;
    public float size = 1.0f;
    /// <summary>
    /// Uniform scale for assets that cannot be resized. It is stored so that a scale set before the
    /// asset loads still applies on instantiation.
    /// </summary>
    private float localScale = 1f;

    public Transform transFollow;

    public EffectTemplateVO effectTemp;
    public EffectPlayType playType;
    public int key;
    /// <summary>
    /// Run when instantiation finishes while the object is active. InitEffect sets it to
    /// PlayEffect.
    /// </summary>
    GetEffectObjectHandler handler;

    GameObject resObject;
    ParticleSystem particleSystemRoot;
    ConnectEffectEditor connectEffect;
    public ParticleSize particleSize;

    /// <summary>
    /// Seconds after PlayEffect at which Stop runs automatically. A value of 0 or less disables the
    /// auto-stop.
    /// </summary>
    public float duration;

    public bool isCreated = false;
    /// <summary>
    /// Set while an InitEffect load is pending, so a repeated InitEffect does not request the asset
    /// again.
    /// </summary>
    public bool isLoading = false;

    public AttackAIBase attackAI;

    string resName;

    Transform checkPoint;
    /// <summary>
    /// Connection endpoints remembered when SetConnection is called before the asset exists. They
    /// are applied when the asset is instantiated.
    /// </summary>
    Transform cacheConnectFrom;
    Transform cacheConnectTo;

    /// <summary>
    /// The actor size that maps to an effect size of 1, so an actor of size 300 gives a size of 2.
    /// </summary>
    public const float ACTOR_STANDARD_SIZE = 150f;

    void OnDestroy()
    {
        UnloadEffectRes();
    }

    public void UnloadEffectRes()
    {
        // The isCreated guard gives the asset reference back only once, even if this runs again
        // from OnDestroy.
        if (isCreated)
        {
            isCreated = false;
            resObject = null;
            AssetBundleLoader.RemoveAssetRefCount(resName);
        }
    }

    public void Destroy()
    {
        GameObject.Destroy(gameObject);
    }

    public void Stop()
    {
        // An inactive object is treated as already stopped and pooled, so a second Stop does
        // nothing.
        if (!gameObject.activeSelf) return;
        // Cancels any pending timed Stop scheduled by PlayEffect.
        CancelInvoke();

        StopPartical();
        BreakConnection();

        TDDebug.LogEffect("EffectData:Stop " + name + " Time=" + Time.time);

        Release();
    }

    public void Release()
    {
        // Effects moved to the CastSkillPlayer layer are put back on Effect before pooling, so a
        // later reuse does not keep that layer.
        if (gameObject.layer == LayerMask.NameToLayer("CastSkillPlayer"))
        {
            MUtils.SetAllChildLayer(transform, LayerMask.NameToLayer("Effect"));
        }
        gameObject.SetActive(false);
        // Release does not stop or clear particles. Callers that need the particles cleared go
        // through Stop.
        EffectPoolManager.RecycleEffect(this);
    }

    public int GetEffectId()
    {
        return effectTemp.effectID;
    }

    void InstanceEffect(string assetName)
    {
        if (assetName == null)
        {
            return;
        }

        // Nothing happens unless the loader has registered the asset under this name.
        if (AssetBundleLoader.assets.ContainsKey(assetName))
        {
            isCreated = true;

            Object oj = AssetBundleLoader.assets[assetName];
            resObject = Instantiate(oj, transform.position, transform.rotation) as GameObject;
            if (resObject == null)
            {
                Debug.LogError("InstanceEffect Error: " + assetName);
                return;
            }
            // Layer 0 is Unity's Default layer. Assets left on it are moved to Effect.
            if (resObject.layer == 0)
            {
                Debug.LogWarning(assetName + "'s layer is default, it should be Effect.");
                MUtils.SetAllChildLayer(resObject.transform, LayerMask.NameToLayer("Effect"));
            }

            particleSystemRoot = resObject.GetComponent<ParticleSystem>();
            connectEffect = resObject.GetComponent<ConnectEffectEditor>();
            // Applies any endpoints that SetConnection cached before the asset existed.
            if (cacheConnectFrom != null && cacheConnectTo != null)
            {
                SetConnection(cacheConnectFrom, cacheConnectTo);
            }
            resObject.transform.parent = transform;
            resObject.transform.localPosition = Vector3.zero;
            // Resizable effects get a ParticleSize component, which PlayEffect resizes by size.
            // All other effects get the stored uniform scale.
            if (effectTemp.canResize == 1)
                GetParticleSize();
            else
                resObject.transform.localScale = Vector3.one * localScale;

            // If the object was deactivated while loading, it stays hidden. Otherwise it plays
            // through the handler, or is recycled when no handler is set.
            if (gameObject.activeSelf)
            {
                if (handler != null)
                    handler();
                else
                    Release();
            }
         }
    }

    void InstanceEffectAndHide(string assetName)
    {
        if (assetName == null)
        {
            return;
        }

        if (AssetBundleLoader.assets.ContainsKey(assetName))
        {
            // Unlike InstanceEffect, this path clears isLoading and always recycles the object
            // once the asset exists.
            isLoading = false;
            isCreated = true;

            Object oj = AssetBundleLoader.assets[assetName];
            resObject = Instantiate(oj, transform.position, transform.rotation) as GameObject;
            if (resObject == null)
            {
                Debug.LogError("InstanceEffect Error: " + assetName);
                return;
            }
            if (resObject.layer == 0)
            {
                Debug.LogWarning(assetName + "'s layer is default, it should be Effect.");
                MUtils.SetAllChildLayer(resObject.transform, LayerMask.NameToLayer("Effect"));
            }

            particleSystemRoot = resObject.GetComponent<ParticleSystem>();
            connectEffect = resObject.GetComponent<ConnectEffectEditor>();
            if (cacheConnectFrom != null && cacheConnectTo != null)
            {
                SetConnection(cacheConnectFrom, cacheConnectTo);
            }
            resObject.transform.parent = transform;
            resObject.transform.localPosition = Vector3.zero;
            if (effectTemp.canResize == 1)
                GetParticleSize();
            else
                resObject.transform.localScale = Vector3.one * localScale;

            Release();
        }
    }

    public void GetParticleSize()
    {
        if (resObject == null)
            return;
        particleSize = resObject.GetComponent<ParticleSize>();
        if (particleSize == null)
        {
            particleSize = resObject.AddComponent<ParticleSize>();
        }
    }

    public void SetLocalScale(float scale)
    {
        localScale = scale;
        if (resObject != null)
            resObject.transform.localScale = Vector3.one * scale;
    }

    /// <summary>
    /// Only particle systems that use a 3D start size are changed, with their X set to 100 times
    /// the scale. A scale of 0.5 gives 50.
    /// </summary>
    public void ScaleParticle(float scale)
    {
        // Passing true also collects systems on inactive children.
        ParticleSystem[] parSystem = resObject.GetComponentsInChildren<ParticleSystem>(true);
        for (int i = 0; i < parSystem.Length; i++)
        {
            var main = parSystem[i].main;
            if (main.startSize3D) main.startSizeX =100 * scale;
        }
    }

    public void SetConnection(Transform from, Transform to)
    {
        // There are three cases. If there is no asset yet, the endpoints are cached. If there is
        // an asset but no connect component, one is added with detail and displacement set to 1.
        // If a component already exists, it is retargeted and the cache is cleared.
        if (connectEffect == null)
        {
            if (resObject != null)
            {
                connectEffect = resObject.AddComponent<ConnectEffectEditor>();
                connectEffect.detail = 1.0f;
                connectEffect.displacement = 1.0f;
                connectEffect.StartPosition = from;
                connectEffect.EndPostion = to;
                resObject.SetActive(true);
            }
            else
            {
                cacheConnectFrom = from;
                cacheConnectTo = to;
            }
        }
        else
        {
            connectEffect.StartPosition = from;
            connectEffect.EndPostion = to;
            if (resObject != null)
            {
                resObject.SetActive(true);
            }
            cacheConnectFrom = cacheConnectTo = null;
        }
    }
    public void BreakConnection()
    {
        // Clears the endpoints and hides the asset, but keeps the component for the next
        // SetConnection.
        if (connectEffect == null)
            return;
        connectEffect.StartPosition = null;
        connectEffect.EndPostion = null;
        if (resObject != null)
        {
            resObject.SetActive(false);
        }
    }

    public void PlayEffect()
    {
        TDDebug.LogEffect("EffectData:Play " + name + " Time=" + Time.time);
        gameObject.SetActive(true);
        // duration comes from the template's total length, as converted by the pool manager.
        if (duration > 0)
        {
            Invoke("Stop", duration);
        }

        if (particleSize != null)
        {
            particleSize.Resize(size);
        }

        PlayPartical();
    }

    void PlayPartical()
    {
        // Stopping and playing the root system with children included restarts the whole
        // hierarchy. Without a root system, each child system is restarted one by one.
        if (null != particleSystemRoot)
        {
            particleSystemRoot.Stop(true);
            particleSystemRoot.Play(true);
            return;
        }

        if (null != resObject)
        {
            ParticleSystem[] parSystem = resObject.gameObject.GetComponentsInChildren<ParticleSystem>();
            for (int p = 0; p < parSystem.Length; p++)
            {
                parSystem[p].Stop();
                parSystem[p].Play();
            }
        }
    }

    void StopPartical()
    {
        // Clearing removes live particles, so a pooled instance shows no leftovers when it plays
        // again.
        if (null != particleSystemRoot)
        {
            particleSystemRoot.Stop(true);
            particleSystemRoot.Clear(true); // 清楚粒子
            return;
        }

        if (null != resObject)
        {
            ParticleSystem[] parSystem = resObject.gameObject.GetComponentsInChildren<ParticleSystem>();
            for (int p = 0; p < parSystem.Length; p++)
            {
                parSystem[p].Stop();
                parSystem[p].Clear(); // 清楚粒子
            }
        }
    }

    public void InitEffect()
    {
        if (isLoading)
            return;

        // Makes the load callback start playback once the asset is instantiated.
        handler = PlayEffect;
        gameObject.SetActive(true);
        switch (playType)
        {
            case EffectPlayType.RELEASE:
                resName = effectTemp.release;
                break;
            case EffectPlayType.FLIGHT:
                resName = effectTemp.flight;
                break;
            case EffectPlayType.PLACEMENT:
                resName = effectTemp.placement;
                break;
            case EffectPlayType.HITDAMAGE:
                resName = effectTemp.hitDamage;
                break;
            case EffectPlayType.HITCURE:
                resName = effectTemp.hitCure;
                break;
            default:
                resName = null;
                break;
        }
        if (string.IsNullOrEmpty(resName))
        {
            Debug.LogError("EffectTemplateVO effectId=" + effectTemp.effectID + " type=" + playType.ToString() + " is null!");
            return;
        }

        // For example, effect id 1001 of type RELEASE with asset name "fx" is named
        // "1001_RELEASE_fx".
        name = string.Format("{0}_{1}_{2}", effectTemp.effectID, playType, resName);
        AssetBundleLoader.GetInstance().LoadEffectAsset(resName, InstanceEffect);
        isLoading = true;
    }

    public void InitEffectAndHide()
    {
        // The object is deactivated first, so nothing shows while the asset loads in the
        // background.
        gameObject.SetActive(false);
        switch (playType)
        {
            case EffectPlayType.RELEASE:
                resName = effectTemp.release;
                break;
            case EffectPlayType.FLIGHT:
                resName = effectTemp.flight;
                break;
            case EffectPlayType.PLACEMENT:
                resName = effectTemp.placement;
                break;
            case EffectPlayType.HITDAMAGE:
                resName = effectTemp.hitDamage;
                break;
            case EffectPlayType.HITCURE:
                resName = effectTemp.hitCure;
                break;
            default:
                resName = null;
                break;
        }
        if (string.IsNullOrEmpty(resName))
        {
            Debug.LogError("EffectTemplateVO effectId=" + effectTemp.effectID + " type=" + playType.ToString() + " is null!");
            return;
        }

        name = string.Format("{0}_{1}_{2}", effectTemp.effectID, playType, resName);
        AssetBundleLoader.GetInstance().LoadEffectAsset(resName, InstanceEffectAndHide);
    }

    public void SetTransform(ActorAIBase actor)
    {
        // There are three placements. Placement effects sit in the effect root at the bind point
        // with no rotation. Ground and JiaoG points, and hit effects whose template has
        // hitDamageStop set to 1, sit in the effect root facing the actor's yaw and do not follow
        // it. Everything else is parented to the point and follows it, keeping the point's
        // rotation for Tou and only its yaw for other points.
        transFollow = actor.GetPoint(pointType);

        if (playType == EffectPlayType.PLACEMENT)
        {
            transform.parent = LevelInfo.GetEffectRoot();
            transform.position = transFollow.position;
            transform.rotation = Quaternion.identity;
            
        }
        else if (pointType == EffectPoint.Ground || pointType == EffectPoint.JiaoG 
            || ((playType == EffectPlayType.HITDAMAGE || playType == EffectPlayType.HITCURE) && effectTemp.hitDamageStop == 1))
        {
            transform.parent = LevelInfo.GetEffectRoot();
            transform.position = transFollow.position;
            transform.rotation = Quaternion.Euler(0, actor.transform.rotation.eulerAngles.y, 0);
        }
        else
        {
            transform.parent = transFollow;
            transform.localPosition = Vector3.zero;

            if (pointType == EffectPoint.Tou)
                transform.localRotation = Quaternion.identity;
            else
                transform.rotation = Quaternion.Euler(0, transFollow.rotation.eulerAngles.y, 0);
        }

        // Actor size divided by 150. PlayEffect later passes this value to ParticleSize.
        size = actor.actorSize / ACTOR_STANDARD_SIZE;
    }

    public void Ejection()
    {
        // Moves the effect from any followed point into the world effect root, starting at the
        // point's current position.
        transform.parent = LevelInfo.GetEffectRoot();
        if (transFollow != null)
            transform.position = transFollow.position;
    }

    public AttackAIBase ShootBullet(ActorAIBase actorFrom, ActorAIBase attackTo, SkillEffectAI skillEffectAI = null, float angle = 0)
    {
        // Screen effects never fly.
        if (pointType == EffectPoint.Screen)
            return null;

        // A skill's special effect chooses the movement component. Without a skill, the template's
        // fly type chooses it.
        if (skillEffectAI != null)
        {
            switch ((SkillSpecialEffect)skillEffectAI.skillTargetTemp.specialEffect)
            {
                case SkillSpecialEffect.Follow:
                    attackAI = null;
                    break;
                case SkillSpecialEffect.Bounce:
                    attackAI = GetAttackAI<AttackBounceAI>();
                    break;
                case SkillSpecialEffect.ChainLightning:
                    attackAI = GetAttackAI<AttackLightningChainAI>();
                    break;
                case SkillSpecialEffect.Ground:
                    attackAI = GetAttackAI<AttackGround>();
                    break;
                default:
                    attackAI = GetAttackAI<AttackLineAI>();
                    break;
            }
        }
        else
        {
            switch ((EffectFlyType)effectTemp.flyType)
            {
                case EffectFlyType.Line:
                case EffectFlyType.Penetrate:
                    attackAI = GetAttackAI<AttackLineAI>();
                    break;
                case EffectFlyType.Bounce:
                    attackAI = GetAttackAI<AttackBounceAI>();
                    break;
                case EffectFlyType.Parabola:
                    attackAI = null;
                    break;
                case EffectFlyType.Laser:
                    attackAI = GetAttackAI<AttackFollowAI>();
                    break;
                default:
                    attackAI = GetAttackAI<AttackLineAI>();
                    break;
            }
        }

        // Follow and Parabola have no movement component. In those cases damage is applied to the
        // target at once and no projectile is returned.
        if (attackAI == null)
        {
            if (attackTo != null)
            {
                if (skillEffectAI == null)
                {
                    attackTo.CalculateAttackDamage(actorFrom, effectTemp.effectID);
                }
                else
                {
                    attackTo.CalculateSkillDamage(actorFrom, skillEffectAI);
                }
            }

            return null;
        }

        attackAI.SetMoveSpeed(effectTemp.flySpeed);
        Ejection();
        gameObject.SetActive(true);

        // If the attack component refuses to start, the effect is stopped and pooled, and null is
        // returned.
        if (attackAI.InitAI(actorFrom, this, attackTo, skillEffectAI))
        {
            attackAI.SetDefaultRot(angle);
            return attackAI;
        }

        Stop();
        return null;
    }

    public AttackAIBase ShootBulletPVP(PvpActorAI actorFrom, PvpActorAI attackTo)
    {
        attackAI = GetAttackAI<PvpAttackAI>();

        if (attackAI == null)
        {
            return null;
        }

        attackAI.SetMoveSpeed(effectTemp.flySpeed);
        Ejection();
        gameObject.SetActive(true);

        if (attackAI.InitAI(actorFrom, this, attackTo, null))
        {
            return attackAI;
        }

        Stop();
        return null;
    }

    /// <summary>
    /// An existing component of exactly type T is reused. A component of any other attack type is
    /// destroyed and replaced by a new T.
    /// </summary>
    public AttackAIBase GetAttackAI<T>() where T : AttackAIBase
    {
        attackAI = gameObject.GetComponent<AttackAIBase>();
        if (attackAI == null)
        {
            attackAI = gameObject.AddComponent<T>();
            return attackAI;
        }
        if (attackAI.GetType() == typeof (T))
        {
            return attackAI;
        }

        Destroy(attackAI);
        attackAI = gameObject.AddComponent<T>();

        return attackAI;
    }
}
