using UnityEngine;

/// <summary>
/// The PVP skill damage number: it pops in like the combo number, rises riseSpeed units a second
/// from where it was placed, and hides after showTime seconds, back at its starting place for the
/// next number.
/// </summary>
public class BattleBehaviorDamage : BattleBehaviorCombo
{
    public float riseSpeed = 60f;

    private Vector3 startPos;

    public BattleBehaviorDamage()
    {
        popScale = 1.5f;
        popTime = 0.15f;
        showTime = 1.2f;
    }

    public void Init(Transform t)
    {
        if (playing && target != null)
        {
            target.localPosition = startPos;
        }
        startPos = (t != null ? t : transform).localPosition;
        Begin(t);
    }

    protected override void Step()
    {
        target.localPosition = startPos + Vector3.up * riseSpeed * timer;
    }

    protected override void End()
    {
        target.localPosition = startPos;
    }
}
