/*
 * Animates one pop-up notice line that rises to y = 0, holds there, then hides, in step with
 * UIPopTipsManager. Partway up it calls CheckNext once so the next notice can start, and after the
 * hold it calls OneEnd. Init resets the state and sets the text. Update uses unscaled time, so
 * notices still move when the time scale is 0.
 */
using UnityEngine;

/// <summary>
/// 获得物品飘窗单项
/// </summary>
public class FlyTipsCtrl : MonoBehaviour
{
    public const float FLOW_TEXT_H = 70f;   // 单行漂字高度
    public const float STAY_TIME = 0.8f;    // 漂字停留时间
    public const float ACC_SPEED = 50f;     // 加速度
    public const float FLOW_SPEED = 300f;   // 飘窗速度
    public const float FLOW_END_Y = 0f;     // 飘窗结束距离（开始位置是-80）

    // 漂字内容
    public UILabel noticeST;

    // 飘窗激活状态
    public bool isActived;

    // 动画轨迹
    Vector3 currentPos;

    // 每次只允许一条飘窗提示
    bool haveNotice;

    // 停留计时器
    float stayWaitingTimer;
    
    // 动态改变飘字速度
    float accspeed;

    public float GetCurrentPosY()
    {
        return currentPos.y;
    }

    /// <summary>
    /// 初始化猛将飘窗
    /// </summary>
    /// <param name="notice"></param>
    public void Init(string notice, string color, Vector3 startlocal)
    {
        accspeed = ACC_SPEED;

        gameObject.SetActive(true);

        isActived = true;
        haveNotice = false;

        gameObject.transform.localPosition = startlocal;
        gameObject.transform.localScale = new Vector3(1f, 1f, 1f);
        // A null color shows the text as-is, and an empty color adds no tag either. Otherwise the
        // text is wrapped in an NGUI color tag.
        if (null != noticeST)
        {
            if (null == color)
            {
                noticeST.text = notice;
            }
            else
            {
                string temp1 = string.Empty;
                string temp2 = string.Empty;
                if (!string.IsNullOrEmpty(color))
                {
                    temp1 = "[" + color + "]";
                    temp2 = "[-]";
                }
                noticeST.text = temp1 + notice + temp2;
            }
        }
        currentPos = startlocal;
    }

    void Update()
    {

        if (isActived)
        {
            float deltaTime = Time.unscaledDeltaTime;
            if (currentPos.y >= FLOW_END_Y)
            {
                stayWaitingTimer += deltaTime;
                if (stayWaitingTimer > STAY_TIME)
                {
                    isActived = false;
                    stayWaitingTimer = 0f;
                    gameObject.SetActive(false);
                    UIPopTipsManager.OneEnd();
                }

                return;
            }

            // Speed is FLOW_SPEED plus a small accspeed·dt term. For example, starting from y =
            // -200 at 300 units/s, the line passes -130 after about 0.23 s and reaches 0 after
            // about 0.67 s, then waits STAY_TIME.
            currentPos.y += (FLOW_SPEED + accspeed * deltaTime) * deltaTime;

            // haveNotice makes this fire only once per Init, and accspeed stays 0 from here on.
            if (currentPos.y > FLOW_END_Y - 130f && !haveNotice)
            {
                accspeed = 0;
                UIPopTipsManager.CheckNext();
                haveNotice = true;
            }

            // Clamped so the hold phase starts exactly at the end height.
            if (currentPos.y > FLOW_END_Y)
            {
                currentPos.y = FLOW_END_Y;
            }

            gameObject.transform.localPosition = currentPos;
        }
    }
}
