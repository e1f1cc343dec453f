/*
 * Static pool of EffectData objects. Idle effects wait in per-key queues, where each key packs the
 * play type into the top byte and the effect id into the lower bits. Effects handed out are
 * tracked in useEffectList until RecycleEffect moves them back into a queue. GetEffectData reuses
 * an idle effect or builds a new, configured object. Callers then initialise or play it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class EffectPoolManager
{
    static List<EffectData> useEffectList = new List<EffectData>();
    static Dictionary<int, Queue<EffectData>> effectDic = new Dictionary<int, Queue<EffectData>>();

    public static void DestroyAllEffect(bool destroyObj = false)
    {
        // Without destroyObj, only the bookkeeping is dropped and existing objects are left in the
        // scene.
        if (destroyObj)
        {
            foreach (var item in useEffectList)
            {
                if (item != null)
                {
                    item.Destroy();
                }
            }
        }

        useEffectList.Clear();
        effectDic.Clear();
    }

    public static void StopAllEffect()
    {
        // Release recycles the effect, which removes it from this list, so the list gets shorter
        // on each pass. Null entries are removed directly.
        while (useEffectList.Count > 0)
        {
            if (useEffectList[0] != null)
            {
                useEffectList[0].Release();
            }
            else
            {
                useEffectList.RemoveAt(0);
            }
        }
        useEffectList.Clear();
    }

    public static void RemoveFromUse(EffectData ed)
    {
        useEffectList.Remove(ed);
    }

    public static EffectData GetEffectNotInUse(int key)
    {
        if (effectDic.ContainsKey(key) && effectDic[key].Count > 0)
            return effectDic[key].Dequeue();
        return null;
    }

    public static void RecycleEffect(EffectData effect)
    {
        if (effect != null)
        {
            useEffectList.Remove(effect);
            if (!effectDic.ContainsKey(effect.key))
            {
                effectDic.Add(effect.key, new Queue<EffectData>());
            }
            effectDic[effect.key].Enqueue(effect);
        }
    }

    public static EffectData GetEffectData(EffectTemplateVO temp, EffectPlayType type)
    {
        var key = (int)type;
        // Effect ids must stay below 2^24 so they do not spill into the type bits. A type value of
        // 2 with id 1001 gives 2 × 16777216 + 1001 = 33555433.
        key = (key << 24) + temp.effectID;
        EffectData effData = GetEffectNotInUse(key);
        if (effData == null)
        {
            GameObject obj = new GameObject();
            effData = obj.AddComponent<EffectData>();
            effData.key = key;
            effData.playType = type;
            effData.effectTemp = temp;
            effData.duration = StaticDataCenter.GetTime(temp.totalLen);
            // Hit effects bind to Du, and placement effects bind to Ground. Release and flight
            // effects bind to the point named in the template, which Enum.Parse turns into an
            // EffectPoint and which must match an existing name.
            if (type == EffectPlayType.HITDAMAGE || type == EffectPlayType.HITCURE)
                effData.pointType = EffectPoint.Du;
            else if (type == EffectPlayType.RELEASE)
                effData.pointType = (EffectPoint)System.Enum.Parse(typeof (EffectPoint), temp.bindRelease);
            else if (type == EffectPlayType.FLIGHT)
                effData.pointType = (EffectPoint)System.Enum.Parse(typeof(EffectPoint), temp.bindFlight);
            else
                effData.pointType = EffectPoint.Ground;
        }

        if (effData == null)
            Debug.Log("资源有空了");
        useEffectList.Add(effData);
        return effData;
    }

    public static bool EffectDataInUse(int effectId, EffectPlayType playType)
    {
        // A linear scan over every effect currently handed out.
        for (int i = 0; i < useEffectList.Count; i++)
        {
            if (useEffectList[i].effectTemp.effectID == effectId && useEffectList[i].playType == playType)
            {
                return true;
            }
        }

        return false;
    }

    public static bool IsUniqueEffectData(int effectID)
    {
        var effectData = EffectTemplateVODataCenter.GetTemplateVO(effectID, true);
        return effectData.flyType == (int)EffectFlyType.Laser;
    }
}
