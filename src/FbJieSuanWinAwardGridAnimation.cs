/*
 * Reveals every active AwardCtrl under this object one at a time and calls back after the last.
 * Play gathers and hides them. Update then walks each one through a start delay, an active phase
 * that shows it, and an end delay that plays its important effect before advancing. An empty set
 * calls back at once.
 */
using UnityEngine;

public class FbJieSuanWinAwardGridAnimation : MonoBehaviour
{
    private enum EmMyStatus
    {
        None,
        activeStartDelay,
        active,
        activeEndDelay,
    }

    public AwardCtrl[] splashEffectObjectArray;

    public UIParticleEffect appearEffect;

    public float activeStartDelayTime = 0.1f;

    public float activeTime = 0.2f;

    public float activeEndDelayTime = 0.2f;

    private AnimationPlayEndDelegate callBackDel;

    private EmMyStatus myStatus;

    private int awardCtrlCount = -1;

    private float timer = 0;

    private int curAwardCtrlIndex = 0;

    private float deltaTime
    {
        get
        {
            return Time.deltaTime > 0.04f ? 0.04f : Time.deltaTime;
        }
    }

    private void Update()
    {
        // This also idles before the first Play, when the count is -1 and index 0 is already past
        // it.
        if (curAwardCtrlIndex >= awardCtrlCount)
        {
            return;
        }
        switch (myStatus)
        {
            case EmMyStatus.None:
                break;
            // With the defaults, each item takes about 0.5 s: a 0.1 s wait, 0.2 s shown, then 0.2
            // s more.
            case EmMyStatus.activeStartDelay:
                timer += deltaTime;
                if (timer > activeStartDelayTime)
                {
                    ChangeStatus(EmMyStatus.active);
                }
                break;
            case EmMyStatus.active:
                timer += deltaTime;
                splashEffectObjectArray[curAwardCtrlIndex].gameObject.SetActive(true);
                if (timer > activeTime)
                {
                    ChangeStatus(EmMyStatus.activeEndDelay);
                }
                break;
            case EmMyStatus.activeEndDelay:
                timer += deltaTime;
                if (timer > activeEndDelayTime)
                {
                    // The effect plays as the item's end delay finishes, just before the index
                    // moves on.
                    splashEffectObjectArray[curAwardCtrlIndex].PlayImportantEffect();
                    curAwardCtrlIndex++;
                    if (curAwardCtrlIndex < awardCtrlCount)
                    {
                        ChangeStatus(EmMyStatus.activeStartDelay);
                    }
                    else
                    {
                        AnimationOver();
                    }
                }
                break;
        }
    }

    private void AnimationOver()
    {
        if (callBackDel != null)
        {
            callBackDel();
        }
        ChangeStatus(EmMyStatus.None);
    }

    private void ChangeStatus(EmMyStatus newStatus)
    {
        timer = 0;
        myStatus = newStatus;
    }
    
    public void Play(AnimationPlayEndDelegate del)
    {
        callBackDel = del;

        // GetComponentsInChildren without includeInactive finds only active children, so items
        // hidden beforehand are left out of the sequence.
        splashEffectObjectArray = GetComponentsInChildren<AwardCtrl>();
        awardCtrlCount = splashEffectObjectArray.Length;
        curAwardCtrlIndex = 0;
        if (awardCtrlCount > 0)
        {
            for (int i = 0; i < awardCtrlCount; i++)
            {
                // Hidden here so each item appears only when its turn reaches the active state.
                splashEffectObjectArray[i].gameObject.SetActive(false);
            }
            ChangeStatus(EmMyStatus.activeStartDelay);
        }
        else
        {
            // With no items, the callback runs synchronously inside Play.
            AnimationOver();
        }
    }

    private void PlayAppearEffect(bool isPlay, AwardCtrl ctrl = null)
    {
        if (isPlay && ctrl != null)
        {
            appearEffect.Play();
            appearEffect.transform.parent = ctrl.transform;
            appearEffect.transform.localPosition = Vector3.zero;
        }
        else
        {
            appearEffect.Stop(false);
        }
    }
}
