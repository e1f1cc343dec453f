using UnityEngine;

/// <summary>
/// Scales an effect object by a factor of its size when first met, so an effect can be played
/// at the size its skill asks for: Resize(2) makes it twice its own size, whatever it was set to
/// before.
/// </summary>
public class ParticleSize : MonoBehaviour
{
    private Vector3 originalScale;
    private bool hasOriginal;

    public void Resize(float size)
    {
        if (!hasOriginal)
        {
            originalScale = transform.localScale;
            hasOriginal = true;
        }
        if (size <= 0f)
        {
            size = 1f;
        }
        transform.localScale = originalScale * size;
    }
}
