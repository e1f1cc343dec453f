using UnityEngine;

/// <summary>
/// A spot taken around a target by one attacker: its position and the attacker's radius.
/// </summary>
public class PositioningData
{
    public Vector3 pos;
    public float radius;

    public PositioningData(Vector3 pos, float radius)
    {
        this.pos = pos;
        this.radius = radius;
    }
}
