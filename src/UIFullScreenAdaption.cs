/*
 * Repositions and/or resizes an NGUI widget for the screen aspect ratio, in edit mode too, and
 * reruns on UICamera.onScreenResize. Designer values are given for 4:3, 3:2 and 16:9. Ratios
 * between two of these are linearly interpolated, and ratios outside the range use the nearer
 * end's values. adaptionType chooses position, width or both.
 */
using UnityEngine;

[ExecuteInEditMode]
public class UIFullScreenAdaption : MonoBehaviour
{
    public const float PERFECT_UI_WIDTH = 960f;
    public const float PERFECT_UI_HEIGHT = 640f;

    public EmUIAdaptionType adaptionType = EmUIAdaptionType.pos;

    //4:3一行
    public float percentPos4_3;
    //3:2时在4:3和16:9之间的一行百分比
    public float percentPos3_2;
    //16:9一行
    public float percentPos16_9;

    //4:3一行
    public float width4_3;
    //3:2时在4:3和16:9之间的一行百分比
    public float width3_2;
    //16:9一行
    public float width16_9;

    /// <summary>
    /// Starts at 1.5, so DoAdaption makes no change while the screen ratio is exactly 3:2.
    /// </summary>
    float curScreenRatio = 1.5f;

    float calWidth = 0;

    float curPercentPos = 0;

    UIWidget widget;

    public enum EmUIAdaptionType
    {
        pos,
        size,
        both
    }

    void Start()
    {
        UICamera.onScreenResize += OnScreenSizeChanged;
        widget = this.gameObject.GetComponent<UIWidget>();
        DoAdaption();
    }

    void OnDestroy()
    {
        // Unsubscribes so the static event stops calling into a destroyed component.
        UICamera.onScreenResize -= OnScreenSizeChanged;
    }

    void OnScreenSizeChanged()
    {
        DoAdaption();
    }

    void DoAdaption()
    {
        float ratio = (float)Screen.width / Screen.height;

        if (curScreenRatio == ratio)
            return;

        curScreenRatio = ratio;

        if (adaptionType == EmUIAdaptionType.pos)
        {
            PosAdaption(ratio);
        }
        else if (adaptionType == EmUIAdaptionType.size)
        {
            SizeAdaption(ratio);
        }
        else if (adaptionType == EmUIAdaptionType.both)
        {
            PosAdaption(ratio);
            SizeAdaption(ratio);
        }
    }

    void PosAdaption(float ratio)
    {
        // From 3:2 upward the height is held at 640 and the width grows, e.g. 16:9 gives about
        // 1137.8. Narrower screens keep 960.
        if (ratio >= 1.5f)
        {
            calWidth = PERFECT_UI_HEIGHT * ratio;
        }
        else
        {
            calWidth = PERFECT_UI_WIDTH;
        }

        if (ratio < 1.33333f)
        {
            curPercentPos = percentPos4_3;
        }
        else if (ratio < 1.5f)
        {
            //4:3和3:2之间
            curPercentPos = InterPosByRatio(ratio, 1.33333f, 1.5f, percentPos4_3, percentPos3_2);
        }
        else if (ratio < 1.77777f)
        {
            //3:2和16:9之间
            curPercentPos = InterPosByRatio(ratio, 1.5f, 1.77777f, percentPos3_2, percentPos16_9);
        }
        else
        {
            curPercentPos = percentPos16_9;
        }

        Vector3 newPos = this.transform.localPosition;
        // Only x changes, as a percent of the computed width. Example: ratio 1.6 with 40 at 3:2
        // and 45 at 16:9 gives 41.8% of 1024, about 428.
        newPos.x = calWidth * curPercentPos * 0.01f;

        this.transform.localPosition = newPos;
    }

    void SizeAdaption(float ratio)
    {
        // Size adaption needs a UIWidget on this object.
        if (widget == null)
            return;
        if (ratio < 1.33333f)
        {
            // Widths are truncated to int.
            widget.width = (int)width4_3;
        }
        else if (ratio < 1.5f)
        {
            //4:3和3:2之间
            widget.width = (int)InterPosByRatio(ratio, 1.33333f, 1.5f, width4_3, width3_2);
        }
        else if (ratio < 1.77777f)
        {
            //3:2和16:9之间
            widget.width = (int)InterPosByRatio(ratio, 1.5f, 1.77777f, width3_2, width16_9);
        }
        else
        {
            widget.width = (int)width16_9;
        }
    }

    float InterPosByRatio(float curRatio, float ratioA, float ratioB, float posA, float posB)
    {
        // f is 0 at ratioA and rises to 1 at ratioB.
        float f = (curRatio - ratioA) / (ratioB - ratioA);
        return posA + (posB - posA) * f;
    }
}
