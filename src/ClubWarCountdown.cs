/*
 * Shows the club war's remaining time as hours, minutes and seconds. The label updates once per
 * second while the object is active and war data exists. The time left is clubWarData.time minus
 * the milliseconds passed since cdReceivedTime, and Refresh forces an update on the next frame.
 */
using UnityEngine;
using System;

/// <summary>
/// 道會戰倒計時
/// </summary>
public class ClubWarCountdown : MonoBehaviour
{
    /// <summary>
    /// 標籤
    /// </summary>
    public UILabel timeLabel;

    /// <summary>
    /// 倒计时计时器
    /// </summary>
    private float cdTimer;
    
	void Update()
    {
        if (!MUtils.IsActive(transform))
        {
            return;
        }

        if (ClubWarDataCenter.clubWarData == null)
        {
            return;
        }
        
        this.cdTimer += Time.deltaTime;
        if (this.cdTimer >= 1)
        {
            SetCD();
            // Subtracting 1 rather than zeroing keeps the leftover fraction, so the ticks do not
            // drift behind real time.
            this.cdTimer -= 1;
        }
    }

    /// <summary>
    /// 設置倒計時
    /// </summary>
    public void SetCD()
    {
        // ToFileTime counts 100 ns ticks, so dividing by 10000 gives milliseconds; 2.5 s after
        // receipt gives 25,000,000 ticks, which becomes 2500. cdReceivedTime must be a ToFileTime
        // value and clubWarData.time a millisecond count for the subtraction to match.
        long passedTime = (System.DateTime.Now.ToFileTime() - ClubWarDataCenter.cdReceivedTime) / 10000;
        long leftTime = ClubWarDataCenter.clubWarData.time - passedTime;

        if (leftTime < 0)
        {
            leftTime = 0;
        }

        timeLabel.text = MUtils.GetHourMinuteSecondString(leftTime);
    }

    /// <summary>
    /// 刷新, 外部調用
    /// </summary>
    public void Refresh()
    {
        // A timer of 1 makes the next active Update call SetCD at once instead of waiting up to a
        // second.
        this.cdTimer = 1;
    }
}
