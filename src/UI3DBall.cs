using UnityEngine;

/// <summary>
/// The 3D chapter globe: Focus turns it about its Y axis until chapter chapterId faces the camera,
/// anglePerChapter degrees a chapter, easing over the following frames.
/// </summary>
public class UI3DBall : MonoBehaviour
{
    public float anglePerChapter = 30f;
    public float turnSpeed = 5f;

    [HideInInspector]
    public int focusChapter;

    float targetAngle;
    float angle;

    public void Focus(int chapterId)
    {
        focusChapter = chapterId;
        targetAngle = -(chapterId - 1) * anglePerChapter;
    }

    void Update()
    {
        if (angle == targetAngle)
        {
            return;
        }
        angle = Mathf.Abs(angle - targetAngle) < 0.01f ? targetAngle : Mathf.Lerp(angle, targetAngle, Mathf.Clamp01(Time.deltaTime * turnSpeed));
        transform.localRotation = Quaternion.Euler(0f, angle, 0f);
    }
}
