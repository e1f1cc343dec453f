/*
 * Moves the loaded model to the spot on a detected AR surface that the user touches. Update
 * forwards the first touch, on press and while dragging, to a hit test. The test tries existing
 * plane extents, then horizontal planes, then feature points, and stops at the first type that
 * reports a hit. A hit sets the model's position and turns it toward the camera, then asks
 * ArGameManager to replay the entry animation. OnArClick runs the same test from a screen position
 * supplied by its caller.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.XR.iOS;

//AR场景中单击屏幕放置挑战模型
public class ArModelHit : MonoBehaviour
{
    //相机
    public Camera arCamera;

    public Transform hitTransform;

    void Update()
    {
        // Touches are ignored until ArGameManager sets hitTransform after the model loads.
        if (Input.touchCount > 0 && hitTransform != null)
        {
            Vector2 touchPos;
            Touch t = Input.GetTouch(0);
            // Moved is included so that dragging keeps repositioning the model every frame.
            if (t.phase == TouchPhase.Began || t.phase == TouchPhase.Moved)
            {
                touchPos = t.position;
                Debug.Log("touch position " + touchPos);
                TouchScreen(touchPos);
            }
        }
    }

    void TouchScreen(Vector2 touchPos)
    {
        // ARKit hit tests take viewport coordinates from 0 to 1, so a touch at pixel 540,960 on a
        // 1080 by 1920 screen becomes 0.5,0.5.
        Vector3 point = arCamera.ScreenToViewportPoint(touchPos);
        ARPoint p = new ARPoint
        {
            x = point.x,
            y = point.y
        };

        // prioritize reults types
        ARHitTestResultType[] resultTypes = {
            ARHitTestResultType.ARHitTestResultTypeExistingPlaneUsingExtent,
            // if you want to use infinite planes use this:
            ARHitTestResultType.ARHitTestResultTypeHorizontalPlane,
            ARHitTestResultType.ARHitTestResultTypeFeaturePoint
        };

        foreach (ARHitTestResultType resultType in resultTypes)
        {
            if (HitTestWithResultType(p, resultType))
            {
                return;
            }
        }
    }
    // Use this for initialization
    void Start()
    {
    }

    bool HitTestWithResultType(ARPoint point, ARHitTestResultType resultTypes)
    {
        List<ARHitTestResult> hitResults = UnityARSessionNativeInterface.GetARSessionNativeInterface().HitTest(point, resultTypes);
        if (hitResults.Count > 0)
        {
            // Only the first result is used, since every path through the loop body returns.
            foreach (var hitResult in hitResults)
            {
                // While the entry animation plays, returning true without moving the model stops
                // the caller from trying lower-priority types.
                if (ArGameManager.GetInstance().isModelInBorn)
                {
                    return true;
                }

                Debug.Log("Got hit!");
                hitTransform.position = UnityARMatrixOps.GetPosition(hitResult.worldTransform);
                hitTransform.rotation = UnityARMatrixOps.GetRotation(hitResult.worldTransform);
                // Looks at the camera's position taken at the model's own height, so the model
                // turns only around the vertical axis and stays upright.
                hitTransform.LookAt(new Vector3(arCamera.transform.position.x, hitTransform.position.y, arCamera.transform.position.z));
                ArGameManager.GetInstance().RePlayModelAnimation();
                return true;
            }
        }
        return false;
    }
    #region 监听画面单击

    //单击屏幕执行的方法
    public void OnArClick(Vector2 screenPos)
    {
        Debug.Log("screenPos = " + screenPos);
        Vector3 point = Camera.main.ScreenToViewportPoint(screenPos);
        ARPoint p = new ARPoint
        {
            x = point.x,
            y = point.y
        };

        // prioritize reults types
        ARHitTestResultType[] resultTypes = {
            ARHitTestResultType.ARHitTestResultTypeExistingPlaneUsingExtent,
            // if you want to use infinite planes use this:
            ARHitTestResultType.ARHitTestResultTypeHorizontalPlane,
            ARHitTestResultType.ARHitTestResultTypeFeaturePoint
        };

        // Uses the same priority order as TouchScreen; the first type with a hit ends the search.
        foreach (ARHitTestResultType resultType in resultTypes)
        {
            if (HitTestWithResultType(p, resultType))
            {
                return;
            }
        }
    }
    #endregion
}
