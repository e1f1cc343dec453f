/*
 * Publishes the last awakened instance through GetInstance, which becomes null when any instance
 * is destroyed. While the static toggle is on, it also draws a translucent blue 3000 by 3000 plane
 * at the world origin in the scene view.
 */
using UnityEngine;

public class AnimBackgroundMark : InstanceMark
{
    static AnimBackgroundMark instance;
    public static bool isVirsualPanelEnalbe = false;

    public static AnimBackgroundMark GetInstance()
    {
        return instance;
    }

    void Awake()
    {
        instance = this;        
    }

    void OnDestroy()
    {
        instance = null;
    }

    void OnDrawGizmos()
    {
        if (isVirsualPanelEnalbe)
        {
            Gizmos.color = new Color(0, 0, 0.6f, 0.3f);
            Gizmos.DrawCube(Vector3.zero, new Vector3(3000, 0.1f, 3000));
        }
    }
}
