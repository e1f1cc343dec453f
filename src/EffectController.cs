/*
 * Static entry points that look up an effect template by id and play one of its five variants
 * (release, flight, placement, hit damage or hit cure) through the effect pool. Each play path
 * returns null when the id is 0, when the template is missing, or when the chosen variant has no
 * asset name. Otherwise it takes an EffectData from EffectPoolManager and positions it. It then
 * either replays the effect, if the asset is already instantiated, or starts the asynchronous load
 * that plays it once ready. PreloadEffect and HotEffect warm the pool ahead of use.
 */
using UnityEngine;

public class EffectController : MonoBehaviour
{
    public static void PreloadEffect(ActorAIBase actor, int effectID)
    {
        if (effectID == 0 || actor == null)
            return;

        var temp = EffectTemplateVODataCenter.GetTemplateVO(effectID, true);
        if (temp == null)
        {
            return;
        }

        // All five variants are warmed. HotEffect skips any variant whose asset name is empty.
        HotEffect(temp.effectID, EffectPlayType.RELEASE);
        HotEffect(temp.effectID, EffectPlayType.FLIGHT);
        HotEffect(temp.effectID, EffectPlayType.PLACEMENT);
        HotEffect(temp.effectID, EffectPlayType.HITDAMAGE);
        HotEffect(temp.effectID, EffectPlayType.HITCURE);
    }

    public static void LoadEffectAsset(ActorAIBase actor, string assetName)
    {
        if (string.IsNullOrEmpty(assetName))
            return;
        // The counter goes up before the request is sent, so the actor can track outstanding loads
        // until EffectLoaded is called back.
        actor.effectToLoad++;
        AssetBundleLoader.GetInstance().LoadEffectAsset(assetName, actor.EffectLoaded);
    }

    public static EffectData PlayEffectPlace(int effectID,  Vector3 pos, Quaternion rot)
    {
        return PlayEffect(effectID, pos, rot, EffectPlayType.PLACEMENT);
    }
    public static EffectData PlayEffectFly(int effectID, Vector3 pos)
    {
        return PlayEffect(effectID, pos, Quaternion.identity, EffectPlayType.FLIGHT);
    }
    public static EffectData PlayEffectRelease(int effectID, Vector3 pos)
    {
        return PlayEffect(effectID, pos, Quaternion.identity, EffectPlayType.RELEASE);
    }

    /// <summary>
    /// Places the effect at world coordinates instead of binding it to an actor.
    /// </summary>
    static EffectData PlayEffect(int effectID, Vector3 pos, Quaternion rot, EffectPlayType epType)
    {
        if (effectID == 0)
            return null;
        var temp = EffectTemplateVODataCenter.GetTemplateVO(effectID, true);
        if (temp == null)
            return null;
        if (epType == EffectPlayType.RELEASE)
        {
            if (string.IsNullOrEmpty(temp.release))
                return null;
        }
        else if (epType == EffectPlayType.FLIGHT)
        {
            if (string.IsNullOrEmpty(temp.flight))
                return null;
        }
        else if (epType == EffectPlayType.PLACEMENT)
        {
            if (string.IsNullOrEmpty(temp.placement))
                return null;
        }
        else if (epType == EffectPlayType.HITDAMAGE)
        {
            if (string.IsNullOrEmpty(temp.hitDamage))
                return null;
        }
        else if (epType == EffectPlayType.HITCURE)
        {
            if (string.IsNullOrEmpty(temp.hitCure))
                return null;
        }

        EffectData effectData = EffectPoolManager.GetEffectData(temp, epType);
        if (effectData != null)
        {
            // Screen-point effects go into a UI panel that is opened for the template's total
            // length, not into the world effect root.
            if (effectData.pointType == EffectPoint.Screen)
            {
                UIScreenEffectPanel ui = UIPanelManagerLocal.instance.OpenPanel("Battle/UIScreenEffectPanel", effectData.effectTemp.totalLen) as UIScreenEffectPanel;
                ui.SetEffect(effectData.transform, pos, rot);
            }
            else
            {
                effectData.transform.parent =  LevelInfo.GetEffectRoot();
                effectData.transform.position = pos;
                effectData.transform.rotation = rot;
            }

            // isCreated means the asset is already instantiated in this pooled object, so it can
            // replay at once. Otherwise InitEffect loads the asset and plays it from the load
            // callback.
            if (effectData.isCreated)
            {
                effectData.PlayEffect();
            }
            else
            {
                effectData.InitEffect();
            }
        }
        return effectData;
    }

    /// <summary>
    /// The actor-bound version repeats the same variant checks as the world-position version.
    /// </summary>
    public static EffectData PlayEffect(int effectID, ActorAIBase actor, EffectPlayType efPoType = EffectPlayType.RELEASE)
    {
        if (effectID == 0)
            return null;
        var temp = EffectTemplateVODataCenter.GetTemplateVO(effectID, true);
        if (temp == null)
            return null;
        if (efPoType == EffectPlayType.RELEASE)
        {
            if (string.IsNullOrEmpty(temp.release))
                return null;
        }
        else if (efPoType == EffectPlayType.FLIGHT)
        {
            if (string.IsNullOrEmpty(temp.flight))
                return null;
        }
        else if (efPoType == EffectPlayType.PLACEMENT)
        {
            if (string.IsNullOrEmpty(temp.placement))
                return null;
        }
        else if (efPoType == EffectPlayType.HITDAMAGE)
        {
            if (string.IsNullOrEmpty(temp.hitDamage))
                return null;
        }
        else if (efPoType == EffectPlayType.HITCURE)
        {
            if (string.IsNullOrEmpty(temp.hitCure))
                return null;
        }

        EffectData effectData = EffectPoolManager.GetEffectData(temp, efPoType);
        if (effectData != null)
        {
            // Attaches the effect to, or places it at, the actor's bind point, and scales its size
            // from the actor's size.
            effectData.SetTransform(actor);
            if (effectData.isCreated)
            {
                effectData.PlayEffect();
            }
            else
            {
                effectData.InitEffect();
            }
        }
        return effectData;
    }

    /// <summary>
    /// Loads an effect without showing it; if the instance is already created it is released
    /// straight back to the pool.
    /// </summary>
    public static void HotEffect(int effectID, EffectPlayType efPoType)
    {
        if (effectID == 0)
            return;
        var temp = EffectTemplateVODataCenter.GetTemplateVO(effectID, true);
        if (temp == null)
            return;
        if (efPoType == EffectPlayType.RELEASE)
        {
            if (string.IsNullOrEmpty(temp.release))
                return;
        }
        else if (efPoType == EffectPlayType.FLIGHT)
        {
            if (string.IsNullOrEmpty(temp.flight))
                return;
        }
        else if (efPoType == EffectPlayType.PLACEMENT)
        {
            if (string.IsNullOrEmpty(temp.placement))
                return;
        }
        else if (efPoType == EffectPlayType.HITDAMAGE)
        {
            if (string.IsNullOrEmpty(temp.hitDamage))
                return;
        }
        else if (efPoType == EffectPlayType.HITCURE)
        {
            if (string.IsNullOrEmpty(temp.hitCure))
                return;
        }

        // GetEffectData records the effect as in use. Both branches below end in Release, which
        // moves it back to the idle queue.
        EffectData eff = EffectPoolManager.GetEffectData(temp, efPoType);
        if (eff != null)
        {
            eff.transform.parent = LevelInfo.GetEffectRoot();
            // A fresh instance loads its asset hidden and then releases itself when the load
            // completes. An already loaded instance goes straight back to the pool.
            if (!eff.isCreated)
            {
                eff.InitEffectAndHide();
            }
            else
            {
                eff.Release();
            }
        }
    }
}
