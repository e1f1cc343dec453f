using UnityEngine;

/// <summary>
/// A tower slot of the level: id is the slot's tower id (0 or less: no tower); point is where
/// the hero on the tower stands, the mark itself when not set; recommendHeroType is the kind of
/// hero the beginners' guide suggests for the slot.
/// </summary>
public class TowerMark : InstanceMark
{
    public Transform point;
    public EmRecommendHeroType recommendHeroType = EmRecommendHeroType.None;

    void Awake()
    {
        if (point == null)
        {
            point = transform;
        }
    }

    void OnDrawGizmos()
    {
        Gizmos.color = Color.blue;
        Gizmos.DrawWireCube(transform.position, Vector3.one * 100);
    }
}
