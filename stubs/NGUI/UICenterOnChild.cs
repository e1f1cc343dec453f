// Replaces NGUI's UICenterOnChild: put under a scroll view, it glides the view so that a chosen
// child sits at the middle of the visible area.
using UnityEngine;

public class UICenterOnChild : MonoBehaviour
{
    public float springStrength = 8f;

    /// <summary>Glides the scroll view above so that the target is at the center of its panel's view.</summary>
    public void CenterOn(Transform target)
    {
        UIScrollView sv = NGUITools.FindInParents<UIScrollView>(gameObject);
        if (sv == null || target == null) return;
        UIPanel panel = sv.panel;
        Vector4 cr = panel.finalClipRegion;
        Transform pt = panel.cachedTransform;
        Vector3 local = pt.InverseTransformPoint(target.position);
        Vector3 offset = new Vector3(cr.x - local.x, cr.y - local.y, 0f);
        if (!sv.canMoveHorizontally) offset.x = 0f;
        if (!sv.canMoveVertically) offset.y = 0f;
        SpringPanel.Begin(panel.cachedGameObject, pt.localPosition + offset, springStrength);
    }
}
