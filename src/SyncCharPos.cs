using UnityEngine;

/// <summary>
/// Keeps an icon at the start of its label's printed text: the label pads the front of its text
/// with spaces to leave room for the icon, and SyncPos, called after the text changes, puts the
/// icon back at the text's left end (plus offsetX), whatever the label's width and pivot. The
/// icon keeps its height.
/// </summary>
public class SyncCharPos : MonoBehaviour
{
    public UILabel label;
    public float offsetX = 0f;

    public void SyncPos()
    {
        if (label == null && transform.parent != null)
        {
            label = NGUITools.FindInParents<UILabel>(transform.parent);
        }
        if (label == null)
        {
            return;
        }
        Transform labelTrans = label.transform;
        Vector3 pos = labelTrans.InverseTransformPoint(transform.position);
        pos.x = -label.pivotOffset.x * label.printedSize.x + offsetX;
        transform.position = labelTrans.TransformPoint(pos);
    }
}
