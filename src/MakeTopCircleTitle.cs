/*
 * Places this object's children along an arc of a circle of the given radius around the local
 * origin, changeAngle degrees apart and centred on the top of the circle. Layout runs once each
 * time isTest is ticked, in edit mode too. OnDrawGizmos draws the full circle as a guide.
 */
using System.Collections.Generic;
using UnityEngine;

//制作顶部圆弧标题
[ExecuteInEditMode()]
public class MakeTopCircleTitle : MonoBehaviour
{
    public bool isTest = false;

    /// <summary>
    /// 转角，值越小，越平滑，不用调
    /// </summary>
    private const float angleTheta = 0.01f;

    /// <summary>
    /// 改变角度，这个需要调整，表示子项间的角度间隔
    /// </summary>
    public int changeAngle = 50;

    /// <summary>
    /// 半径大小
    /// </summary>
    public float radius = 50f;

    /// <summary>
    /// 子对象组
    /// </summary>
    private List<Transform> childObjs = new List<Transform>();

    /// <summary>
    /// 开始之前
    /// </summary>
    void Start()
    {

    }


    /// <summary>
    /// 更新
    /// </summary>
    void Update()
    {
        // Works as a one-shot button: the flag is cleared before the layout runs, so each tick of
        // isTest repositions the children once.
        if (isTest)
        {
            isTest = false;
            SetObjectsPos();
        }
    }

    /// <summary>
    /// 制作顶部圆弧标题的核心处理过程
    /// </summary>
    private void SetObjectsPos()
    {
        childObjs.Clear();
        for (int i = 0; i < this.transform.childCount; i++)
        {
            Transform item = this.transform.GetChild(i);
            childObjs.Add(item);
        }

        int childCount = childObjs.Count;
        float cstAngle = 0f;
        // The start angle centres the fan: 3 children at 50 degrees start at -50 and get -50, 0
        // and 50; 4 children start at -(1 * 50 + 25) = -75 and get -75, -25, 25 and 75.
        if (childCount % 2 == 0)
        {
            //偶数
            cstAngle = -((childCount - 1) / 2 * changeAngle + changeAngle / 2);
        }
        else
        {
            //奇数
            cstAngle = -((childCount / 2) * changeAngle);
        }


        for (int i = 0; i < childCount; i++)
        {
            // Degrees become radians, and taking the sine for x and the cosine for y puts angle 0
            // at (0, radius) at the top with positive angles to the right, so the first child
            // lands leftmost.
            float du = cstAngle / (180) * Mathf.PI;
            float x = radius * Mathf.Sin(du);
            float y = radius * Mathf.Cos(du);

            childObjs[i].localPosition = new Vector3(x, y, 0);
            cstAngle += changeAngle;
        }


    }

    /// <summary>
    /// 绘制辅助线，绘制Gizmos表示：无论是否选中，都作为辅助可以看到
    /// </summary>
    void OnDrawGizmos()
    {
        Matrix4x4 defaultMatrix = Gizmos.matrix;
        // Drawing in local space makes the guide follow this object's position, rotation and
        // scale; the matrix and colour are restored at the end so other gizmos are unaffected.
        Gizmos.matrix = transform.localToWorldMatrix;
        Color defaultColor = Gizmos.color;
        Gizmos.color = Color.red;

        Vector3 beginPoint = Vector3.zero;
        Vector3 firstPoint = Vector3.zero;
        for (float theta = 0; theta < 2 * Mathf.PI; theta += angleTheta)
        {
            //圆的参数方程 x=a+r·cosθ y=b+r·sinθ
            float x = radius * Mathf.Cos(theta);
            float y = radius * Mathf.Sin(theta);

            Vector3 endPoint = new Vector3(x, y, 0);
            // The first point only starts the polyline, and the loop stops short of 2π, so one
            // last segment after the loop closes the circle.
            if (theta == 0)
            {
                firstPoint = endPoint;
            }
            else
            {
                Gizmos.DrawLine(beginPoint, endPoint);
            }
            beginPoint = endPoint;
        }

        //绘制最后一个端点和第一个端点
        Gizmos.DrawLine(firstPoint, beginPoint);

        Gizmos.color = defaultColor;
        Gizmos.matrix = defaultMatrix;
    }
}
