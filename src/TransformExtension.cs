using UnityEngine;

/// <summary>
/// Extension calls on Transform; each forwards to the MUtils helper of the same name.
/// </summary>
public static class TransformExtension
{
    public static bool IsActive(this Transform trans)
    {
        return MUtils.IsActive(trans);
    }
}
