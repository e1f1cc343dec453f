/*
 * Drives a looping showcase on a model. StartModelPos picks a pose sequence and arms a timer,
 * Update counts the timer down, and PlayNext alternates between the next pose and the DaiJi01
 * idle. Each entry holds the pose in its last two digits, and the whole entry divided by 1000
 * gives the idle wait in seconds after that pose. After wrapping, the loop restarts at index 1, so
 * entry 0 serves only as the opening pose.
 */
using UnityEngine;

public class ModelPose : MonoBehaviour
{
    private AnimationController ac;
    /// <summary>
    /// Adds an AnimationController on first access if none has been cached yet.
    /// </summary>
    AnimationController myAnimationConroller
    {
        get
        {
            if (ac != null)
                return ac;
            ac = gameObject.AddComponent<AnimationController>();
            return ac;
        }
    }

    float playTime = 0.0f;
    bool showPos = true;

    //走向A点，摆POSE，走向B点，摆POSE
    private int[] animationLoopArrayA = { 10012, 10003 };
    //走向A点，摆POSE，走向B点，摆POSE，走向C点，摆POSE
    private int[] animationLoopArrayB = { 10012, 10003, 10016 };

    int[] animationLoopArray;

    int curAnimaIndex;

    bool isIdle;

    void Update()
    {
        if (!showPos)
            return;
        // A playTime of zero or less stops the countdown, so nothing advances until Play or
        // StartModelPos sets a positive time.
        if (playTime > 0)
        {
            playTime -= Time.deltaTime;
            if (playTime <= 0)
            {
                PlayNext();
            }
        }
    }
    public void PlayNext()
    {
        if (animationLoopArray == null)
            return;
        // Example for loop B after the opening: index 1, idle, index 2, idle, then index 3 wraps
        // back to 1.
        if (isIdle)
        {
            //播放下一个
            curAnimaIndex++;
            if (curAnimaIndex >= animationLoopArray.Length)
            {
                //这样处理的话每次除去出生摆POSE，都会回到第一个POSE
                curAnimaIndex = 1;
            }
            int aniID = animationLoopArray[curAnimaIndex];
            //目前临时使用方法，高位是POSE的待机时间（毫秒），后2位是POSE的索引
            this.Play((AniType)(aniID % 100));
            isIdle = false;
        }
        else
        {
            //播放显示POs
            //播放几个间隔时间
            Play(AniType.DaiJi01);
            isIdle = true;
        }
    }
    void Play(AniType aniID)
    {
        if (myAnimationConroller == null)
        {
            Debug.LogError("myAnimationConroller is null");
            return;
        }
        //待机的话使用pose配置时间，这个是为了能做连续动作
        if (aniID == AniType.DaiJi01)
        {
            myAnimationConroller.PlayAni(aniID, 1f);
            // The wait belongs to the pose just shown, e.g. entry 10012 gives an idle of 10.012
            // seconds.
            playTime = animationLoopArray[curAnimaIndex] / 1000.0f;
        }
        else
        {
            // For a pose, the countdown lasts whatever PlayAni returns.
            playTime = myAnimationConroller.PlayAni(aniID, 1f);
        }
    }
    /// <summary>
    /// A:走向A点，摆POSE，走向B点，摆POSE
    /// B:走向A点，摆POSE，走向B点，摆POSE，走向C点，摆POSE
    /// </summary>
    /// <param name="animationLoop"></param>
    public void StartModelPos(char animationLoop)
    {
        if (animationLoop == 'A' || animationLoop == 'B')
        {
            if (animationLoop == 'A')
            {
                animationLoopArray = animationLoopArrayA;
            }
            else if (animationLoop == 'B')
            {
                animationLoopArray = animationLoopArrayB;
            }
            isIdle = false;
            curAnimaIndex = 0;
            // Example: 10012 % 100 = 12, cast to AniType. The opening pose is not played here; its
            // clip length only arms the timer, and isIdle false makes the idle the next step.
            int aniID =  animationLoopArray[curAnimaIndex] % 100;

            AniType aniType = (AniType)aniID;

            AnimationClip aniClip = myAnimationConroller.myAnimation.GetClip(aniType.ToString());

            if (aniClip)
            {
                playTime = aniClip.length;
            }
            else
            {
                Debug.LogError( aniType + " is not found");
            }
            isIdle = false;
        }
        // With any other letter the current sequence is kept, so this resumes a loop paused by
        // StopModelPos.
        showPos = true;
    }
    public void StopModelPos()
    {
        showPos = false;
    }
    public void ShowPos(AniType anima)
    {
        if(!showPos || animationLoopArray == null)
        {
            Debug.LogError("Model pose is not started");
            return;
        }
        // Marking not-idle makes the next timer expiry play the idle.
        isIdle = false;
        Play(anima);
    }

}
