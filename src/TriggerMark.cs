using UnityEngine;

/// <summary>
/// A scene trigger (interactive point) of the level; shown while a battle runs and hidden when it
/// is released. id names the interactive object it holds.
/// </summary>
public class TriggerMark : InstanceMark
{
    void OnDrawGizmos()
    {
        Gizmos.color = Color.magenta;
        Gizmos.DrawWireSphere(transform.position, 50);
    }
}
