using UnityEngine;

/// <summary>
/// The boss's speech bubble in the anniversary boss battle: it grows in from zero over growTime
/// and hides after showTime seconds; a new line restarts it.
/// </summary>
public class BattleBehaviorPlannnerTalk : MonoBehaviour
{
    public float growTime = 0.2f;
    public float showTime = 3f;

    private Transform target;
    private float timer;
    private bool playing;

    public void Init(Transform t)
    {
        target = t != null ? t : transform;
        timer = 0f;
        playing = true;
        gameObject.SetActive(true);
        target.localScale = Vector3.zero;
    }

    void Update()
    {
        if (!playing)
        {
            return;
        }
        timer += Time.deltaTime;
        float s = growTime > 0f ? Mathf.Clamp01(timer / growTime) : 1f;
        target.localScale = Vector3.one * s;
        if (timer >= showTime)
        {
            playing = false;
            gameObject.SetActive(false);
        }
    }
}
