/*
 * Plays a cloud curtain over level changes. PlayCloseAnimation widens two cloud widgets from 2048
 * to 4700. Once canOpen is set and 0.4 s have passed, it calls the level panel's
 * SetBattleFieldInfo and narrows the clouds back to 2048. Update dispatches by state, and the
 * width steps follow frame time with a per-frame cap.
 */
using UnityEngine;

public class FbLevelChangeAnimation : MonoBehaviour
{
    private const int STATE_NONE = 0;
    private const int STATE_CLOSE = 1;
    private const int STATE_OPEN = 2;
    private const int STATE_CLOSE_WAIT = 3;

    private int state = 0;			//当前状态
    public UIWidget objYunLeft;			//左边云
    public UIWidget objYunRight;		//右边云
    private float timer = 0;        //计时
    private const int ANIM_WIDTH_MAX = 4700;
    private const int ANIM_WIDTH_MIN = 2048;
    private const float TIME_CLOSE_WAIT = 0.4f;
    private const float ANIM_SPEED = 6000f;
    private const int SPEED_WIDTH_MAX_PER_FRAME = 150;

    public bool canOpen = false;
    private void Awake()
    {
        // Without both clouds the component disables itself, so Update never runs.
        if (objYunLeft == null || objYunRight == null)
            enabled = false;
    }

    private void Update()
    {
        if (state != STATE_NONE)
        {
            timer += Time.deltaTime;
            if (state == STATE_OPEN)
                UpdateOpen();
            else if (state == STATE_CLOSE)
                UpdateClose();
            else if (state == STATE_CLOSE_WAIT)
            {
                // canOpen is set from outside. The 0.4 s counts from the end of closing, so a
                // canOpen that arrives later opens on that frame.
                if (canOpen)
                {
                    if (timer > TIME_CLOSE_WAIT)
                    {
                        UIFbLevelPanel.instance.SetBattleFieldInfo();
                        SetState(STATE_OPEN);
                    }
                }
            }
        }
    }

    //设置状态
    private void SetState(int st)
    {
        state = st;
        timer = 0;
        if (state == STATE_OPEN)
        {
        }
        else if (state == STATE_CLOSE)
        {
        }
    }

    //执行动画打开
    private void UpdateOpen()
    {
        // Step = deltaTime × 6000 px, capped at 150 and truncated. At 60 fps that is about 100 px,
        // so the 2652 px span takes about 27 frames; at 20 fps the cap gives 150 px.
        float add = Time.deltaTime * ANIM_SPEED;
        if (add > SPEED_WIDTH_MAX_PER_FRAME)
            add = SPEED_WIDTH_MAX_PER_FRAME;
        objYunLeft.width -= (int)add;
        objYunRight.width -= (int)add;
        // Either cloud reaching the limit snaps both to it, so they end equal even if they started
        // apart.
        if (objYunLeft.width <= ANIM_WIDTH_MIN || objYunRight.width <= ANIM_WIDTH_MIN)
        {
            objYunLeft.width = ANIM_WIDTH_MIN;
            objYunRight.width = ANIM_WIDTH_MIN;
            AnimOpenOver();
        }
    }

    //执行动画关闭
    private void UpdateClose()
    {
        float add = Time.deltaTime * ANIM_SPEED;
        if (add > SPEED_WIDTH_MAX_PER_FRAME)
            add = SPEED_WIDTH_MAX_PER_FRAME;
        objYunLeft.width += (int)add;
        objYunRight.width += (int)add;
        if (objYunLeft.width >= ANIM_WIDTH_MAX || objYunRight.width >= ANIM_WIDTH_MAX)
        {
            objYunLeft.width = ANIM_WIDTH_MAX;
            objYunRight.width = ANIM_WIDTH_MAX;
            SetState(STATE_CLOSE_WAIT);
        }
    }

    //动画打开完成
    private void AnimOpenOver()
    {
        SetState(STATE_NONE);
    }

    //////////////////////// public function /////////////
    //播放打开动画
    public void PlayOpenAnimation()
    {
    }

    //播放关闭动画
    public void PlayCloseAnimation()
    {
        objYunLeft.width = ANIM_WIDTH_MIN;
        objYunRight.width = ANIM_WIDTH_MIN;
        // Cleared so the curtain cannot reopen on a canOpen left from a previous run.
        canOpen = false;
        SetState(STATE_CLOSE);
    }
}
