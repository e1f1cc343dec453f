/*
 * Keeps a UI element over a world transform. The followed position plus an offset is projected to
 * screen through the main camera, then back into world space with the NGUI UI camera, taking the
 * parent's z. With checkOverUI, the offset is instead rotated by offetAngle about the target's
 * projected point. SetDeactiveTime can hide the element after a delay.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIFollowMainCam : MonoBehaviour
{
    public const int SCREEN_MARGIN = 35;

    public Transform transFollow;

    public float offsetX;
    public float offsetY;

    public bool checkOverUI;

    // 偏移角度
    public float offetAngle;

    float showTimer = 0;

    public static List<Transform> CantOverUITrans;

    public void SetDeactiveTime(float dur)
    {
        showTimer = dur;
    }


    public void SetFollow(Transform trans, float offX, float offY)
    {
        // The angle is reset here, so set offetAngle after calling SetFollow.
        offetAngle = 0;
        transFollow = trans;
        if (transFollow != null)
        {
            offsetX = offX;
            offsetY = offY;
            FollowMainCam();
        }
    }

    public void FollowMainCam()
    {
        if (checkOverUI)
        {
            float calAngle = HandleOffsetAngle(Mathf.Abs(offetAngle));

            float calOffsetY = 0;

            // The Y offset grows by up to 30% as the folded angle nears 90. For example, offsetY 2
            // at 90 degrees gives 2.6.
            calOffsetY = offsetY + offsetY * (calAngle / 90.0f) * 0.3f;

            Vector3 point = transFollow.position;
            Vector3 pointReal = point;
            pointReal.x = point.x + offsetX;
            pointReal.y = point.y + calOffsetY;
            Vector3 v3A = Camera.main.WorldToScreenPoint(pointReal);
            Vector3 v3B = Camera.main.WorldToScreenPoint(point);

            v3A = UICamera.mainCamera.ScreenToWorldPoint(v3A);
            v3A.z = this.transform.parent.position.z;


            v3B = UICamera.mainCamera.ScreenToWorldPoint(v3B);
            v3B.z = this.transform.parent.position.z;


            Vector3 relativePos = Vector3.zero;
            // Rotates the offset vector v3A - v3B by offetAngle degrees in 2D, then translates it
            // back onto v3B.
            relativePos.x = (v3A.x - v3B.x) * Mathf.Cos(offetAngle * Mathf.Deg2Rad) - (v3A.y - v3B.y) * Mathf.Sin(offetAngle * Mathf.Deg2Rad) + v3B.x;
            relativePos.y = (v3A.x - v3B.x) * Mathf.Sin(offetAngle * Mathf.Deg2Rad) + (v3A.y - v3B.y) * Mathf.Cos(offetAngle * Mathf.Deg2Rad) + v3B.y;
            this.transform.position = relativePos;
        }
        else
        {
            Vector3 point = transFollow.position;
            point.x += offsetX;
            point.y += offsetY;

            Vector3 screenPoint = Camera.main.WorldToScreenPoint(point);

            point = UICamera.mainCamera.ScreenToWorldPoint(screenPoint);
            point.z = this.transform.parent.position.z;
            this.transform.position = point;
        }

    }

    /// <summary>
    /// Folds a non-negative angle into 0..90, e.g. 200 gives 20, 135 gives 45 and 300 gives 60.
    /// </summary>
    float HandleOffsetAngle(float angle)
    {
        angle = angle > 360 ? angle % 360 : angle;
        angle = angle > 180 ? angle % 180 : angle;
        angle = angle > 90 ? 90 - (angle % 90) : angle;
        return angle;
    }

    void LateUpdate()
    {
        // A showTimer of 0 means no pending hide. When the timer runs out, the object is
        // deactivated and not repositioned that frame.
        if (showTimer > 0.0f)
        {
            showTimer -= Time.deltaTime;
            if (showTimer <= 0.0f)
            {
                showTimer = 0;
                this.gameObject.SetActive(false);
                return;
            }
        }

        if (transFollow != null)
        {
            FollowMainCam();
        }
    }
}
