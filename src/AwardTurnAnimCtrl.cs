/*
 * Cycles a highlight through a row of sprites like a prize roulette and stops on a chosen one.
 * PlayAwardTurnAnim builds one AwardTurnData per sprite on first use, hides them all and starts
 * the TurnSlow phase. Each Update advances every item's fade. Whenever animTimer passes curSpeed,
 * the lit item fades out and the next one fades in, wrapping to index 0. The flip interval shrinks
 * during TurnSlow and stays fixed during TurnFast. In TurnOver, flipping goes on until the chosen
 * index is fully lit, then playback stops and the finish callback runs.
 */
using UnityEngine;
using System.Collections.Generic;

public class AwardTurnAnimCtrl : MonoBehaviour
{
    /// <summary>
    /// 慢速切换时间
    /// </summary>
    public float animSlowSpeed = 0.3f;
    /// <summary>
    /// 快速切换时间
    /// </summary>
    public float animFastSpeed = 0.1f;
    /// <summary>
    /// 降低速度时间
    /// </summary>
    public float animSlowTotalTime = 2;
    /// <summary>
    /// 加快速度时间
    /// </summary>
    public float animFastTotalTime = 1;

    /// <summary>
    /// 旋转所有的ICON对象
    /// </summary>
    public List<UISprite> awardAnimList;
    /// <summary>
    /// 当前打卡显示的Index
    /// </summary>
    private int curOpenIndex = 0;
    /// <summary>
    /// 当前播放的最终结果
    /// </summary>
    private int curShowIndex = 0;
    /// <summary>
    /// 当前的动画Timer
    /// </summary>
    private float animTimer = 0;
    /// <summary>
    /// 当前使用的速度
    /// </summary>
    private float curSpeed = 0;
    /// <summary>
    /// 当前状态Timer
    /// </summary>
    private float statusTimer = 0;

    /// <summary>
    /// 动画数据结构
    /// </summary>
    public class AwardTurnData
    {
        public UISprite awardSprite;
        public bool isOpen;
        public bool isClose;
        /// <summary>
        /// Set when an open fade completes, and cleared when a close fade completes or on Reset.
        /// Update's TurnOver branch reads it to know the chosen sprite is fully shown.
        /// </summary>
        public bool isSelect;
        public float animTurnTimer;
        /// <summary>
        /// Length of one fade. InitAnim sets it to animFastSpeed, so with the default 0.1 a sprite
        /// goes from alpha 0 to 1 once just over 0.1 has accumulated.
        /// </summary>
        public float animTurnTime;

        public AwardTurnData(UISprite sprite, bool open, bool close, float timer, float time)
        {
            awardSprite = sprite;
            isOpen = open;
            isClose = close;
            animTurnTimer = timer;
            animTurnTime = time;
            isSelect = false;
        }

        /// <summary>
        /// Advances only the fade in progress; an item that is neither opening nor closing is left
        /// untouched. The increment comes from the caller, which passes the controller's animTimer.
        /// </summary>
        public void UpdateTimer(float delta)
        {
            if (isOpen)
            {
                animTurnTimer += delta;
                // 避免溢出1，变成灰色
                awardSprite.alpha = (animTurnTimer / animTurnTime);
                // Past the end, the alpha is pinned to 1 and the open fade ends. The close branch
                // below does the same with alpha 0.
                if (animTurnTimer > animTurnTime)
                {
                    isSelect = true;
                    isOpen = false;
                    awardSprite.alpha = 1;
                }
            }
            else if (isClose)
            {
                animTurnTimer += delta;
                awardSprite.alpha = 1 - (animTurnTimer / animTurnTime);
                if (animTurnTimer > animTurnTime)
                {
                    isSelect = false;
                    isClose = false;
                    awardSprite.alpha = 0;
                }
            }
        }

        /// <summary>
        /// The timer restarts at 0, so an item reopened while it is still closing fades in from
        /// alpha 0 again.
        /// </summary>
        public void TurnOpen()
        {
            isOpen = true;
            isClose = false;
            animTurnTimer = 0;
        }

        public void TurnClose()
        {
            isClose = true;
            isOpen = false;
            animTurnTimer = 0;
        }

        public void Reset()
        {
            isOpen = false;
            isClose = false;
            isSelect = false;
            animTurnTimer = 0;
            awardSprite.alpha = 0;
        }
    }

    /// <summary>
    /// 动画数据
    /// </summary>
    List<AwardTurnData> awardTurnDataList = new List<AwardTurnData>();

    /// <summary>
    /// 播放状态
    /// </summary>
    private bool isPlayAnim = false;

    /// <summary>
    /// Guards InitAnim, so the AwardTurnData list is built from awardAnimList only once. Sprites
    /// added to that list later are not picked up.
    /// </summary>
    private bool isInit = false;
    /// <summary>
    /// 结束回调
    /// </summary>
    private VoidDelegate FinishCallBack = null;
    

    /// <summary>
    /// ChangeStatus is only ever given TurnSlow, TurnFast or TurnOver. Idle is just the value
    /// before the first play.
    /// </summary>
    enum EmTurnStatus
    {
        Idle,
        TurnSlow,
        TurnFast,
        TurnOver,
    }
    /// <summary>
    /// 当前状态
    /// </summary>
    EmTurnStatus curStatus = EmTurnStatus.Idle;
    /// <summary>
    /// 预览开关
    /// </summary>
    public bool testAnim = false;
    /// <summary>
    /// 预览结果
    /// </summary>
    public int testShowIndex;

    /// <summary>
    /// 初始化动画参数
    /// </summary>
    private void InitAnim()
    {
        if (isInit) return;

        curOpenIndex = 0;
        curStatus = EmTurnStatus.Idle;
        awardTurnDataList.Clear();

        for (int i = 0; i < awardAnimList.Count; i++)
        {
            // isSelect starts false in the constructor. The fade length is fixed at the
            // animFastSpeed value read at first play.
            AwardTurnData data = new AwardTurnData(awardAnimList[i], false, false, 0, animFastSpeed);
            awardTurnDataList.Add(data);
        }

        isInit = true;
    }

    /// <summary>
    /// 重置动画参数
    /// </summary>
    private void ResetAnim()
    {
        // Hides every sprite and clears its flags. curOpenIndex and animTimer are kept, so a new
        // run starts flipping from the sprite after the one lit last.
        for (int i = 0; i < awardTurnDataList.Count; i++)
        {
            awardTurnDataList[i].Reset();
        }
    }

    void Update()
    {
        // 预览
        if (testAnim)
        {
            // The inspector flag is cleared first, so one tick triggers one preview run.
            testAnim = false;
            PlayAwardTurnAnim(testShowIndex, null);
        }

        if (!isPlayAnim) return;

        // Fades and flips run before the phase logic, so the TurnOver check below sees this
        // frame's isSelect.
        UpdateAwardTrunAnim();

        statusTimer += Main.standardDeltaTime;

        switch (curStatus)
        {
            // The flip interval falls linearly from animSlowSpeed to animFastSpeed over
            // animSlowTotalTime. With the defaults 0.3, 0.1 and 2, at statusTimer 1 it is 0.3 -
            // 0.2 * 1 / 2 = 0.2.
            case EmTurnStatus.TurnSlow:
                if (statusTimer > animSlowTotalTime)
                {
                    ChangeStatus(EmTurnStatus.TurnFast);
                }
                // 速度计算
                curSpeed = animSlowSpeed - (animSlowSpeed - animFastSpeed) * statusTimer / animSlowTotalTime;
                break;
            case EmTurnStatus.TurnFast:
                if (statusTimer > animFastTotalTime)
                {
                    ChangeStatus(EmTurnStatus.TurnOver);
                }
                // 速度计算
                curSpeed = animFastSpeed;
                break;
            // curSpeed keeps its last TurnFast value here. Flipping goes on at that pace until the
            // highlight lands on curShowIndex and its open fade has finished. curShowIndex must be
            // a valid index into the list.
            case EmTurnStatus.TurnOver:
                // 关闭及回调
                if (awardTurnDataList[curShowIndex].isSelect && !awardTurnDataList[curShowIndex].isClose)
                {
                    // Stopping here freezes the chosen sprite at alpha 1, because
                    // UpdateAwardTrunAnim no longer runs.
                    isPlayAnim = false;

                    // 回调
                    if (FinishCallBack != null)
                    {
                        FinishCallBack();
                    }
                }
                break;
            case EmTurnStatus.Idle:
                break;
        }
    }

    /// <summary>
    /// Each phase's duration is measured from this reset of statusTimer.
    /// </summary>
    private void ChangeStatus(EmTurnStatus status)
    {
        curStatus = status;
        statusTimer = 0;
    }

    private void UpdateAwardTrunAnim()
    {
        // animTimer measures the time since the last flip and is zeroed after each one.
        animTimer += Main.standardDeltaTime;
        for (int i = 0; i < awardTurnDataList.Count; i++)
        {
            awardTurnDataList[i].UpdateTimer(animTimer);
        }

        // 翻牌时间
        if (animTimer > curSpeed)
        {
            // 上一个打开的关闭
            awardTurnDataList[curOpenIndex].TurnClose();
            // The index wraps around, so with 8 sprites the highlight returns to index 0 after
            // index 7 closes.
            curOpenIndex += 1;
            if (curOpenIndex >= awardTurnDataList.Count)
            {
                curOpenIndex = 0;
            }
            // 下一个打开
            awardTurnDataList[curOpenIndex].TurnOpen();

            animTimer = 0;
        }
    }

    /// <summary>
    /// Can be called again while a run is playing: it hides all sprites, replaces the callback and
    /// the target, and restarts TurnSlow. onFinish may be null.
    /// </summary>
    public void PlayAwardTurnAnim(int curSelectIndex, VoidDelegate onFinish)
    {
        if (!isInit) InitAnim();

        ResetAnim();
        isPlayAnim = true;
        FinishCallBack = onFinish;
        curShowIndex = curSelectIndex;
        ChangeStatus(EmTurnStatus.TurnSlow);
    }
}
