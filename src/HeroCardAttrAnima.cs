/*
 * Plays a scale-and-alpha animation driven by two curves over animationTime seconds, forward or
 * reversed. When it finishes, the object is shown or hidden.
 */
using UnityEngine;

public class HeroCardAttrAnima : MonoBehaviour {
    public float animationTime;
    public AnimationCurve scaleCurve;
    public AnimationCurve alphaCurve;
    public UIPanel panel;
    public Transform trans;

    private float timer;
    private bool isPlaying = false;
    private bool isRevert = false;
    private bool hideGameObjectOnFinished = false;

    void Update() {
        if (!isPlaying)
            return;

        // Each frame adds at most 0.04 s, so after a 0.1 s hitch the timer advances only 0.04 and
        // no part of the animation is skipped.
        if (Time.deltaTime < 0.04f) {
            timer += Time.deltaTime;
        } else {
            timer += 0.04f;
        }
        float value = 1f;
        if (timer < animationTime)
             value = timer / animationTime;
        else {
            isPlaying = false;
            this.gameObject.SetActive(!hideGameObjectOnFinished);
        }

        // Reversing mirrors time, so the curves play from their end back to their start.
        if (isRevert) value = 1f - value;

        float scle = scaleCurve.Evaluate(value);
        trans.localScale = new Vector3(scle, scle, scle);
        panel.alpha = alphaCurve.Evaluate(value);
    }

    /// <summary>
    /// Restarts from zero even if an animation is already running.
    /// </summary>
    public void Play(bool revert,bool _hideGameObjectOnFinished) {
        this.isRevert = revert;
        this.isPlaying = true;
        this.timer = 0f;
        this.hideGameObjectOnFinished = _hideGameObjectOnFinished;
    }
}
