/*
 * Provides the animation behaviours for battle tips. BattleTipBehaviorMgr is a scene component
 * that builds a new behaviour object for each request, chosen by type. It returns null when the
 * component is absent or the type is None. The combo behaviour moves its tip up at a fixed speed,
 * fades it in the second half of its life, and ends the tip through FlowEnd.
 */
using UnityEngine;
using System;

public class BattleTipBehaviorMgr : MonoBehaviour
{
    private static BattleTipBehaviorMgr instance;
    void Awake()
    {
        instance = this;
    }

    void OnDestroy()
    {
        instance = null;
    }

    public static BattleTipBehaviorBase GetBehaviour(BehaviorType flowType)
    {
        if (instance == null || flowType <= BehaviorType.None)
            return null;
        switch (flowType)
        {
            case BehaviorType.BlowOut:
                return new BattleTipBlowOutBehavior(flowType);
            case BehaviorType.Combo:
                return new BattleTipComboBehavior(flowType);
            case BehaviorType.DeadWord:
                return new BattleTipDeadWordBehavior(flowType);
            default:
                // Any type above None without its own case gets the breathe behaviour.
                return new BattleTipBreatheBehavior(flowType);
        }
    }
}

[Serializable]
public class BattleTipComboBehavior : BattleTipBehaviorBase
{
    private const float SPEED = 100f;
    private const float LIFE_TIME = 1f;
    private const float FADEOUT_START_TIME = 0.5f;

    public BattleTipComboBehavior(BehaviorType t) : base(t) { }

    public override void Init(BattleTip _tip)
    {
        tipCtrl = _tip;
        tipCtrl.SetAlpha(1f);
        tipTransfrom = tipCtrl.transform;
        tipTimer = 0f;
    }

    public override void Update(float deltaTime)
    {
        tipTimer += deltaTime;
        if (tipTimer < LIFE_TIME)
        {
            Vector3 pos = tipTransfrom.localPosition;
            pos.y += SPEED * deltaTime;
            tipTransfrom.localPosition = pos;

            if (tipTimer >= FADEOUT_START_TIME)
            {
                // Alpha falls linearly from 1 at 0.5 s to 0 at 1 s. For example, at 0.75 s it is 1
                // - 0.25 / 0.5 = 0.5.
                tipCtrl.SetAlpha(1f - (tipTimer - FADEOUT_START_TIME) / FADEOUT_START_TIME);
            }
        }
        else
        {
            // Once the one-second life is over, FlowEnd clears the tip's flow type, so
            // BattleTip.Update stops calling this behaviour.
            tipCtrl.FlowEnd();
        }
    }
}
