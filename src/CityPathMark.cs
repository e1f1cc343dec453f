/*
 * City path point drawn as a grey sphere of the shared point size.
 */
using UnityEngine;

public class CityPathMark : PathPointMark
{

    void OnDrawGizmos()
    {
        Gizmos.color = Color.grey;
        Gizmos.DrawSphere(transform.position, PathPointMark.pointSize);
    }
}
