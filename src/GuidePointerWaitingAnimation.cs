using UnityEngine;

/// <summary>
/// Taps the finger in place while a paused guide step waits for the player: the finger sprite
/// shrinks to pressScale and back once every period seconds, on unscaled time, until stopped.
/// </summary>
public class GuidePointerWaitingAnimation : MonoBehaviour
{
    /// <summary>
    /// 手指Sprite
    /// </summary>
    public UISprite normalFinger;

    /// <summary>
    /// 按下时的缩放
    /// </summary>
    public float pressScale = 0.8f;

    /// <summary>
    /// 一次按下抬起的时长
    /// </summary>
    public float period = 1f;

    private bool isPlaying;

    private float timer;

    void Update()
    {
        if (!isPlaying || period <= 0f)
        {
            return;
        }

        // Runs on unscaled time because the step that shows this pointer has paused the game.
        timer += Time.unscaledDeltaTime;
        float t = Mathf.PingPong(timer * 2f / period, 1f);
        SetScale(Mathf.Lerp(1f, pressScale, t));
    }

    void SetScale(float scale)
    {
        if (normalFinger != null)
        {
            normalFinger.transform.localScale = new Vector3(scale, scale, 1f);
        }
    }

    /// <summary>
    /// 播放动画
    /// </summary>
    public void Play()
    {
        timer = 0f;
        isPlaying = true;
        SetScale(1f);
    }

    /// <summary>
    /// 结束播放
    /// </summary>
    public void Stop()
    {
        isPlaying = false;
        SetScale(1f);
    }
}
