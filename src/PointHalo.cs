/*
 * Reapplies the rotation captured in Awake after each frame's updates, holding it fixed.
 */
using UnityEngine;

public class PointHalo : MonoBehaviour
{
    Quaternion originRot;

    void Awake()
    {
        originRot = transform.rotation;
    }
    // 跟随角色旋转，始终保持不变的四元数
    void LateUpdate()
    {
        transform.rotation = originRot;
    }
}
