using System;
using UnityEngine;

/// <summary>
/// A full-screen fade used to hide a cut: the screen fades to the colour over fadeTime seconds,
/// onCovered runs while it is fully covered, it stays covered for stayTime seconds, then fades back
/// over fadeTime and onEnd runs. One fade plays at a time; a new DoTrick replaces the running one.
/// </summary>
public class AutoFade : MonoBehaviour
{
    private static AutoFade instance;

    public Color fadeColor = Color.black;
    /// <summary>
    /// Cover of the screen: 0 clear, 1 fully covered.
    /// </summary>
    public float alpha;

    private Action onCovered;
    private Action onEnd;
    private float fadeTime;
    private float stayTime;
    private float timer;
    private bool playing;

    public static void DoTrick(Action onCovered, Action onEnd, float fadeTime, float stayTime, Color color)
    {
        if (instance == null)
        {
            GameObject go = new GameObject("AutoFade");
            DontDestroyOnLoad(go);
            instance = go.AddComponent<AutoFade>();
        }
        instance.onCovered = onCovered;
        instance.onEnd = onEnd;
        instance.fadeTime = Mathf.Max(0f, fadeTime);
        instance.stayTime = Mathf.Max(0f, stayTime);
        instance.fadeColor = color;
        instance.timer = 0f;
        instance.alpha = 0f;
        instance.playing = true;
    }

    void Update()
    {
        if (!playing)
        {
            return;
        }
        bool wasCovered = timer >= fadeTime;
        timer += Time.unscaledDeltaTime;
        if (!wasCovered && timer >= fadeTime)
        {
            alpha = 1f;
            Action covered = onCovered;
            onCovered = null;
            if (covered != null)
            {
                covered();
            }
        }
        float back = timer - fadeTime - stayTime;
        if (timer < fadeTime)
        {
            alpha = fadeTime > 0f ? timer / fadeTime : 1f;
        }
        else if (back < 0f)
        {
            alpha = 1f;
        }
        else if (back < fadeTime)
        {
            alpha = 1f - back / fadeTime;
        }
        else
        {
            alpha = 0f;
            playing = false;
            Action end = onEnd;
            onEnd = null;
            if (end != null)
            {
                end();
            }
        }
    }

    void OnGUI()
    {
        if (playing && alpha > 0f)
        {
            GUI.Box(new Rect(0, 0, Screen.width, Screen.height), GUIContent.none);
        }
    }
}
