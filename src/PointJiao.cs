/*
 * Editor marker that draws a sphere of the shared pointSize radius.
 */
using UnityEngine;

public class PointJiao : MonoBehaviour
{
    public static float pointSize = 15;

    void OnDrawGizmos()
    {
        Gizmos.DrawSphere(transform.position, pointSize);
    }
}
