/*
 * Places a UI marker for a world target. While the target projects inside a margin around the
 * screen edge, the marker sits over it at full scale. Otherwise it is pulled toward screen centre,
 * clamped inside the margin, shrunk to 0.8, and an optional arrow is turned to follow. SetPoint
 * assigns the target and caches screen size, centre and scale-adjusted margin and distance in
 * statics shared by all markers. LateUpdate repeats the placement each frame.
 */
using UnityEngine;

public class UIPointToMainCam : MonoBehaviour
{
    // The distance from the edge of the screen for markers
    public static float screenMargin = 50f;
    // The distance from the player markers can get
    public static float minDistance = 50f;

    static float pixelSizeAdjustment;
    static float screenWidth;
    static float screenHeight;
    static Vector3 screenCenter;

    public Transform transPoint;
    public Transform transRot;

    public bool isOutofScreen;

    Vector3 rotAngles;

    public void SetPoint(Transform transP, float minDist, float margin,Transform transR = null)
    {
        transPoint = transP;
        transRot = transR;

        if (transPoint != null)
        {
            // Cache some values
            if (pixelSizeAdjustment != UIRoot.list[0].pixelSizeAdjustment)
            {
                pixelSizeAdjustment = UIRoot.list[0].pixelSizeAdjustment;
                // Stored as the reciprocal, e.g. an adjustment of 2 caches 0.5, so minDist 50
                // becomes 25 screen pixels.
                pixelSizeAdjustment = 1 / pixelSizeAdjustment;
                minDistance = minDist * pixelSizeAdjustment;
                screenMargin = margin * pixelSizeAdjustment;
                screenWidth = NGUITools.screenSize.x;
                screenHeight = NGUITools.screenSize.y;
                screenCenter = new Vector3(screenWidth * 0.5f, screenHeight * 0.5f, 0f);
            }

            if (transRot != null)
            {
                rotAngles = transPoint.rotation.eulerAngles;
                // The arrow's resting z rotation comes from the target's yaw, e.g. yaw 30 gives
                // 60.
                rotAngles.z = 90 - rotAngles.y;
                rotAngles.x = 0.0f;
                rotAngles.y = 0.0f;
            }

            PointToMainCam();
        }
    }

    public Vector3 GetWorldPos()
    {
        // Reverses the placement: the marker's position goes through BattleTip.uiCamera to screen,
        // then into main-camera world space.
        Vector3 pos = BattleTip.uiCamera.WorldToScreenPoint(this.transform.position);

        return Camera.main.ScreenToWorldPoint(pos);
    }

    public void PointToMainCam()
    {
        Vector3 pointReal = transPoint.position;
        // Work out the position of the icon on screen, clamped to the screen
        Vector3 screenPoint = Camera.main.WorldToScreenPoint(pointReal);
        if (screenPoint.x < screenMargin || screenPoint.x > screenWidth - screenMargin || screenPoint.y < screenMargin || screenPoint.y > screenHeight - screenMargin)
        {
            // Make sure the icon keeps a specified distance from the target
            Vector3 diff = screenCenter - screenPoint;
            diff.z = 0f;
            screenPoint += diff.normalized * minDistance;

            if (screenPoint.x < screenMargin)
            {
                screenPoint.x = screenMargin;
            }
            else if (screenPoint.x > screenWidth - screenMargin)
            {
                screenPoint.x = screenWidth - screenMargin;
            }

            if (screenPoint.y < screenMargin)
            {
                screenPoint.y = screenMargin;
            }
            else if (screenPoint.y > screenHeight - screenMargin)
            {
                screenPoint.y = screenHeight - screenMargin;
            }

            if (transRot != null)
            {
                // Turns transRot so its local right axis lies along diff.
                transRot.rotation = Quaternion.FromToRotation(Vector3.right, diff);
            }
            transform.localScale = Vector3.one * 0.8f;
        }
        else
        {
            if (transRot != null)
            {
                transRot.rotation = Quaternion.Euler(rotAngles);
            }
            transform.localScale = Vector3.one;
        }
        // Flattened before conversion with the UI camera. The parent's z is then applied so the
        // marker stays at its parent's depth.
        screenPoint.z = 0f;

        pointReal = BattleTip.uiCamera.ScreenToWorldPoint(screenPoint);
        pointReal.z = transform.parent.position.z;
        transform.position = pointReal;
    }

    void LateUpdate()
    {
        if (transPoint != null)
        {
            PointToMainCam();
        }
    }
}
