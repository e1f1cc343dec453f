using UnityEngine;

/// <summary>
/// The PVP kill-combo number: each new combo shows it and makes it pop (from popScale down to its
/// own size in popTime), and it hides itself showTime seconds after the last combo.
/// </summary>
public class BattleBehaviorCombo : MonoBehaviour
{
    public float popScale = 1.6f;
    public float popTime = 0.2f;
    public float showTime = 2f;

    protected Transform target;
    protected float timer;
    protected bool playing;

    public void Init(UILabel label)
    {
        Begin(label != null ? label.transform : transform);
    }

    protected void Begin(Transform t)
    {
        target = t != null ? t : transform;
        timer = 0f;
        playing = true;
        gameObject.SetActive(true);
        target.localScale = Vector3.one * popScale;
    }

    /// <summary>
    /// Moves the number on each frame while it shows; nothing for the combo.
    /// </summary>
    protected virtual void Step()
    {
    }

    protected virtual void End()
    {
    }

    void Update()
    {
        if (!playing)
        {
            return;
        }
        timer += Time.deltaTime;
        float t = popTime > 0f ? Mathf.Clamp01(timer / popTime) : 1f;
        target.localScale = Vector3.one * Mathf.Lerp(popScale, 1f, t);
        Step();
        if (timer >= showTime)
        {
            playing = false;
            End();
            gameObject.SetActive(false);
        }
    }
}
