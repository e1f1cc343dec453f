/*
 * Animates the dice result slots in shakeCubeResultLst. ShowShakeAwardResult sets faces on the
 * slots not yet shown, working from the back, and keeps earlier slots at full size. It then starts
 * a forward play, and ChangeAwardResult starts a reverse play. Update steps playEndNum down to
 * playBeginNum, starting one slot's TweenPosition and TweenScale per step. preShakeDiceCount
 * carries the total from the previous call, so each call only animates the slots that call left.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIClubShakeCubeCollection : MonoBehaviour
{
    public const float TWEEN_bETWEEN_TIME = 0.1f;
    public List<UIImageCtrl> shakeCubeResultLst; //场景中6个框
    [HideInInspector]
    public List<TweenPosition> tweenPositionLst;
    [HideInInspector]
    public List<TweenScale> tweenScaleLst;
    public bool isplay;
    public bool isReversePlay;

    public int playBeginNum;
    public int playEndNum;
    private float timer = 0;
    [HideInInspector]
    public int preShakeDiceCount = 0;

    public static string[] szPointImg = new string[]{ "dice1", "dice2", "dice3", "dice4", "dice5","dice6" };

    void Start()
    {
        isplay = false;
        tweenPositionLst = new List<TweenPosition>();
        tweenScaleLst = new List<TweenScale>();
        foreach (UIImageCtrl item in shakeCubeResultLst)
        {
            tweenPositionLst.Add(item.gameObject.GetComponent<TweenPosition>());
            tweenScaleLst.Add(item.gameObject.GetComponent<TweenScale>());
        }
        preShakeDiceCount = 0;
    }

    public void ShowShakeAwardResult(int rewardAwardCount)
    {
        this.gameObject.SetActive(true);
        // Newly won dice get the dice6 face. For example, with 6 slots, a previous count of 2 and
        // a new count of 3, free is 1 and playEndNum is 3. Slots 4 and 5 stay shown, slot 3 shows
        // dice6, and slots 0 to 2 get random faces.
        int free = rewardAwardCount - preShakeDiceCount;
        playBeginNum = 0;
        playEndNum = shakeCubeResultLst.Count - preShakeDiceCount - 1;
        preShakeDiceCount = rewardAwardCount;

        for (int i = playEndNum + 1; i < shakeCubeResultLst.Count; i++)
        {
            shakeCubeResultLst[i].gameObject.SetActive(true);
            shakeCubeResultLst[i].transform.localScale = Vector3.one;
        }

        System.Random random = new System.Random();
        for (int i = playEndNum; i > playBeginNum - 1; i--)
        {
            if (free > 0)
            {
                shakeCubeResultLst[i].uiSprite.spriteName = "dice6";
            }
            else
            {
                // Next(0, 5) returns 0 to 4, so slots that were not won show dice1 to dice5.
                int imgRamdon = random.Next(0, 5);
                shakeCubeResultLst[i].uiSprite.spriteName = szPointImg[imgRamdon];
            }
            free--;
            // Slots start at zero scale so that the tween grows them in.
            shakeCubeResultLst[i].transform.localScale = Vector3.zero;
        }
        isplay = true;
    }

    public void ChangeAwardResult(int rewardAwardCount)
    {
        this.gameObject.SetActive(true);
        playBeginNum = 0;
        playEndNum = shakeCubeResultLst.Count - preShakeDiceCount - 1;

        // Slots below playEndNum are set to full size. The reverse play then runs from playEndNum
        // down to 0.
        for (int i = 0; i < playEndNum; i++)
        {
            shakeCubeResultLst[i].transform.localScale = Vector3.one;
        }
        isReversePlay = true;

    }

    void Update()
    {
        if (isplay || isReversePlay)
        {
            // Time.timeScale is added each frame, so at a scale of 1 the 0.1 threshold is passed
            // every frame and one slot starts per frame.
            timer += Time.timeScale;
            if (timer >= TWEEN_bETWEEN_TIME)
            {
                timer = 0;
                // Both plays end once playEndNum has dropped below playBeginNum, that is, after
                // slot 0 has started.
                if (playBeginNum > playEndNum)
                {
                    isplay = false;
                    isReversePlay = false;
                    return;
                }
                if (isplay)
                {
                    tweenPositionLst[playEndNum].gameObject.SetActive(true);
                    tweenPositionLst[playEndNum].PlayForward();
                    tweenScaleLst[playEndNum].PlayForward();
                }
                else if (isReversePlay)
                {
                    tweenPositionLst[playEndNum].gameObject.SetActive(true);
                    tweenPositionLst[playEndNum].PlayReverse();
                    tweenScaleLst[playEndNum].PlayReverse();
                }
                playEndNum--;
            }
        }
    }
}
