// Stand-in for the engine's camera blur image effect (nothing is rendered here): it keeps the
// blur strength the effect would draw with and, for PlayBlurAnimation, raises it to blurSize over
// blurTime seconds before calling back.
using UnityEngine;

public class BlurOptimizedMore : MonoBehaviour
{
    public float blurSize = 3f;
    public float blurTime = 1f;

    [HideInInspector]
    public float curBlurSize;

    VoidDelegate finishCallback;
    float timer;
    bool isPlaying;

    void Update()
    {
        if (!isPlaying)
        {
            return;
        }

        timer += Time.deltaTime;
        curBlurSize = blurTime > 0f ? blurSize * Mathf.Clamp01(timer / blurTime) : blurSize;
        if (timer >= blurTime)
        {
            isPlaying = false;
            VoidDelegate callback = finishCallback;
            finishCallback = null;
            if (callback != null)
            {
                callback();
            }
        }
    }

    public void PlayBlurAnimation(VoidDelegate callback)
    {
        enabled = true;
        finishCallback = callback;
        timer = 0f;
        curBlurSize = 0f;
        isPlaying = true;
    }
}
