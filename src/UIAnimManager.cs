/*
 * Plays a list of UIAnimInfo steps in order on a timer advanced by Main.standardDeltaTime. Play
 * initialises each step with a target, points at the first step and enables updating. Each frame,
 * UpdateAnim starts every step that is due, and after the last step has started and reports done,
 * playOverCallBack fires and Stop runs.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class UIAnimManager : MonoBehaviour
{
    public bool isAutoPlay = false;
    public List<UIAnimInfo> animSenquenceList;
    public VoidDelegate playOverCallBack;

    private float timer;
    private int curIndex;
    private bool canUpdate;
    UIAnimInfo animInfo;
    UIAnimInfo lastAnimInfo;

    void OnEnable()
    {
        if (isAutoPlay)
        {
            Play();
        }
    }

    void OnDestroy()
    {
        for (int i = 0; i < animSenquenceList.Count; i++)
        {
            animSenquenceList[i].Clear();
        }
    }

    void Update()
    {
        if (!canUpdate)
        {
            return;
        }

        timer += Main.standardDeltaTime;

        UpdateAnim();
    }

    public void Play()
    {
        if (!enabled)
        {
            enabled = true;
        }

        timer = 0;
        lastAnimInfo = animInfo = null;

        for (int i = 0; i < animSenquenceList.Count; i++)
        {
            if (animSenquenceList[i].transTarget == null)
            {
                Debug.LogError(name + " transTarget is null");
                continue;
            }

            animSenquenceList[i].InitAnim();
        }

        SetSequenceAnimInfo(0);
        canUpdate = true;
    }

    public void Stop()
    {
        canUpdate = false;
        // Updates end; the component stays enabled only when it auto-plays.
        enabled = isAutoPlay;
    }

    /// <summary>
    /// 按index播放animations
    /// </summary>
    /// <param name="index"></param>
    private void SetSequenceAnimInfo(int index)
    {
        curIndex = index;

        lastAnimInfo = animInfo;
        // An index past the end leaves animInfo null, which TryAnimPlay reads as the end of the
        // queue.
        if (curIndex < animSenquenceList.Count)
        {
            animInfo = animSenquenceList[curIndex];
        }
        else
        {
            animInfo = null;
        }
    }

    /// <summary>
    /// 逐帧进行动画播放
    /// </summary>
    private void UpdateAnim()
    {
        // Several steps can start in one frame. Subtracting each delay makes the next delay count
        // from this start: with delays 0.3 and 0.2, step 0 starts once timer passes 0.3 and step 1
        // about 0.5 s after Play.
        while (TryAnimPlay())
        {
            animInfo.PlayAnim();

            timer -= animInfo.delayTime;
            SetSequenceAnimInfo(curIndex + 1);
        }
    }

    bool TryAnimPlay()
    {
        if (animInfo == null)
        {
            // Only the final step's completion is checked before the callback and Stop.
            if (lastAnimInfo != null && lastAnimInfo.isPlayOver)
            {//播放完毕 调用回调
				if(playOverCallBack != null)
				{
					playOverCallBack();
                }
                Stop();
            }
            //队尾
            return false;
        }

        if (animInfo.isWaitForLast
            && lastAnimInfo != null
            && !lastAnimInfo.isPlayOver) 
        {
            // While held, the timer stays at 0, so this step's delay counts from the moment the
            // previous step finishes.
            timer = 0;
            return false;
        }

        // Strict comparison: even a zero delay needs one Update tick after Play.
        if (timer > animInfo.delayTime)
        {
            return true;
        }
        return false;
    }
}
