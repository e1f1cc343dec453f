/*
 * MP bar drawn by a shader: MP up to 200 becomes a 0..1 fraction written to the material's
 * "_Length" float. SetValue either jumps there or lets LateUpdate move the bar by 0.033 per frame
 * toward it.
 */
using UnityEngine;

public class PvpMpSlider : MonoBehaviour
{
    public const int SHOW_LINE_MAX = 200;
    public const float CHANGE_DELTA = 0.033f;

    public GameObject foregroundGo;

    private Renderer myRenderer;

    private float curValue;
    private float curShowValue;
    private bool playShadowAnim;

    void Awake()
    {
        myRenderer = foregroundGo.GetComponent<Renderer>();
    }

    public void SetValue(int curMp, bool now = false)
    {
        if (curMp > SHOW_LINE_MAX)
        {
            curMp = SHOW_LINE_MAX;
        }
        if ( now )
        {
            // 150 MP gives 0.75; anything over 200 is capped and gives 1.
            curValue = 1.0f * curMp / SHOW_LINE_MAX;
            SetPercent(curValue);
            playShadowAnim = false;
        }
        else
        {
            curValue = 1.0f * curMp / SHOW_LINE_MAX;
            playShadowAnim = true;
        }
    }
    public void SetPercent(float percent)
    {
        curShowValue = percent;
        if (myRenderer != null)
        {
            myRenderer.sharedMaterial.SetFloat("_Length", percent);
        }
    }

    void LateUpdate()
    {
        if (playShadowAnim)
        {
            float tempPercent = curShowValue - curValue;
            // Moves one fixed step per frame until within a step of the target, then snaps to it;
            // going from 1.0 to 0.5 takes 16 frames.
            if (tempPercent > CHANGE_DELTA)
            {
                SetPercent(curShowValue - CHANGE_DELTA);
            }
            else if (tempPercent < -CHANGE_DELTA)
            {
                SetPercent(curShowValue + CHANGE_DELTA);
            }
            else
            {
                SetPercent(curValue);
                playShadowAnim = false;
            }
        }
    }
}
