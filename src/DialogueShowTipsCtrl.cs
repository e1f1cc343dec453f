/*
 * Shows a tip bubble on the left or right with typewriter text, optionally placed by an "x,y"
 * offset string. It also shows a dark mask whose lifetime comes from the template's `loseTime` in
 * milliseconds. `SetTips` sets the bubble and starts the mask countdown, `Update` counts that time
 * down and fades the mask, and `OnWordsClicked` completes both writers.
 */
using UnityEngine;
using System.Collections.Generic;

public class DialogueShowTipsCtrl : MonoBehaviour {

    public const int ALIGNMENT_LEFT = 0;
    public const int ALIGNMENT_RIGHT = 1;

    public GameObject leftTip;
    public TypewriterEffectEx leftTipTextWriter;
    public UILabel leftTipText;

    public GameObject rightTip;
    public TypewriterEffectEx rightTipTextWriter;
    public UILabel rightTipText;

    public DialoguePanel dialoguePanel;

    public GameObject blackMask;
    /// <summary>
    /// Seconds left before the mask fades; zero or less means no countdown is running.
    /// </summary>
    private float blackMaskDisappearTime = 0;

    private void Update()
    {
        if (blackMaskDisappearTime > 0)
        {
            blackMaskDisappearTime -= Time.deltaTime;
            if (blackMaskDisappearTime <= 0)
            {
                // The mask fades to alpha 10/255 over 1.5 s but stays active.
                TweenAlpha.Begin(blackMask, 1.5f, 10f / 255f, 0);
            }
        }
    }

    /// <summary>
    /// 设置提示语
    /// </summary>
    public void SetTips(DialogueTemplateVO temp)
    {
        List<int> displacementA = new List<int>();
        // The first two comma-separated values become local x and y, e.g. "120,-40" gives (120,
        // -40, 0). With fewer than two values the bubble keeps its position.
        displacementA = MUtils.SplitToIntList(temp.displacementA, ',');

        // A position other than 0 or 1 leaves both bubbles as they were but still updates the
        // mask.
        if (temp.position == 0)
        {
            leftTip.SetActive(true);
            rightTip.SetActive(false);
            if (displacementA.Count >= 2)
            {
                leftTip.transform.localPosition = new Vector3(displacementA[0], displacementA[1]);
            }
            leftTipText.text = StormLocalization.Get(temp.textID);
            leftTipTextWriter.ResetToBeginning();
        }
        else if (temp.position == 1)
        {
            leftTip.SetActive(false);
            rightTip.SetActive(true);
            if (displacementA.Count >= 2)
            {
                rightTip.transform.localPosition = new Vector3(displacementA[0], displacementA[1]);
            }
            rightTipText.text = StormLocalization.Get(temp.textID);
            rightTipTextWriter.ResetToBeginning();
        }

        // Milliseconds to seconds, e.g. 2500 becomes 2.5.
        blackMaskDisappearTime = temp.loseTime / 1000f;

        if (temp.loseTime > 0)
        {
            blackMask.SetActive(temp.loseTime > 0);
            // Fades the mask in to alpha 200/255 over 0.3 s.
            TweenAlpha.Begin(blackMask, 0.3f, 200f / 255f, 0);
        }
        else
        {
            blackMask.SetActive(false);
        }
    }

    public void ResetUI()
    {
        leftTip.SetActive(false);
        rightTip.SetActive(false);
    }

    /// <summary>
    /// 点击屏幕时，让文字快速显示
    /// </summary>
    public void OnWordsClicked()
    {
        this.leftTipTextWriter.Finish();
        this.rightTipTextWriter.Finish();
    }

}
