/*
 * Animates a ring of lamp sprites by fading their alpha. It can run a single light point chasing
 * around the ring, with timed ramps between a slow and a fast step interval, or a whole-ring flash
 * that ends by calling a callback. Each frame, Update runs the routine for the current state.
 * Every lamp keeps its own fade state in a LampData; the routines only start fades with TurnOn and
 * TurnOff, while UpdateLamps or TwinkleTail advance them. The public Play and Reset methods build
 * the lamp data on first use, so any state other than Idle means it exists.
 */
using UnityEngine;

public class NeonLampAnimation : MonoBehaviour
{
    /// <summary>
    /// Fade state for one lamp. At most one of isLightening and isDarkening is set, and myTimer
    /// counts seconds into the current fade.
    /// </summary>
    private class LampData
    {
        public UISprite lampSprite;
        public bool isLightening;
        public bool isDarkening;
        public float myTimer;

        public void Update(float deltaTime)
        {
            if (isDarkening)
            {
                myTimer += deltaTime;
                if (myTimer < DARKEN_TIME)
                {
                    // Alpha falls linearly from 1 to 0 over DARKEN_TIME; with 0.1 s and myTimer at
                    // 0.025 it is 0.75.
                    lampSprite.alpha = 1 - myTimer/DARKEN_TIME;
                }
                else
                {
                    lampSprite.alpha = 0;
                    isDarkening = false;
                }
            }
            else if (isLightening)
            {
                myTimer += deltaTime;
                if (myTimer < LIGHTEN_TIME)
                {
                    lampSprite.alpha = myTimer/LIGHTEN_TIME;
                }
                else
                {
                    lampSprite.alpha = 1;
                    isLightening = false;
                }
            }
        }

        public void TurnOn()
        {
            isDarkening = false;
            isLightening = true;
            myTimer = 0;
        }

        public void TurnOff()
        {
            isDarkening = true;
            isLightening = false;
            myTimer = 0;
        }

        public void Reset(bool isOn)
        {
            isDarkening = false;
            isLightening = false;
            myTimer = 0;
            lampSprite.alpha = isOn ? 1 : 0;
        }
    }

    private enum EmMyStatus
    {
        Idle,
        MoveLigntPoint,
        Twinkle,
        TwinkleTail
    }

    public UISprite[] lightLampArray;

    private EmMyStatus myStatus;
    private float timer;

    /// <summary>
    /// Completed light-dark cycles in Twinkle.
    /// </summary>
    private float twinkleCounter;
    /// <summary>
    /// Step intervals in seconds. curSpeed is compared with the time since the last step, so a
    /// larger value moves the light more slowly.
    /// </summary>
    public float lightPointMoveSlowSpeed = 1.0f;
    public float lightPointMoveFastSpeed = 1.0f;
    public float speedUpTime = 2.0f;
    public float slowDownTime = 5.0f;
    public float twinkleLightTime = 1.5f;
    public float twinkleDarkTime = 0.5f;
    public float lightenTime = 0.1f;
    public float darkenTime = 0.1f;

    /// <summary>
    /// Index of the lamp that holds the chasing light point.
    /// </summary>
    private int curLightedLamp;

    private LampData[] lampDataArray;
    private bool isInited;

    /// <summary>
    /// Current number of seconds between steps of the light point.
    /// </summary>
    private float curSpeed;
    private bool isSpeedUp;
    private bool isSlowDown;
    /// <summary>
    /// Seconds since the last speed-up or slow-down began.
    /// </summary>
    private float speedTimer;

    private VoidDelegate onTwinkleFinished;

    public bool testLightPointMove;
    public bool testTwinkle;
    public bool testSpeedUp;
    public bool testSlowDown;

    /// <summary>
    /// Static fade lengths shared by all instances and read by LampData. OnStart copies this
    /// instance's inspector values into them every frame, so with several lamp rings the last one
    /// updated sets them.
    /// </summary>
    public static float LIGHTEN_TIME = 0.1f;
    public static float DARKEN_TIME = 0.1f;

    float _deltaTime
    {
        get
        {
            // Caps each frame's step at 0.04 s, so a long frame slows the animation instead of
            // skipping lamps or fades.
            return (Time.deltaTime > 0.04f ? 0.04f : Time.deltaTime);
        }
    }

    private void OnStart()
    {
        LIGHTEN_TIME = lightenTime;
        DARKEN_TIME = darkenTime;
    }

    private void Init()
    {
        if (isInited)
        {
            return;
        }

        // One LampData per sprite, in the same order as lightLampArray, which sets the chase
        // order.
        lampDataArray = new LampData[lightLampArray.Length];
        for (int i = 0; i < lampDataArray.Length; i++)
        {
            lampDataArray[i] = new LampData();
            lampDataArray[i].lampSprite = lightLampArray[i];
            lampDataArray[i].isDarkening = false;
            lampDataArray[i].isLightening = false;
        }

        isInited = true;
    }

    void Update()
    {
        OnStart();

        switch (myStatus)
        {
            case EmMyStatus.Idle:
                break;
            case EmMyStatus.MoveLigntPoint:
                MoveLightPoint();
                break;
            case EmMyStatus.Twinkle:
                Twinkle();
                break;
            case EmMyStatus.TwinkleTail:
                TwinkleTail();
                break;
        }

        if (testLightPointMove)
        {
            PlayLightPointMove(true);
            testLightPointMove = false;
        }

        if (testTwinkle)
        {
            PlayTwinkle(null);
            testTwinkle = false;
        }

        if (testSpeedUp)
        {
            LightPointMoveSpeedUp();
            testSpeedUp = false;
        }

        if (testSlowDown)
        {
            LightPointMoveSlowDown();
            testSlowDown = false;
        }
    }

    private void MoveLightPoint()
    {
        timer += _deltaTime;
        speedTimer += _deltaTime;

        if (isSpeedUp)
        {
            // Linear ramp over speedUpTime. With slow 1.0, fast 0.2 and speedUpTime 2, the
            // interval is 0.6 s after 1 s.
            if (speedTimer < speedUpTime)
            {
                // lightPointMoveSlowSpeed 要大于 lightPointMoveFastSpeed
                curSpeed = lightPointMoveSlowSpeed +
                           (lightPointMoveFastSpeed - lightPointMoveSlowSpeed)*speedTimer/speedUpTime;
            }
            else
            {
                curSpeed = lightPointMoveFastSpeed;
            }
        }

        if (isSlowDown)
        {
            // Ramps back to the slow interval, also over speedUpTime seconds, mirroring the
            // speed-up.
            if (speedTimer < speedUpTime)
            {
                curSpeed = lightPointMoveFastSpeed +
                           (lightPointMoveSlowSpeed - lightPointMoveFastSpeed)*speedTimer/speedUpTime;
            }
            else
            {
                curSpeed = lightPointMoveSlowSpeed;
            }
        }

        // Fades advance every frame, so the previous lamp dims while the next one brightens.
        UpdateLamps();

        if (timer > curSpeed)
        {
            lampDataArray[curLightedLamp].TurnOff();

            // Wraps to lamp 0 after the last one, so the point circles the ring.
            curLightedLamp++;
            if (curLightedLamp >= lightLampArray.Length)
            {
                curLightedLamp = 0;
            }

            lampDataArray[curLightedLamp].TurnOn();

            timer = 0;
        }
    }

    private void Twinkle()
    {
        UpdateLamps();

        // The ring stays lit for twinkleLightTime, fades out, stays dark for twinkleDarkTime, then
        // fades back in.
        if (timer < twinkleLightTime)
        {
            timer += _deltaTime;
            if (timer >= twinkleLightTime)
            {
                SetLightLamps(false);
            }
        }
        else if (timer < twinkleLightTime + twinkleDarkTime)
        {
            timer += _deltaTime;
            if (timer >= twinkleLightTime + twinkleDarkTime)
            {
                SetLightLamps(true);
                timer = 0;
                // The count reaches 1 after the first cycle, so a single flash runs before the
                // tail.
                twinkleCounter += 1;
                if (twinkleCounter > 0)
                {
                    myStatus = EmMyStatus.TwinkleTail;
                }
            }
        }
    }

    public void TwinkleTail()
    {
        // Waits for the final fade-in to finish on every lamp before going Idle and calling the
        // callback, so the callback sees a fully lit ring.
        bool allComplete = true;
        foreach (LampData lampData in lampDataArray)
        {
            lampData.Update(_deltaTime);

            if (lampData.isDarkening || lampData.isLightening)
            {
                allComplete = false;
            }
        }
        if (allComplete)
        {
            myStatus = EmMyStatus.Idle;
            if (onTwinkleFinished != null)
            {
                onTwinkleFinished();
            }
        }
    }

    public void UpdateLamps()
    {
        for (int i = 0; i < lampDataArray.Length; i++)
        {
            lampDataArray[i].Update(_deltaTime);
        }
    }

    private void ResetLightLamps(bool bShow)
    {
        foreach (LampData lampData in lampDataArray)
        {
            lampData.Reset(bShow);
        }
    }

    private void SetLightLamps(bool bShow)
    {
        foreach (LampData lampData in lampDataArray)
        {
            if (bShow)
            {
                lampData.TurnOn();
            }
            else
            {
                lampData.TurnOff();
            }
        }
    }

    public void PlayLightPointMove(bool isSlow)
    {
        if (!isInited)
        {
            Init();
        }

        curLightedLamp = 0;
        // All lamps snap dark without fading, then lamp 0 fades in as the light point.
        ResetLightLamps(false);
        lampDataArray[curLightedLamp].TurnOn();

        myStatus = EmMyStatus.MoveLigntPoint;
        timer = 0;
        if (isSlow)
        {
            curSpeed = lightPointMoveSlowSpeed;
        }
        else
        {
            curSpeed = lightPointMoveFastSpeed;
        }
    }

    /// <summary>
    /// Both ramps restart their own timer and the chase timer for the current lamp, so the light
    /// point waits a full interval.
    /// </summary>
    public void LightPointMoveSpeedUp()
    {
        isSpeedUp = true;
        isSlowDown = false;
        timer = 0;
        speedTimer = 0;
    }

    public void LightPointMoveSlowDown()
    {
        isSpeedUp = false;
        isSlowDown = true;
        timer = 0;
        speedTimer = 0;
    }

    public void PlayTwinkle(VoidDelegate onFinished)
    {
        if (!isInited)
        {
            Init();
        }

        // Lamps snap fully lit, so the flash begins from a lit ring.
        ResetLightLamps(true);

        myStatus = EmMyStatus.Twinkle;
        timer = 0;
        twinkleCounter = 0;
        onTwinkleFinished = onFinished;
    }

    public void Reset()
    {
        if (!isInited)
        {
            Init();
        }

        ResetLightLamps(false);
        myStatus = EmMyStatus.Idle;
        timer = twinkleLightTime + twinkleDarkTime;
    }
}
