// Replaces NGUI's UIRect: the base of widgets and panels, with their alpha, cached transform and
// the four anchor sides (a target and a relative/absolute offset per side; widgets follow them).
using UnityEngine;

public abstract class UIRect : MonoBehaviour
{
    /// <summary>One side's anchor: the target it follows, where on the target (0..1) and a pixel offset.</summary>
    public class AnchorPoint
    {
        public Transform target;
        public float relative;
        public int absolute;

        public AnchorPoint() { }

        public AnchorPoint(float relative) { this.relative = relative; }

        public void Set(Transform target, float relative, float absolute)
        {
            this.target = target;
            this.relative = relative;
            this.absolute = Mathf.FloorToInt(absolute + 0.5f);
        }
    }

    public AnchorPoint leftAnchor = new AnchorPoint();
    public AnchorPoint rightAnchor = new AnchorPoint(1f);
    public AnchorPoint bottomAnchor = new AnchorPoint();
    public AnchorPoint topAnchor = new AnchorPoint(1f);

    public Transform cachedTransform { get { return transform; } }

    public GameObject cachedGameObject { get { return gameObject; } }

    public abstract float alpha { get; set; }

    /// <summary>Anchors all four sides to the target's edges, with no offset.</summary>
    public void SetAnchor(GameObject go) { SetAnchor(go != null ? go.transform : null); }

    public void SetAnchor(Transform t)
    {
        leftAnchor.Set(t, 0f, 0f);
        rightAnchor.Set(t, 1f, 0f);
        bottomAnchor.Set(t, 0f, 0f);
        topAnchor.Set(t, 1f, 0f);
    }
}
