/*
 * Shrinks the `_MaskRadius` on the effect material from the radius given to `Play` down to 0.01
 * over `focusTime`. It then holds for `closeDelayTime` and hides the renderer. `Play` restarts the
 * effect, and `Stop` jumps past the end.
 */
using UnityEngine;

public class GuideFocusEffect : MonoBehaviour {

    public float focusTime = 0.5f;
    public float closeDelayTime = 0.2f;

    public MeshRenderer effectRenderer;

    public bool testBtn = false;
    public float testRadious;

    float timer;
    float startRoundRadious;

    /// <summary>
    /// Uses unscaled time so the effect runs while time is scaled to zero. The step is capped at
    /// 0.04 s, so one long frame cannot skip most of the shrink.
    /// </summary>
    float deltaTime {
        get {
            return Time.unscaledDeltaTime > 0.04f ? 0.04f : Time.unscaledDeltaTime;
        }
    }

    void Update() {
        if (timer < focusTime) {
            timer += deltaTime;
            // Linear shrink, e.g. start 0.5, `focusTime` 0.5 and `timer` 0.25 give 0.01 + 0.49 ×
            // 0.5 = 0.255. The clamp holds 0.01 once `timer` passes `focusTime`.
            float curValue = 0.01f + (startRoundRadious - 0.01f) * (focusTime - timer) / focusTime;
            if (curValue < 0.01f) {
                curValue = 0.01f;
            }
            effectRenderer.material.SetFloat("_MaskRadius", curValue);
        } else if (timer < focusTime + closeDelayTime) {
            timer += deltaTime;
            if (timer >= focusTime + closeDelayTime) {
                effectRenderer.gameObject.SetActive(false);
            }
        }

        if (testBtn) {
            Play(testRadious);
            testBtn = false;
        }
    }

    public void Play(float _startRoundRadious) {
        effectRenderer.gameObject.SetActive(true);
        startRoundRadious = _startRoundRadious;
        timer = 0;
    }

    public void Stop() {
        // Puts `timer` past both windows so `Update` does nothing until the next `Play`.
        timer = focusTime + closeDelayTime;
        effectRenderer.gameObject.SetActive(false);
    }
}
