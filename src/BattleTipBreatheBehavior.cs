/*
 * Animates one pooled battle tip as a "breathe" effect: it grows quickly, holds, shrinks back to
 * normal size, and rises while fading out. All timings are public instance fields, so each
 * behavior can be tuned separately. Init sets the starting scale and full alpha, Update advances
 * the timer and applies the motion, scale and alpha rules, and FlowEnd ends the tip after
 * lifeTime.
 */
using UnityEngine;

public class BattleTipBreatheBehavior : BattleTipBehaviorBase
{
    public float enlargeStartTime = 0f;
    public float lifeTime = 0.7f;
    public float fadeoutStartTime = 0.4f;
    public float speed1 = 150f;
    public float speed2 = 240f;
    public float speedChangeTime = 0.5f;

    /// <summary>
    /// The scale curve is 0.8 → 1.4 over the first 0.1 s, held at 1.4 until 0.3 s, then eased to
    /// 1.0 by 0.4 s.
    /// </summary>
    public float enlargeStartSize = 0.8f;
    public float enlargeEndSize = 1.4f;
    public float enlargeEndTime = 0.1f;
    public float shrinkStartTime = 0.3f;
    public float shrinkEndTime = 0.4f;
    
    public BattleTipBreatheBehavior(BehaviorType t) : base(t)
	{
	}
	
    public override void Init(BattleTip _tip)
	{
        tipCtrl = _tip;
        tipTransfrom = tipCtrl.transform;
        tipTimer = 0f;

        tipTransfrom.localScale = Vector3.one * enlargeStartSize;
        tipCtrl.SetAlpha(1f);
	}

    public override void Update(float deltaTime)
	{
        tipTimer += deltaTime;

        if (tipTimer < lifeTime)
        {
            // The tip rises at 150 units per second until 0.5 s, then at 240.
            float newMoveSpeed = speed1;
            if (tipTimer > speedChangeTime) {
                newMoveSpeed = speed2;
            }
            Vector3 newpos = tipTransfrom.localPosition;
            newpos.y += newMoveSpeed * deltaTime;
            tipTransfrom.localPosition = newpos;

            if (tipTimer > enlargeStartTime && tipTimer <= enlargeEndTime)
            {
                // Linear interpolation over the enlarge window. At 0.05 s, tt = 0.5 and the scale
                // is 0.8 + 0.6 × 0.5 = 1.1.
                float tt = (tipTimer - enlargeStartTime) / (enlargeEndTime - enlargeStartTime);
                float ese = enlargeStartSize + (enlargeEndSize - enlargeStartSize) * tt;
                tipTransfrom.localScale = new Vector3(ese, ese, ese);
            }
            else if (tipTimer > shrinkStartTime && tipTimer <= shrinkEndTime)
            {
                float tt = (tipTimer - shrinkStartTime) / (shrinkEndTime - shrinkStartTime);
                // Shrinks from enlargeEndSize down to exactly 1. At 0.35 s, tt = 0.5 and the scale
                // is 1.4 - 0.4 × 0.5 = 1.2.
                float ese = enlargeEndSize - (enlargeEndSize - 1) * tt;
                tipTransfrom.localScale = new Vector3(ese, ese, ese);   
            }

            if (tipTimer >= fadeoutStartTime)
            {
                // Fades over the gap between fadeoutStartTime and lifeTime. At 0.55 s, alpha is 1
                // - 0.15 / 0.3 = 0.5.
                tipCtrl.SetAlpha(1f - (tipTimer - fadeoutStartTime) / (lifeTime - fadeoutStartTime));
            }
        }
        else
        {
            tipCtrl.FlowEnd();
        }
	}
}
