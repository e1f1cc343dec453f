/*
 * Animates one reel of a slot machine. A digit sprite scrolls upward and wraps, showing the next
 * digit on each wrap, until it stops centred on a target digit. The owner calls BeginPlay and
 * SetRewardNumber, then ManualUpdate each frame while isPlaying. Reels chain through preNumber: a
 * reel does not count down its steady-spin time until the reel before it has begun slowing, so the
 * reels stop one after another.
 */
using UnityEngine;

public class SlotMachineNumberCtrl : MonoBehaviour
{
    private enum EmMyStatus
    {
        None,
        SpeedUp,
        UniformMotion,
        ForcedUniformMotion,
        SlowDown
    }

    public UISprite numberSprite;
    public SlotMachineNumberCtrl preNumber;
    public float uniformMotionTime;
    public float speedUpTime;
    public float slowDownTime;
    public int extraSlowDownNumberCount;
    
    public float uniformSpeed;
    public int slotHeight;
    public int numberHeight;
    public string spriteNamePrefix;

    [HideInInspector]
    public bool hasSlowdown;

    EmMyStatus myStatus;
    float timer;
    bool isForcedUniformMotion;

    float slowdownAcc;
    float slowdwonTotalDist;

    /// <summary>
    /// Wraps still to come during the slow-down, counting down from extraSlowDownNumberCount + 1.
    /// </summary>
    int curSlowDownNumberCount = 1;
    /// <summary>
    /// Target digit. The -1 set by BeginPlay means not yet known, which holds the reel in steady
    /// spin.
    /// </summary>
    int rewardNumber = 0;
    int curNumber;

    Transform _numberTransform;

    public bool isPlaying
    {
        get { return myStatus != EmMyStatus.None; }
    }

    public float innerTimer
    {
        get { return timer; }
    }

    Transform numberTransform
    {
        get
        {
            if (_numberTransform == null)
            {
                _numberTransform = numberSprite.transform;
            }

            return _numberTransform;
        }
    }

    bool preNumberHasSlowdown
    {
        get
        {
            if (preNumber != null)
            {
                return preNumber.hasSlowdown;
            }

            // With no previous reel there is nothing to wait for.
            return true;
        }
    }

    public void ManualUpdate()
    {
        float spd = 0;
        Vector3 pos = numberTransform.localPosition;
        float deltaTime = (Time.deltaTime > 0.04f ? 0.04f : Time.deltaTime);
        switch (myStatus)
        {
            case EmMyStatus.SpeedUp:
                timer += deltaTime;
                // Speed rises linearly from 0 to uniformSpeed over speedUpTime.
                spd = uniformSpeed*timer/speedUpTime;
                pos.y += spd*deltaTime;
                // Past the top of the slot, the sprite jumps to the bottom and shows the next
                // digit, which gives the rolling look.
                if (pos.y > slotHeight)
                {
                    pos.y = -slotHeight;
                    numberSprite.spriteName = GetNumber();
                }
                numberTransform.localPosition = pos;

                if (timer >= speedUpTime)
                {
                    ChangeStatus(EmMyStatus.UniformMotion);
                }
                break;

            case EmMyStatus.UniformMotion:
                spd = uniformSpeed;
                // The steady-spin timer only runs once the target is known and the previous reel
                // is slowing, so the spin lasts as long as the chain needs.
                if (rewardNumber >= 0 && preNumberHasSlowdown)
                {
                    timer += deltaTime;
                }
                pos.y += spd*deltaTime;
                if (pos.y > slotHeight)
                {
                    pos.y = -slotHeight;
                    numberSprite.spriteName = GetNumber();
                }
                numberTransform.localPosition = pos;

                if (timer >= uniformMotionTime)
                {
                    ChangeStatus(EmMyStatus.ForcedUniformMotion);
                }
                break;

            case EmMyStatus.ForcedUniformMotion:
                spd = uniformSpeed;
                pos.y += spd*deltaTime;

                if (pos.y > slotHeight)
                {
                    pos.y = -slotHeight;
                    numberSprite.spriteName = GetNumber();
                    // The slow-down starts extraSlowDownNumberCount digits before the target,
                    // wrapping below zero. With target 1 and count 2 it starts on 9, then rolls
                    // through 0 to 1.
                    int tmpRewardNumber = rewardNumber - extraSlowDownNumberCount;
                    if (tmpRewardNumber < 0)
                    {
                        tmpRewardNumber = 10 + tmpRewardNumber;
                    }
                    if (curNumber == tmpRewardNumber)
                    {
                        ChangeStatus(EmMyStatus.SlowDown);
                        // Lets the next reel, which has this one as preNumber, start counting its
                        // steady spin.
                        hasSlowdown = true;
                    }
                }

                numberTransform.localPosition = pos;
                break;

            case EmMyStatus.SlowDown:
                timer += deltaTime;
                float backTime = slowDownTime - timer;
                // The distance still to cover falls with the square of the remaining time. That is
                // constant deceleration ending at zero speed when timer reaches slowDownTime; at
                // timer 0, dist is 0.
                float dist = slowdwonTotalDist - backTime*backTime*0.5f*slowdownAcc;
                if (dist >= slowdwonTotalDist)
                {
                    dist = slowdwonTotalDist;
                }
                // Each wrap moves the offset down by one digit step. At the end, dist is
                // (slotHeight + numberHeight) * (count + 0.5) and the offset is count steps, so
                // pos.y comes to 0, centred in the slot.
                int tmpBackCount = extraSlowDownNumberCount + 1 - curSlowDownNumberCount;
                float offset = (slotHeight + numberHeight)*tmpBackCount;
                pos.y = dist - offset - (slotHeight + numberHeight)*0.5f;

                if (pos.y > slotHeight)
                {
                    pos.y = -slotHeight;
                    curSlowDownNumberCount--;
                    numberSprite.spriteName = GetNumber();
                }

                numberTransform.localPosition = pos;

                if (timer >= slowDownTime)
                {
                    ChangeStatus(EmMyStatus.None);
                }
                break;
        }
    }

    void ChangeStatus(EmMyStatus newStatus)
    {
        myStatus = newStatus;
        timer = 0;
    }

    string GetNumber()
    {
        // Digits cycle from 0 to 9 and back to 0; the sprite name is the prefix plus the digit.
        curNumber++;
        if (curNumber >= 10)
        {
            curNumber -= 10;
        }

        return spriteNamePrefix + curNumber;
    }

    public void BeginPlay()
    {
        myStatus = EmMyStatus.SpeedUp;
        timer = 0;
        rewardNumber = -1;
        hasSlowdown = false;
        curSlowDownNumberCount = extraSlowDownNumberCount + 1;

        // The slow-down distance covers extraSlowDownNumberCount digit steps plus half a step, so
        // the reel stops centred.
        slowdwonTotalDist = (slotHeight + numberHeight)*(extraSlowDownNumberCount + 0.5f);
        // 0.5*slowdownAcc*slowDownTime^2=slowdwonTotalDist
        slowdownAcc = slowdwonTotalDist*2/(slowDownTime*slowDownTime);
    }

    public void Reset(int value)
    {
        // Shows the given digit centred and with no motion.
        numberSprite.spriteName = spriteNamePrefix + value.ToString();

        Vector3 pos = numberTransform.localPosition;
        pos.y = 0;
        numberTransform.localPosition = pos;

        myStatus = EmMyStatus.None;
    }

    public void SetRewardNumber(int n)
    {
        rewardNumber = n;
    }
}
