using UnityEngine;

/// <summary>
/// Click listener that parts animations hang on their click object: Get returns the one on the
/// object, adding it when missing, and each click calls onClick.
/// </summary>
public class PartsAnimationMountCtrl : MonoBehaviour
{
    public delegate void VoidDelegate();

    public VoidDelegate onClick;

    public static PartsAnimationMountCtrl Get(GameObject go)
    {
        PartsAnimationMountCtrl ctrl = go.GetComponent<PartsAnimationMountCtrl>();
        if (ctrl == null)
        {
            ctrl = go.AddComponent<PartsAnimationMountCtrl>();
        }
        return ctrl;
    }

    void OnClick()
    {
        if (onClick != null)
        {
            onClick();
        }
    }
}
