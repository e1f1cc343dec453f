using UnityEngine;

/// <summary>
/// Stand-in for the UI library's look-at helper: each late update the object turns to face its target.
/// </summary>
public class LookAtTarget : MonoBehaviour
{
    public Transform target;

    void LateUpdate()
    {
        if (target != null)
        {
            transform.LookAt(target);
        }
    }
}
