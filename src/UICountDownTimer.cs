/*
 * Counts down a duration in milliseconds on the UILabel of the same object. StartCountDown stores
 * the settings and records a start stamp from either the UTC clock or Time.time. Each frame,
 * Update subtracts the elapsed time from the duration and shows what remains, through a custom
 * ShowTimeFunc if one is set, otherwise as hh:mm:ss. It sends the warning message once when the
 * remainder drops to warningTime. When the remainder reaches zero, it sends the end message to the
 * handler object and stops.
 */
using UnityEngine;

public class UICountDownTimer : MonoBehaviour {
    public enum TimerType
    {
        SystemTime,
        UnityTime,
    }
    //倒计时时间(时间戳)
    private long time;                 
    //超时回调对象
    private GameObject handler;        
    //超时回调方法
    private string endfunc;

    //显示时间的label
    private UILabel timeLabel;    

    //预警时间(剩余时间)
    private long warningTime;
    //预警回调方法
    private string warningFunc;

    private TimerType timerType;

    private ShowTimeFunc showTimeFunc;

    private const long DayTime = 86400000;

    public delegate void ShowTimeFunc(long time, UILabel label);

    private bool isTime = false;

    private long beginTime;

    private bool isWarning = false;                    

    // Update is called once per frame
    void Update()
    {
        // Remaining time comes from the start stamp, not from summed frames, so time keeps running
        // while this check skips updates.
        if (false == MUtils.IsActive(this.transform))
        {
            return;
        }

        if (isTime)
        {
            long restTime = 0;
            if (timerType == TimerType.SystemTime)
            {
                // With a duration of 90000 ms begun 30000 ms ago, the remainder is 60000 ms and
                // the label shows 00:01:00.
                restTime = time - ((MUtils.GetUtcDateTimeJAVALong()) - beginTime);
            }
            else if (timerType == TimerType.UnityTime)
            {
                // Time.time is scaled game time in seconds, so this mode slows or pauses with the
                // time scale.
                restTime = time - ((long)(Time.time * 1000) - beginTime);
            }
            else   //(一个不认识的TimerType类型)
            {
                restTime = time - ((MUtils.GetUtcDateTimeJAVALong()) - beginTime);
            }

            if (restTime > 0)
            {
                ShowTime(restTime);

                // The isWarning flag makes the warning fire only once, and with the default
                // warningTime of 0 it never fires, because a zero remainder takes the else branch.
                if (!isWarning && restTime <= warningTime)
                {
                    warning();
                }
            }
            else
            {
                ShowTime(0);
                // TimeOver clears isTime, so the zero display and the end message happen once.
                TimeOver();
            }
        }
    }

    /// <summary>
    /// The time is a duration in milliseconds, not a clock time, and without a UILabel the
    /// countdown never starts.
    /// </summary>
    public void StartCountDown(long time, GameObject handler = null, string endfunc = null, TimerType type = TimerType.SystemTime, long warningTime = 0, string warningFunc = null)
    {
        this.time = time;
        this.handler = handler;
        this.endfunc = endfunc;
        this.timerType = type;

        this.warningTime = warningTime;
        this.warningFunc = warningFunc;

        timeLabel = gameObject.GetComponent<UILabel>();

        if (null == timeLabel)
        {
            return;
        }

        BeginCountDown();
    }

    private void BeginCountDown()
    {
        isTime = true;
        isWarning = false;
        if (timerType == TimerType.SystemTime)
        {
            beginTime = MUtils.GetUtcDateTimeJAVALong();
        }
        else if (timerType == TimerType.UnityTime)
        {
            beginTime = (long)(Time.time * 1000);
        }
        else
        {
            beginTime = MUtils.GetUtcDateTimeJAVALong();
        }
    }

    public void SetShowTimeFunc(ShowTimeFunc func)
    {
        this.showTimeFunc = func;
    }

    private void ShowTime(long time)
    {
        if (showTimeFunc != null)
        {
            showTimeFunc(time, timeLabel);
            return;
        }

        // For 3723000 ms this gives 1, 2 and 3, shown as 01:02:03; hours are not wrapped at 24.
        long h = time / 3600000;
        long m = (time % 3600000) / 60000;
        long s = (time % 60000) / 1000;

        timeLabel.text = FormatTimeLabel(h, m, s);
    }

    protected virtual string FormatTimeLabel(long h, long m, long s)
    {
        return string.Format("{0:00}:{1:00}:{2:00}", h, m, s);
    }

    private void TimeOver()
    {
        isTime = false;
        if (handler != null && !string.IsNullOrEmpty(endfunc))
        {
            // SendMessage calls the named method on the handler's components.
            handler.SendMessage(endfunc);
        }
    }

    private void warning()
    {
        isWarning = true;
        if (warningFunc != null)
        {
            handler.SendMessage(warningFunc);
        }
    }
}
