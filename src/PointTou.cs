/*
 * After each frame's updates, removes pitch and roll from the world rotation and keeps only the
 * yaw.
 */
using UnityEngine;

public class PointTou : MonoBehaviour
{
    Transform myTrans;

    void Awake()
    {
        myTrans = transform;
    }

    // 跟随角色的Y轴旋转，角色上下左右移动
    void LateUpdate()
    {
        myTrans.rotation = Quaternion.Euler(0, myTrans.rotation.eulerAngles.y, 0);
    }
}
