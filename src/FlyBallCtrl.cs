/*
 * Moves one pooled ball to a target in steps driven by a caller that invokes UpdateStep each
 * frame. It first waits BOUNCE_DURATION without moving, then accelerates toward posTo. On arrival
 * it hides itself, fires onHit with itself and returns true so the caller can show a hit effect.
 * Init resets the step, timer, speed and payload so the ball can be reused.
 */
using UnityEngine;

/// <summary>
///  飞一个球
/// </summary>
public class FlyBallCtrl : MonoBehaviour
{
    public delegate void FlyBallHit(object ctrl);

    public const int STEP_1_BOUNCE = 1; //回弹阶段
    public const int STEP_2_FLY = 2;    //飞行阶段
    public const int STEP_3_OVER = 3;   //飞行结束，准备回收      

    public Vector3 posFrom;
    public Vector3 posTo;

    // 飞行阶段计时
    int step;
    float stepTimer;      
    // 飞球特性
    const float BOUNCE_DURATION = 0.5f;    // 回弹时间
    public const float FLY_MAX_SPEED = 1000f; // 飞行最大速度
    float flySpeed;        // 飞行速度
    float flyAcc;          // 飞行加速度
    public int storeValue; // 飞行量，完成飞行时带回的值

    // 飞球击中事件
    public FlyBallHit onHit;

    public void Init(Vector3 from, Vector3 to, int value, FlyBallHit hit)
    {
        gameObject.SetActive(true);
        posFrom = from;
        posTo = to;
        step = STEP_1_BOUNCE;
        stepTimer = 0f;
        flySpeed = 0f;
        storeValue = value;
        onHit = hit;
    }

    // 返回true表示飞行结束，可回收
    public bool UpdateStep()
    {
        stepTimer += Time.deltaTime;

        if (step == STEP_1_BOUNCE)
        {
            if (UpdateBounce())
            {
                step = STEP_2_FLY;
            }
        }
        else if (step == STEP_2_FLY)
        {
            if (UpdateFly())
            {
                step = STEP_3_OVER;
                gameObject.SetActive(false);
                if (onHit != null)
                {
                    onHit(this);
                }
                return true;
            }
        }
        return false;
    }

    bool UpdateBounce()
    {
        if (stepTimer > BOUNCE_DURATION)
        {
            Vector3 flySpan = posTo - transform.position;
            // Acceleration scales with the remaining distance, so arrival time is about the same
            // for any distance below the speed cap. From d = ½·3d·t², t ≈ 0.82 s, at which point
            // speed is about 2.45·d. For distances above roughly 400, the 1000 cap lengthens the
            // flight.
            flyAcc = flySpan.magnitude * 3f;    // 决定了达到目的地的时间，设置为3的话，也就是3s不到就到达目的地
            return true;
        }
        return false;
    }

    bool UpdateFly()
    {
        Vector3 flySpan = posTo - transform.position;
        flySpeed += Time.deltaTime * flyAcc;
        if (flySpeed > FLY_MAX_SPEED)
        {
            flySpeed = FLY_MAX_SPEED;
        }

        Vector3 moveSpan = flySpan.normalized * flySpeed * Time.deltaTime;
        // Direction is recomputed each frame. If this frame's step would pass the target, the ball
        // snaps onto it and the flight ends.
        if (moveSpan.sqrMagnitude > flySpan.sqrMagnitude)
        {
            transform.position = posTo;
            return true;
        }
        transform.position += moveSpan;
        return false;
    }
}
