using UnityEngine;

/// <summary>
/// A bar showing a fraction 0..1: the progress sprite is filled to the value at once; the shadow
/// sprite behind it follows down (or up) a step per frame, so a loss stays visible for a moment.
/// </summary>
public class HpSliderBase : MonoBehaviour
{
    /// <summary>
    /// Fraction the shadow moves per frame.
    /// </summary>
    public const float SHADOW_DELTA = 0.02f;

    /// <summary>
    /// Camera of the UI layer, onto which world bars are placed.
    /// </summary>
    public static Camera uiCamera;

    public UISprite sprProgress;
    public UISprite sprProgressShadow;

    protected float curValue = -1f;
    protected float curShadowValue = 1f;
    protected bool showShadow = true;
    private bool inited;

    void Awake()
    {
        if (!inited)
        {
            Init();
        }
    }

    public virtual void Init()
    {
        inited = true;
    }

    /// <summary>
    /// Shows value (clamped to 0..1) on the bar.
    /// </summary>
    public void SetPercent(float value)
    {
        value = Mathf.Clamp01(value);
        curValue = value;
        if (sprProgress != null)
        {
            sprProgress.fillAmount = value;
        }
        if (!showShadow)
        {
            SetShadow(value);
        }
    }

    public void HideShadow()
    {
        showShadow = false;
        SetShadow(curValue < 0f ? 1f : curValue);
    }

    public void ShowShadow()
    {
        showShadow = true;
    }

    void SetShadow(float value)
    {
        curShadowValue = value;
        if (sprProgressShadow != null)
        {
            sprProgressShadow.fillAmount = value;
        }
    }

    void Update()
    {
        if (!showShadow || curValue < 0f || curShadowValue == curValue)
        {
            return;
        }
        float delta = curValue - curShadowValue;
        if (Mathf.Abs(delta) <= SHADOW_DELTA)
        {
            SetShadow(curValue);
        }
        else
        {
            SetShadow(curShadowValue + Mathf.Sign(delta) * SHADOW_DELTA);
        }
    }
}
