/*
 * Animates a dead-word tip. Init places it at one of four random offsets with a matching tilt and
 * starts it at zero scale. The first four Updates step through a pop-in scale sequence frame by
 * frame. After that, the timer runs and alpha follows a cosine until the one-second lifetime ends
 * and FlowEnd is called.
 */
using UnityEngine;

public class BattleTipDeadWordBehavior : BattleTipBehaviorBase
{
    public const int OFFSET_VALUE = 30;
    public const int OFFSET_30_X = 15;
    public const int OFFSET_30_Y = 6;
    public const int OFFSET_15_X = 8;
    public const int OFFSET_15_Y = 9;

    public const float lifeTime = 1f;
    public const float angleRange = 30f;
    /// <summary>
    /// Applied one entry per Update call, not per elapsed time, so the pop-in always takes exactly
    /// four frames.
    /// </summary>
    public static float[] sizeSeq = new float[] { 0.4f, 0.8f, 1.2f, 1f };
    public int tipFrame = 0;
    public float tipScale;
    
    public BattleTipDeadWordBehavior(BehaviorType t) : base(t)
    {
    }

    public override void Init(BattleTip _tip)
    {
        tipCtrl = _tip;
        tipCtrl.SetAlpha(1f);
        tipScale = _tip.sizeScale;
        tipTimer = 0f;
        tipFrame = 0;
        tipTransfrom = tipCtrl.transform;
        // Zero scale keeps the word invisible until the first Update applies sizeSeq[0].
        tipTransfrom.localScale = Vector3.zero;
        // Random.Range over ints excludes the upper bound, so the slot is 0 to 3. Outer slots (0
        // and 3) shift 15 sideways and 6 up with a ±30° tilt. Inner slots (1 and 2) shift 8
        // sideways and 9 up with a ±15° tilt. Left slots tilt positive and right slots tilt
        // negative.
        int newFrame = Random.Range(0, 4);
        Vector3 newPos = tipTransfrom.localPosition;
        Quaternion newRotation = Quaternion.identity;
        if (newFrame == 0)
        {
            newPos.x -= OFFSET_30_X;
            newPos.y += OFFSET_30_Y;
            newRotation = Quaternion.AngleAxis(angleRange, Vector3.forward);
        }
        else if (newFrame == 1)
        {
            newPos.x -= OFFSET_15_X;
            newPos.y += OFFSET_15_Y;
            newRotation = Quaternion.AngleAxis(angleRange / 2, Vector3.forward);
        }
        else if (newFrame == 2)
        {
            newPos.x += OFFSET_15_X;
            newPos.y += OFFSET_15_Y;
            newRotation = Quaternion.AngleAxis(-(angleRange / 2), Vector3.forward);
        }
        else
        {
            newPos.x += OFFSET_30_X;
            newPos.y += OFFSET_30_Y;
            newRotation = Quaternion.AngleAxis(-angleRange, Vector3.forward);
        }
        tipTransfrom.localPosition = newPos;
        tipTransfrom.localRotation = newRotation;
    }

    public override void Update(float deltaTime)
    {
        if (tipTimer < lifeTime)
        {
            // Returns early here, so the timer does not advance during the four pop-in frames.
            if (tipFrame < sizeSeq.Length)
            {
                tipTransfrom.localScale = Vector3.one * sizeSeq[tipFrame];
                tipFrame++;
                return;
            }
            // Alpha is computed from the timer before this frame's delta is added. It starts at
            // cos(0) = 1 and falls to about cos(1) ≈ 0.54 when the lifetime ends.
            float res = Mathf.Cos(tipTimer / lifeTime);
            tipCtrl.SetAlpha(res);
            tipTimer += deltaTime;
        }
        else
        {
            tipCtrl.FlowEnd();
        }
    }
}
