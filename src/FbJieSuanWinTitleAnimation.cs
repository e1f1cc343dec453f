/*
 * Waits playTime seconds after Play, then runs the callback once and goes idle. The win panel
 * chains its star display off this callback.
 */
using UnityEngine;

public class FbJieSuanWinTitleAnimation : MonoBehaviour
{
    private enum EmMyStatus
        {
            None,
            Playing,
        }

    public Animator myAnimator;

    public float playTime = 1f;

    private AnimationPlayEndDelegate callBackDel;

    private EmMyStatus myStatus;

    private float timer = 0;

    private void Update()
    {
        if (myStatus == EmMyStatus.None)
        {
            return;
        }

        // Uses raw deltaTime rather than a clamped step, so one long frame can end the wait at
        // once.
        timer += Time.deltaTime;
        if (timer >= playTime)
        {
            if (callBackDel != null)
            {
                callBackDel();
            }
            ChangeStatus(EmMyStatus.None);
        }
    }

    private void ChangeStatus(EmMyStatus newStatus)
    {
        this.timer = 0;
        myStatus = newStatus;
    }

    public void Play(AnimationPlayEndDelegate del)
    {
        callBackDel = del;
        ChangeStatus(EmMyStatus.Playing);
    }
}
