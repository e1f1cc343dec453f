using UnityEngine;

/// <summary>
/// The PVP skill damage number: it pops in (from popScale to its own size in popTime), rises
/// riseSpeed units a second from where it was placed, and hides after showTime seconds, back at its
/// starting place for the next number.
/// </summary>
public class BattleBehaviorDamage : MonoBehaviour
{
    public float popScale = 1.5f;
    public float popTime = 0.15f;
    public float riseSpeed = 60f;
    public float showTime = 1.2f;

    private Transform target;
    private Vector3 startPos;
    private float timer;
    private bool playing;

    public void Init(Transform t)
    {
        if (playing && target != null)
        {
            target.localPosition = startPos;
        }
        target = t != null ? t : transform;
        startPos = target.localPosition;
        timer = 0f;
        playing = true;
        gameObject.SetActive(true);
        target.localScale = Vector3.one * popScale;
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
        target.localPosition = startPos + Vector3.up * riseSpeed * timer;
        if (timer >= showTime)
        {
            playing = false;
            target.localPosition = startPos;
            gameObject.SetActive(false);
        }
    }
}
