/*
 * Flies the guide pointer toward a target transform, speeding up by acceleration each frame, and
 * calls playEndCallback on arrival. Play flies only when its flag matches the stored flySign.
 * Otherwise it jumps straight to the target, fires the callback at once and stores the new flag.
 * Interrupt and Stop end a flight without the callback.
 */
using UnityEngine;

public class GuidePointerMoveAnimation : MonoBehaviour
{
    /// <summary>
    /// 起始速度
    /// </summary>
    public float speed;

    /// <summary>
    /// 加速度
    /// </summary>
    public float acceleration;

    /// <summary>
    /// 播放完动画后调用
    /// </summary>
    public VoidDelegate playEndCallback;

    Transform       targetObject;
    /// <summary>
    /// Where the last flight ended or was interrupted; a matching Play starts its new flight from
    /// here.
    /// </summary>
    Vector3         prePos;
    float           timer;
    float           curSpeed;

    [HideInInspector]
    public int      flySign = -1111;

    void Update()
    {
        if (targetObject != null)
        {
            // Frame time is capped at 0.04 seconds. Example: speed 500 and acceleration 1000 give
            // curSpeed 540 after one 0.04 s frame, which is a 21.6-unit step.
            float deltaTime = 0.04f;

            if (Time.unscaledDeltaTime < 0.04f)
            {
                deltaTime = Time.unscaledDeltaTime;
            }

            timer       += deltaTime;
            curSpeed    += acceleration * deltaTime;

            Vector3 delta = targetObject.position - transform.position;
            Vector3 move = delta.normalized * deltaTime * curSpeed;

            // The target's live position is chased each frame; when this frame's step would reach
            // or pass it, the pointer snaps onto it instead.
            if (move.sqrMagnitude >= delta.sqrMagnitude)
            {
                transform.position = targetObject.position;
                prePos = transform.position;
                // Cleared before the callback, so a callback that calls Play again is not undone.
                targetObject = null;
                playEndCallback();
            }
            else
            {
                transform.position += move;
            }
        }
    }

    /// <summary>
    /// 播放动画
    /// </summary>
    /// <param name="target">飞行目标</param>
    /// <param name="flySign">飞行标记</param>
    public void Play(Transform target, int _flySign)
    {
        // Any TweenPosition on the pointer is disabled so it cannot move the pointer during the
        // flight.
        TweenPosition tween = transform.GetComponent<TweenPosition>();
        if (tween != null)
        {
            tween.enabled = false;
        }

        if (_flySign == flySign)
        {
            targetObject    = target;
            transform.position      = prePos;
            timer           = 0.0f;
            curSpeed        = speed;
            Debug.Log("[BeginnersGuide]fly--->" + flySign);
            gameObject.SetActive(true);
        }
        else
        {
            targetObject    = null;
            transform.position  = target.position;
            prePos          = transform.position;

            playEndCallback();
            flySign         = _flySign;
        }
    }

    /// <summary>
    /// 中断飞行(中间不需要经过的点)
    /// </summary>
    public void Interrupt()
    {
        if (targetObject != null)
        {
            // Saves the target's position as the start of the next matching flight.
            prePos              = targetObject.position;
        }
        targetObject            = null;
    }

    public void Stop()
    {
        targetObject = null;
        flySign = -1111111;
    }

    public void SpeedTest(Transform start, Transform end)
    {
        // Starts a flight from start to end without checking flySign, activating the object or
        // resetting prePos.
        transform.position  = start.position;
        targetObject        = end;
        timer               = 0.0f;
        curSpeed            = speed;
    }
}
