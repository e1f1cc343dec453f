/*
 * Reveals up to three reward items one after another, using a state machine driven by frame
 * timers, and calls back when done. Start re-centres the items by how many are active and then
 * hides them all. Play sets the count and callback and enters the first state. Update then takes
 * each item through appearing, an optional number phase for award values, and a short delay before
 * moving on to the next index.
 */
using UnityEngine;
using System;

public class FbJieSuanWinAwardArrayAnimation : MonoBehaviour
{
    private enum EmMyStatus
    {
        None,
        position,
        beginPlayNumber,
        PlayNumber,
        positionEndDelay,
    }

    public GameObject[] moveObjArray;

    public NumberEffect[] numberEffect;

    public float positionTime = 0.2f;

    public float playNumberTime = 0.5f;

    public float positionEndDelayTime = 0.1f;

    public float startposition = -550;

    public float duration = 350f;

    public float itemDisTance = 175f;

    public float modifyDis = 120;

    private AnimationPlayEndDelegate callBackDel;

    private EmMyStatus myStatus;

    /// <summary>
    /// Number of items Play asked to reveal; the run ends once curAwardIndex reaches it.
    /// </summary>
    private int awardCount = -1;

    private bool isAwardCtrl = false;

    private float[] originX = new float[3];

    private float timer = 0;

    /// <summary>
    /// Caps each frame's step at 0.04 s. A long 0.2 s frame advances the timers only 0.04 s, so no
    /// state is skipped and the animation slows instead.
    /// </summary>
    private float deltaTime
    {
        get
        {
            return Time.deltaTime > 0.04f ? 0.04f : Time.deltaTime;
        }
    }

    private void Start()
    {
        // Re-centring assumes exactly three slots; any other layout keeps its positions and is not
        // hidden here.
        if ((moveObjArray == null) || (moveObjArray.Length != 3))
        {
            return;
        }

        int count = 3;
        for (int i = 0; i < moveObjArray.Length; i++)
        {
            originX[i] = moveObjArray[i].transform.localPosition.x;
            if (!moveObjArray[i].activeSelf)
            {
                count--;
            }
        }
        Vector3 v = Vector3.zero;

        // With one active item, slot 0 moves to the middle slot's x.
        if (count == 1)
        {
            v = new Vector3(originX[1], moveObjArray[0].transform.localPosition.y, moveObjArray[0].transform.localPosition.z);
            moveObjArray[0].transform.localPosition = v;
        }
        else if (count == 2)
        {
            // Two active items both shift right by half their gap. At x -175 and 0 the delta is
            // 87.5, giving -87.5 and 87.5, centred on the middle slot.
            float delta = Mathf.Abs(moveObjArray[1].transform.localPosition.x - moveObjArray[0].transform.localPosition.x) * 0.5f;
            for (int i = 0; i < 2; i++)
            {
                v = new Vector3(originX[i] + delta, moveObjArray[i].transform.localPosition.y, moveObjArray[i].transform.localPosition.z);
                moveObjArray[i].transform.localPosition = v;
            }
        }
        else
        {
            for (int i = 0; i < moveObjArray.Length; i++)
            {
                v = new Vector3(originX[i], moveObjArray[i].transform.localPosition.y, moveObjArray[i].transform.localPosition.z);
                moveObjArray[i].transform.localPosition = v;
            }
        }

        //Hide Obj
        for (int i = 0; i < moveObjArray.Length; i++)
        {
            moveObjArray[i].gameObject.SetActive(false);
        }
    }

    private int curAwardIndex = 0;

    private void Update()
    {
        switch (myStatus)
        {
            case EmMyStatus.None:
                break;
            case EmMyStatus.position:
                timer += deltaTime;
                // The current item is activated on every frame of this state, so it stays visible
                // while its timer runs.
                moveObjArray[curAwardIndex].gameObject.SetActive(true);
                if (timer > positionTime)
                {
                    if (isAwardCtrl)
                    {
                        ChangeStatus(EmMyStatus.beginPlayNumber);
                    }
                    else
                    {
                        ChangeStatus(EmMyStatus.positionEndDelay);
                    }
                }
                break;
            case EmMyStatus.beginPlayNumber:
                // Copies the value parsed in Play into numValue, which Play had set to -1.
                numberEffect[curAwardIndex].numValue = numberEffect[curAwardIndex].myValue;
                ChangeStatus(EmMyStatus.PlayNumber);
                break;
            case EmMyStatus.PlayNumber:
                timer += deltaTime;
                if (timer > playNumberTime)
                {
                    ChangeStatus(EmMyStatus.positionEndDelay);
                }
                break;
            case EmMyStatus.positionEndDelay:
                timer += deltaTime;
                if (timer > positionEndDelayTime)
                {
                    // With the defaults, an award item takes about 0.2 s, plus one frame, plus 0.5
                    // s and 0.1 s before the next index starts.
                    curAwardIndex++;
                    if (curAwardIndex < awardCount)
                    {
                        ChangeStatus(EmMyStatus.position);
                    }
                    else
                    {
                        // The callback fires once per run; state then returns to None so Update
                        // idles.
                        if (callBackDel != null)
                        {
                            callBackDel();
                        }
                        ChangeStatus(EmMyStatus.None);
                    }
                }
                break;
        }
    }

    private void ChangeStatus(EmMyStatus newStatus)
    {
        timer = 0;
        myStatus = newStatus;
    }

    /// <summary>
    /// num must not exceed the lengths of moveObjArray and numberEffect, since items are indexed up
    /// to num - 1. In award mode, numberEffect also needs at least as many entries as moveObjArray.
    /// </summary>
    public void Play(AnimationPlayEndDelegate del, int num, bool isAward = false)
    {
        callBackDel = del;
        awardCount = num;
        isAwardCtrl = isAward;
        curAwardIndex = 0;
        distanceModify = (3 - awardCount) * modifyDis;
        for (int i = 0; i < moveObjArray.Length; i++)
        {
            if (isAward)
            {
                //show Num others
                numberEffect[i].numValue = -1;
                float value = 0f;
                try
                {
                    string number = numberEffect[i].GetComponent<UILabel>().text;
                    // The label's current text becomes the target value. Text that float.Parse
                    // rejects is logged and leaves the value at 0.
                    value = float.Parse(number);
                }
                catch (Exception ex)
                {
                    Debug.LogError("Catch an execption:");
                    Debug.LogException(ex);
                }

                numberEffect[i].myValue = value;

            }
        }
        ChangeStatus(EmMyStatus.position);
    }
    private float distanceModify = 0;
}
