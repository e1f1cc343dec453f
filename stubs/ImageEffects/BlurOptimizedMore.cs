// Stand-in for the engine's camera blur image effect (nothing is rendered here): it keeps the
// blur strength the effect would draw with.
using UnityEngine;

/// <summary>
/// Camera blur of the opening sequence. While enabled the camera image is blurred by blurSize;
/// PlayBlurAnimation eases the blur from maxBlurSize down to 0 over blurAnimTime seconds and then
/// calls the given callback.
/// </summary>
public class BlurOptimizedMore : MonoBehaviour
{
    public float maxBlurSize = 5f;
    public float blurAnimTime = 1f;
    public float blurSize;

    private bool isPlaying = false;
    private float timer;
    private VoidDelegate onFinished;

    void OnEnable()
    {
        blurSize = maxBlurSize;
    }

    public void PlayBlurAnimation(VoidDelegate callback)
    {
        onFinished = callback;
        timer = 0;
        blurSize = maxBlurSize;
        isPlaying = true;
    }

    void Update()
    {
        if (!isPlaying)
        {
            return;
        }
        timer += Time.deltaTime;
        float ratio = blurAnimTime > 0 ? Mathf.Clamp01(timer / blurAnimTime) : 1f;
        blurSize = maxBlurSize * (1f - ratio);
        if (ratio >= 1f)
        {
            isPlaying = false;
            enabled = false;
            VoidDelegate func = onFinished;
            onFinished = null;
            if (func != null)
            {
                func();
            }
        }
    }
}
