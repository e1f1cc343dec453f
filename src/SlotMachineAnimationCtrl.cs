/*
 * Runs a row of digit reels as one slot machine. Play starts every reel and the fast lamp chase,
 * and Update steps each moving reel until all have stopped. It then starts the lamp flash, whose
 * end sends OnSlotRunFinished to msgReceiver. Digit values are spread over the reels with index 0
 * as the ones place.
 */
using UnityEngine;

public class SlotMachineAnimationCtrl : MonoBehaviour
{
    public SlotMachineNumberCtrl[] numberCtrlArray;
    public GameObject msgReceiver;
    public NeonLampAnimation neonLampAnima;

    public int initialNumber;

    public bool testBtn;
    public bool testSetValue;

    private bool isPlaying;
    private int rewardValue;
    public bool IsPlaying
    {
        get { return isPlaying; }
    }

    void Update()
    {
        if (testBtn)
        {
            testBtn = false;
            Play();
        }

        if (testSetValue)
        {
            testSetValue = false;
            SetRewardValue(123);
        }

        if (isPlaying)
        {
            // Counts stopped reels; the machine is done only when every reel has stopped.
            // PlayFinished runs once because isPlaying is then false.
            int idleCount = 0;
            for (int i = 0; i < numberCtrlArray.Length; ++i)
            {
                SlotMachineNumberCtrl numberCtrl = numberCtrlArray[i];
                if (numberCtrl.isPlaying)
                {
                    numberCtrl.ManualUpdate();
                }
                else
                {
                    ++idleCount;
                }
            }

            isPlaying = idleCount != numberCtrlArray.Length;
            if (!isPlaying)
            {
                PlayFinished();
            }
        }
    }

    void PlayFinished()
    {
        neonLampAnima.PlayTwinkle(OnNeonLampTwinkeFinished);
    }

    public void OnNeonLampTwinkeFinished()
    {
        msgReceiver.SendMessage("OnSlotRunFinished");
    }

    public void Play()
    {
        isPlaying = true;

        for (int i = 0; i < numberCtrlArray.Length; ++i)
        {
            numberCtrlArray[i].BeginPlay();
        }
        neonLampAnima.PlayLightPointMove(false);
        rewardValue = 0;
    }

    public void Stop()
    {
        // Only clears the flag; the reels keep their own state but are no longer stepped.
        isPlaying = false;
    }

    public void Reset()
    {
        isPlaying = false;
        rewardValue = 0;

        int tmp = initialNumber;
        for (int i = 0; i < numberCtrlArray.Length; ++i)
        {
            // Splits initialNumber by place value: 123 on three reels shows 3, 2 and 1 at indices
            // 0, 1 and 2. Places beyond the reel count are dropped.
            numberCtrlArray[i].Reset(tmp%10);
            tmp = tmp/10;
        }

        neonLampAnima.Reset();
    }

    /// <summary>
    /// Must follow Play, since each reel's BeginPlay clears its target digit. For example, 1234 on
    /// three reels targets 4, 3 and 2.
    /// </summary>
    public void SetRewardValue(int value)
    {
        rewardValue = value;
        int rewardValueTmp = rewardValue;
        for (int i = 0; i < numberCtrlArray.Length; ++i)
        {
            numberCtrlArray[i].SetRewardNumber(rewardValueTmp%10);
            rewardValueTmp = rewardValueTmp/10;
        }
    }
}
