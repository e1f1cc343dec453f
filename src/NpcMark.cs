/*
 * NPC actor marker with a path id defaulting to -1, drawn as a white sphere.
 */
using UnityEngine;

public class NpcMark : ActorMark
{
    public int pathID = -1;

    void OnDrawGizmos()
    {
        Gizmos.color = Color.white;
        Gizmos.DrawSphere(transform.position + new Vector3(0, 0, 0), 20);
    }
}
