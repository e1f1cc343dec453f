/*
 * Counts down on its UILabel from a given number of seconds, showing the seconds left rounded up,
 * then hides the object and calls the optional callback.
 */
using UnityEngine;

//倒计时播放(上一个play的完全播完后再运行)
[RequireComponent(typeof(UILabel))]
public class ShowCountDownCtrl : MonoBehaviour
{
    private VoidDelegate endCallBack;
    private float plusTimer;
    private bool isStartPlay = false;//标明是否开启计时器（只有在点击开关时就开启）
    private UILabel lblCountDown;

    public void StartCountDown(int tempNum, VoidDelegate callBack = null)
    {
        this.endCallBack = callBack;
        this.plusTimer = tempNum;
        this.isStartPlay = true;
        this.lblCountDown = this.GetComponent<UILabel>();
        this.gameObject.SetActive(true);
    }

    void Update()
    {
        //没有开启就不运行
        if (!this.isStartPlay)
        {
            return;
        }

        // The timer is reduced by Main.standardDeltaTime each frame, not by Unity's frame time.
        this.plusTimer -= Main.standardDeltaTime;
        // Rounding up shows 3 when 2.4 seconds are left, so the label changes as each whole second
        // passes.
        this.lblCountDown.text = Mathf.CeilToInt(this.plusTimer).ToString();
        if (this.plusTimer <= 0)
        {
            this.gameObject.SetActive(false);
            this.isStartPlay = false;
            if (endCallBack != null)
            {
                this.endCallBack();
            }
        }
    }
}
