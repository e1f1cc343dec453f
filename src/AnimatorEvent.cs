/*
 * Runs per-key timers on each fixed step and calls a key's registered callback whenever its timer
 * passes the event time plus a whole-second count. startAnimator starts or restarts a timer,
 * stopAnimator queues it for removal at the next step, and addEvent/removeEvent keep one callback
 * per key.
 */
using UnityEngine;
using System.Collections.Generic;

public class AnimatorEvent : MonoBehaviour
{
    private Dictionary<string, AnimatorEventObj> eventObjList = new Dictionary<string, AnimatorEventObj>();
    private Dictionary<string, float> animatorTimeDic = new Dictionary<string, float>();
    private List<string> keyList = new List<string>();
    private List<string> removeList = new List<string>();

    public void FixedUpdate()
    {
        float t = Time.fixedDeltaTime;
        // Queued removals are applied before the foreach, so keyList is not changed while it is
        // being enumerated.
        for (int i = 0; i < removeList.Count; i++)
        {
            animatorTimeDic.Remove(removeList[i]);
            keyList.Remove(removeList[i]);
        }
        removeList.Clear();
        foreach (string key in keyList)
        {
            animatorTimeDic[key] += t;
            if (!eventObjList.ContainsKey(key))
            {
                continue;
            }
            AnimatorEventObj obj = eventObjList[key];
            if (obj == null)
            {
                continue;
            }
            // Fires at most once per step: with time 0.5 the callback runs after 0.5, 1.5, 2.5
            // seconds, with zhengshu counting firings.
            if (obj.time + (obj.zhengshu * 1.0f) < animatorTimeDic[key])
            {
                obj.zhengshu++;
                obj.func(obj.key);
            }
        }
    }

    public void startAnimator(string animatorKey, bool isOverride = false)
    {
        // A running key is kept unless overriding, but a key queued for removal is restarted and
        // unqueued.
        if (!isOverride && animatorTimeDic.ContainsKey(animatorKey) && !removeList.Contains(animatorKey))
        {
            return;
        }
        animatorTimeDic[animatorKey] = 0;
        AnimatorEventObj startObj;
        if (eventObjList.TryGetValue(animatorKey, out startObj) && startObj != null)
        {
            startObj.zhengshu = 0;
        }
        removeList.Remove(animatorKey);
        if (!keyList.Contains(animatorKey))
        {
            keyList.Add(animatorKey);
        }
    }

    public void stopAnimator(string animatorKey)
    {
        removeList.Add(animatorKey);
    }

    public void addEvent(float time, string animatorKey, System.Action<string> func)
    {
        AnimatorEventObj obj = new AnimatorEventObj();
        obj.time = time;
        obj.key = animatorKey;
        obj.func = func;
        // Dictionary.Add throws if the key already has an event.
        eventObjList.Add(animatorKey, obj);
    }

    public void removeEvent(string animatorKey)
    {
        eventObjList.Remove(animatorKey);
    }
}
public class AnimatorEventObj
{
    public float time;
    public string key;
    public System.Action<string> func;
    public int zhengshu;
}
