/*
 * Box marker with an empty Init that draws a yellow 100-unit wire cube gizmo.
 */
using UnityEngine;

public class BoxMark : InstanceMark
{
    public void Init(int id)
    {
    }

    void OnDrawGizmos()
    {
        Gizmos.color = Color.yellow;
        Gizmos.DrawWireCube(transform.position, Vector3.one * 100);
    }
}
