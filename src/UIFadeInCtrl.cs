using UnityEngine;

/// <summary>
/// Fades the panel or widget beside it in from transparent over duration each time the
/// component is enabled, then disables itself.
/// </summary>
public class UIFadeInCtrl : MonoBehaviour
{
    public float duration = 0.3f;

    UIRect rect;
    float elapsed;

    void OnEnable()
    {
        rect = GetComponent<UIRect>();
        elapsed = 0f;
        if (rect != null)
        {
            rect.alpha = 0f;
        }
    }

    void Update()
    {
        elapsed += Time.deltaTime;
        float t = duration > 0f ? Mathf.Clamp01(elapsed / duration) : 1f;
        if (rect != null)
        {
            rect.alpha = t;
        }
        if (t >= 1f)
        {
            enabled = false;
        }
    }
}
