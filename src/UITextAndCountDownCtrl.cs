using UnityEngine;

/// <summary>
/// A caption with a countdown beside it: the countdown runs on timer's label and, at zero, sends
/// endFunc to handler (UICountDownTimer).
/// </summary>
public class UITextAndCountDownCtrl : MonoBehaviour
{
    public UILabel textLabel;
    public UICountDownTimer timer;

    /// <summary>time: milliseconds left.</summary>
    public void StartCountDown(long time, GameObject handler, string endFunc)
    {
        timer.StartCountDown(time, handler, endFunc, UICountDownTimer.TimerType.SystemTime);
    }
}
