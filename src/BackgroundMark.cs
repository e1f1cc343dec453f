/*
 * GetInstance returns the most recently awakened instance, and any destroyed instance nulls it.
 * While the static toggle is on, a translucent blue 3000 by 3000 plane is drawn at the world
 * origin in the scene view.
 */
using UnityEngine;

public class BackgroundMark : InstanceMark
{
    static BackgroundMark instance;
    public static bool isVirsualPanelEnalbe = false;

    public static BackgroundMark GetInstance()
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
