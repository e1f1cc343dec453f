/*
 * Animates one pooled battle tip as a pop-and-rise effect that lasts one second. Init resets the
 * shared timer and frame, then Update is driven once per frame. Each Update steps the scale
 * through a short pop sequence, moves the tip upward after a delay, and fades it out in the second
 * half. Once the lifetime passes it hands the tip back through FlowEnd.
 */
using UnityEngine;

public class BattleTipBlowOutBehavior : BattleTipBehaviorBase
{
    public const float lifeTime = 1f;
    public const float fadeoutStartTime = 0.5f;
    /// <summary>
    /// Scale keyframes matched by index to timeSeq. Init applies entry 0, and Update moves at most
    /// one entry forward per call.
    /// </summary>
    public static float[] sizeSeq = new float[] { 1.4f, 2.0f, 1.2f, 1f };
    public static float[] timeSeq = new float[] { 0.033f, 0.066f, 0.1f, 0.133f };
    public const float speed1 = 0f;
    public const float speed2 = 30f;
    public const float speedChangeTime = 0.66f;
    public int tipFrame = 0;
    /// <summary>
    /// Copied from the tip's sizeScale in Init so that the rise speed scales with the tip's size.
    /// </summary>
    public float scale;

    public BattleTipBlowOutBehavior(BehaviorType t) : base(t)
    {
    }

    public override void Init(BattleTip _tip)
    {
        tipCtrl = _tip;
        scale = _tip.sizeScale;
        tipTransfrom = tipCtrl.transform;
        tipTimer = 0f;
        tipFrame = 0;
        // Starts at the first, enlarged keyframe (1.4) before any Update runs.
        tipTransfrom.localScale = Vector3.one * sizeSeq[0];
        tipCtrl.SetAlpha(1f);
    }

    public override void Update(float deltaTime)
    {
        tipTimer += deltaTime;

        if (tipTimer < lifeTime)
        {
            // The tip holds still (speed1 is 0) until 0.66 s, then rises at 30 × scale units per
            // second.
            float newMoveSpeed = speed1 * scale;
            if (tipTimer > speedChangeTime) {
                newMoveSpeed = speed2 * scale;
            }

            Vector3 newpos = tipTransfrom.localPosition;
            newpos.y += newMoveSpeed * deltaTime;
            tipTransfrom.localPosition = newpos;

            // Advances once the timer passes the current keyframe's time. With the keyframes
            // above, scale goes 1.4, then 2.0 after 0.033 s, then 1.2 after 0.066 s, then 1.0
            // after 0.1 s.
            if (tipFrame < sizeSeq.Length - 1 && tipTimer > timeSeq[tipFrame])
            {
                tipFrame += 1;
                tipTransfrom.localScale = Vector3.one * sizeSeq[tipFrame];
            }

            if (tipTimer >= fadeoutStartTime)
            {
                // The fade runs over the 0.5 s after fadeoutStartTime. At 0.75 s alpha is 1 - 0.25
                // / 0.5 = 0.5, and it reaches 0 at the one-second lifetime.
                tipCtrl.SetAlpha(1f - (tipTimer - fadeoutStartTime) / fadeoutStartTime);
            }
        }
        else
        {
            // FlowEnd is called on every Update after the lifetime has elapsed.
            tipCtrl.FlowEnd();
        }

    }
}
