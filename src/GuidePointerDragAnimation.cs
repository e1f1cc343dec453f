/*
 * Loops a finger sprite between a drag origin and a drag target to show a drag gesture, with an
 * arrow sprite laid along the path. Play stores both ends, sizes and rotates the arrow, and arms a
 * six-state loop that Update steps through: reset to the origin, wait, tween to the target, wait,
 * tween back, then repeat. Position and alpha are animated with NGUI TweenPosition and TweenAlpha.
 * Move starts each tween once and reports completion when the finger reaches the recorded end.
 * Pause and Resume only gate Update; Stop also disables the tweens, restores full alpha and hides
 * the arrow.
 */
using UnityEngine;

public class GuidePointerDragAnimation : MonoBehaviour
{
    /// <summary>
    /// 手指Sprite
    /// </summary>
    public UISprite normalFinger;

    /// <summary>
    /// 箭头Sprite
    /// </summary>
    public UISprite arrowSprite;

    /// <summary>
    /// 距离提示
    /// </summary>
    public UISprite tipSprite;

    /// <summary>
    /// 箭头增长速度
    /// </summary>
    public float arrowGrowSpeed;

    /// <summary>
    /// 箭头初始高度
    /// </summary>
    public float arrowBeginPosOffset;

    /// <summary>
    /// 箭头结束高度
    /// </summary>
    public float arrowEndPosOffest;

    /// <summary>
    /// 向拖拽目的地移动速度
    /// </summary>
    public float moveToSpeed;

    /// <summary>
    /// 返回起点移动速度
    /// </summary>
    public float moveBackSpeed;

    /// <summary>
    /// 向拖拽目的地移动时的等待时长
    /// </summary>
    public float moveToDelayTime;

    /// <summary>
    /// 返回起点移动时的等待时长
    /// </summary>
    public float moveBackDelayTime;

    /// <summary>
    /// These are fixed end points from Play. When the origin and target transforms are set, they
    /// override them, so each end follows a moving object.
    /// </summary>
    private Vector3 targetPos;
    private Vector3 originPos;
    private Transform originObject;
    private Transform targetObject;

    /// <summary>
    /// Gates Update; Play and Resume set it, while Pause and Stop clear it.
    /// </summary>
    private bool isPlaying;

    //记录帧时间
    private float frameTime;

    //记录当前状态
    private EmMyStatus myStatus = EmMyStatus.StartMoveTo;

    //每个箭头的基础长度
    private float[] arrowInitLengthArray;

    //当前箭头基础长度
    private float curArrowInitLength;

    //当前箭头长度
    private float curArrowLength;

    //当前箭头
    private UISprite curArrow;

    //计时器
    private float timer;

    /// <summary>
    /// Looked up by Stop on first use and reused after that to disable the position tween.
    /// </summary>
    private TweenPosition tweenPos;
    private TweenAlpha tweenAlpha;
    /// <summary>
    /// True while a position tween started by Move is running; it keeps Move from restarting the
    /// tween every frame.
    /// </summary>
    private bool isTween = false;

    //当前补间的终点
    private Vector3 tweenEndPos;

    private float deltaTime
    {
        get
        {
            // This is unscaled frame time capped at 0.04 seconds, so a 0.2 s frame advances timers
            // by only 0.04 s. Unscaled time keeps the loop running when the time scale is zero.
            return (Time.unscaledDeltaTime > 0.04f ? 0.04f : Time.unscaledDeltaTime);
        }
    }

    void Update()
    {
        #region MyLoop
        if (!isPlaying)
        {
            return;
        }

        // Every state change resets timer through ChangeStatus, so the delay states measure only
        // their own time. Example: with moveToDelayTime 0.5 and capped 0.04 s frames, MoveTo
        // begins after 13 frames.
        switch (myStatus)
        {
            case EmMyStatus.StartMoveTo:
                // Runs at the start of every loop, so each pass begins from the origin object's
                // current position.
                ResetPos();
                ChangeStatus(EmMyStatus.MoveToDelay);
                break;
            case EmMyStatus.MoveToDelay:
                timer += deltaTime;
                if (timer >= moveToDelayTime)
                {
                    ChangeStatus(EmMyStatus.MoveTo);
                }
                break;
            case EmMyStatus.MoveTo:
                timer += deltaTime;

                // Move returns true only once the finger has reached the end position of its
                // tween.
                if (Move(true))
                {
                    ChangeStatus(EmMyStatus.StartMoveBack);
                }

                break;
            case EmMyStatus.StartMoveBack:
                timer += deltaTime;
                ChangeStatus(EmMyStatus.MoveBackDelay);
                break;
            case EmMyStatus.MoveBackDelay:
                timer += deltaTime;
                if (timer >= moveBackDelayTime)
                {
                    ChangeStatus(EmMyStatus.MoveBack);
                }
                break;
            case EmMyStatus.MoveBack:
                timer += deltaTime;

                if (Move(false))
                {
                    ChangeStatus(EmMyStatus.StartMoveTo);
                }
                break;
        }
        #endregion
    }

    void ResetPos()
    {
        if (originObject != null)
        {
            // The refreshed originPos is also the start point Move uses to measure the outgoing
            // leg.
            originPos = originObject.transform.position;
        }
        transform.position = originPos;
    }

    void ChangeStatus(EmMyStatus newStatus)
    {
        myStatus = newStatus;
        timer = 0.0f;
    }

    bool Move(bool isMoveTo)
    {
        // The outgoing leg lasts the screen-space distance divided by moveToSpeed, with a
        // 0.5-second floor. Example: 300 pixels at speed 400 gives 0.75 s, and 100 pixels gives
        // 0.25 s, raised to 0.5 s. The return leg has no floor; the finger fades out over half of
        // its duration after a delay of one tenth.
        Vector3 endPos, startPos;
        float tweenTime;

        if (isMoveTo)
        {
            // Reads the live target transform at the start of each pass so the finger follows a moved object.
            endPos = (targetObject == null ? targetPos : targetObject.position);
            startPos = originPos;
            var d = Vector3.Distance(UICamera.mainCamera.WorldToScreenPoint(endPos), UICamera.mainCamera.WorldToScreenPoint(startPos));
            tweenTime = d / moveToSpeed;
            if (tweenTime < 0.5f)
            {
                tweenTime = 0.5f;
            }
            if (!isTween)
            {
                // A zero-duration alpha tween to 1 makes the finger fully visible at the start of
                // each outgoing leg.
                TweenAlpha.Begin(normalFinger.gameObject, 0.0f, 1.0f, 0.0f);
            }
        }
        else
        {
            endPos = (originObject == null ? originPos : originObject.position);
            startPos = targetPos;
            var d = Vector3.Distance(UICamera.mainCamera.WorldToScreenPoint(endPos), UICamera.mainCamera.WorldToScreenPoint(startPos));
            tweenTime = d / moveBackSpeed;
            if (!isTween)
            {
                TweenAlpha.Begin(normalFinger.gameObject, tweenTime * 0.5f, 0.0f, tweenTime * 0.1f);
            }
        }

        if (!isTween)
        {
            tweenEndPos = endPos;
            // Started once per leg; the final true argument makes NGUI treat endPos as a world
            // position.
            TweenPosition.Begin(transform.gameObject, tweenTime, endPos, true);
            isTween = true;
        }

        // Exact equality relies on the tween landing exactly on the end position captured when it
        // started; until then the phase keeps waiting.
        if (transform.position == tweenEndPos)
        {
            isTween = false;
            return true;
        }
        else
        {
            return false;
        }
    }

    void SetAlpah(float a)
    {
        normalFinger.alpha = a;
    }

    /// <summary>
    /// 播放动画
    /// </summary>
    /// <param name="_originPos"></param>
    /// <param name="_targetPos"></param>
    public void Play(Vector3 _originPos, Vector3 _targetPos, Transform _originObject, Transform _targetObject, int mountPointID)
    {
        // Restarts the loop from StartMoveTo and clears any in-flight tween flag, so the first
        // Move call starts fresh tweens.
        isTween         = false;
        originPos       = _originPos;
        targetPos       = _targetPos;
        originObject    = _originObject;
        targetObject    = _targetObject;
        isPlaying       = true;
        myStatus        = EmMyStatus.StartMoveTo;

        #region 箭头本地化
        // The arrow is laid out in local space. Its height is the local distance plus the end
        // offset minus the begin offset, and it sits arrowBeginPosOffset along the direction. It
        // is rotated by the direction angle minus 90 degrees, so its height runs along the drag;
        // for a drag straight to the right that is -90, while the tip sprite gets the opposite
        // +90.
        var deltaDir = targetPos - originPos;
        deltaDir = transform.worldToLocalMatrix.MultiplyVector(deltaDir);   //将位置转到本地位移后，重新获取位移

        var angle = Mathf.Atan2(deltaDir.y, deltaDir.x) * Mathf.Rad2Deg;
        arrowSprite.height = (int)(deltaDir.magnitude + (arrowEndPosOffest - arrowBeginPosOffset));
        arrowSprite.transform.localPosition = deltaDir.normalized * arrowBeginPosOffset;
        arrowSprite.transform.localRotation = Quaternion.Euler(0f, 0f, -90 + angle);
        arrowSprite.gameObject.SetActive(true);

        tipSprite.transform.localRotation = Quaternion.Euler(0f, 0f, 90 - angle);

        // The finger is placed at the origin right away, so it never shows at an old spot before
        // Update's first ResetPos.
        transform.position = originPos;
        #endregion
    }

    void AnimateArrow()
    {
        // Grows curArrowLength by timer times arrowGrowSpeed, clamped at curArrowInitLength. Below
        // the sprite's minimum height it scales the arrow evenly instead; for example, length 10
        // with minHeight 20 gives a scale of 0.5.
        if (curArrowLength >= curArrowInitLength)
        {
            return;
        }

        curArrowLength += timer * arrowGrowSpeed;
        if (curArrowLength >= curArrowInitLength)
        {
            curArrowLength = curArrowInitLength;
        }

        var minLength = curArrow.minHeight;
        if (curArrowLength < minLength)
        {
            var scale = curArrowLength / minLength;
            curArrow.transform.localScale = new Vector3(scale, scale, 1f);
        }
        else
        {
            curArrow.transform.localScale = new Vector3(1f, 1f, 1f);
            curArrow.height = (int)curArrowLength;
        }
    }

    void ResetArrow()
    {
        // Collapses the arrow to scale zero at minimum height, which is the starting point
        // AnimateArrow grows from.
        curArrowLength = 0f;
        curArrow.height = curArrow.minHeight;
        curArrow.transform.localScale = new Vector3(0f, 0f, 1f);
    }

    /// <summary>
    /// 恢复播放
    /// </summary>
    public void Resume()
    {
        isPlaying = true;
    }

    /// <summary>
    /// 暂停播放
    /// </summary>
    public void Pause()
    {
        isPlaying = false;
    }

    /// <summary>
    /// 结束播放
    /// </summary>
    public void Stop()
    {
        // Unlike Pause, this also disables any tweens found on this object and returns the finger
        // to full alpha before the arrow is hidden.
        isPlaying = false;

        if (tweenPos == null)
        {
            tweenPos = transform.gameObject.GetComponent<TweenPosition>();
        }

        if (tweenPos != null)
        {
            tweenPos.enabled = false;
        }

        if (tweenAlpha == null)
        {
            tweenAlpha = transform.gameObject.GetComponent<TweenAlpha>();
        }

        if (tweenAlpha != null)
        {
            tweenAlpha.enabled = false;
        }

        SetAlpah(1f);
        arrowSprite.gameObject.SetActive(false);
    }

    /// <summary>
    /// The loop runs from StartMoveTo through MoveBack and back again; each of the two Start states
    /// lasts a single frame.
    /// </summary>
    enum EmMyStatus
    {
        StartMoveTo     = 0,    //开始向目的地移动
        MoveToDelay     = 1,    //向目的地移动时的延时状态
        MoveTo          = 2,    //向目的地移动阶段
        StartMoveBack   = 3,    //开始返回起点
        MoveBackDelay   = 4,    //返回起点时的延时状态
        MoveBack        = 5,    //返回起点阶段
    }
}
