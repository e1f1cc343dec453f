using UnityEngine;

/// <summary>
/// Stretches a connecting effect (a lightning or chain model laid along its local z axis, one
/// unit long) between two points each frame: the object stands at StartPosition, faces
/// EndPostion and is scaled along z to their distance. With either end unset nothing moves.
/// detail and displacement are the effect's jaggedness settings, kept for its material.
/// </summary>
public class ConnectEffectEditor : MonoBehaviour
{
    public Transform StartPosition;
    public Transform EndPostion;
    public float detail = 1.0f;
    public float displacement = 1.0f;

    void LateUpdate()
    {
        UpdateConnection();
    }

    public void UpdateConnection()
    {
        if (StartPosition == null || EndPostion == null)
        {
            return;
        }
        Vector3 from = StartPosition.position;
        Vector3 to = EndPostion.position;
        transform.position = from;
        if (to != from)
        {
            transform.rotation = Quaternion.LookRotation(to - from);
        }
        Vector3 scale = transform.localScale;
        scale.z = Vector3.Distance(from, to);
        transform.localScale = scale;
    }
}
