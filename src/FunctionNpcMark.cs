/*
 * NPC marker with an isNice flag, drawn as a white 20-unit sphere gizmo.
 */
using UnityEngine;

public class FunctionNpcMark : InstanceMark
{
    public bool isNice = false;

    void OnDrawGizmos()
    {
        Gizmos.color = Color.white;
        Gizmos.DrawSphere(transform.position + new Vector3(0, 0, 0), 20);
    }
}
