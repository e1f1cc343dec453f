/*
 * Counts a UILabel's number toward a target value by one step per frame, then shows it with the
 * lastStr suffix. Setting numValue records the new target and raises markedAsChanged. Update then
 * moves curNumValue by a step sized to the remaining gap and rewrites the label until the two
 * values match, when the flag drops and isPlaying turns false. SetNumEnd jumps straight to the
 * target.
 */
using UnityEngine;

public class NumberEffect : MonoBehaviour
{
    private UILabel _numberLabel;

    /// <summary>
    /// Looks the UILabel up on first use and caches it for later frames.
    /// </summary>
    private UILabel numberLabel
    {
        get
        {
            if (null == _numberLabel)
            {
                _numberLabel = GetComponent<UILabel>();
            }
            return _numberLabel;
        }
    }

    public enum EffectType
    {
        PlusAndMinuse = 0,
    };
    public EffectType effectType;
    public float myValue = -1;
    private bool markedAsChanged = true;//防止反复刷新，还是做了一帧和数据相同判断

    public float targetValue = -1; public float numValue
    {
        set
        {
            if (targetValue == value)
            {
                return;
            }
            // The count restarts from the previous target, not from the value shown mid-count: if
            // 0→1000 is at 400 when numValue becomes 2000, counting resumes from 1000.
            curNumValue = targetValue;
            targetValue = value;
            markedAsChanged = true;
        }
        get
        {
            return targetValue;
        }
    }
    /// <summary>
    /// The flag starts true, so a new component reports playing until its first Update, where
    /// current and target are both -1 and the flag clears.
    /// </summary>
    public bool isPlaying
    {
        get
        {
            return markedAsChanged;
        }
    }

    private float curNumValue = -1;

    public string lastStr = string.Empty;

    public void SetNumEnd()
    {
        // markedAsChanged is left set; the next Update sees equal values and clears it.
        curNumValue = targetValue;

        numberLabel.text = curNumValue + lastStr;
    }

    public float curNum()
    {
        return curNumValue;
    }

    void Update()
    {
        if (markedAsChanged)
        {
            if (curNumValue == targetValue)
            {
                markedAsChanged = false;
                return;
            }

            float tSpeed = 1;
            // The step per frame is chosen by the size of the gap. Example from 0 to 250: gaps
            // 250, 186 and 122 each step 64; at 192 the gap of 58 steps 8 up to 240; a gap of 10
            // or less then steps 1 per frame up to 250.
            float tscd = Mathf.Abs(curNumValue - targetValue);
            if (tscd > 10000000)
                tSpeed = 6996939;
            else if (tscd > 1000000)
                tSpeed = 696928;
            else if (tscd > 100000)
                tSpeed = 67987;
            else if (tscd > 10000)
                tSpeed = 6696;
            else if (tscd > 1000)
                tSpeed = 695;
            else if (tscd > 100)
                tSpeed = 64;
            else if (tscd > 10)
                tSpeed = 8;

            if (curNumValue < targetValue)
            {
                curNumValue += tSpeed;
            }
            else if (curNumValue > targetValue)
            {
                curNumValue -= tSpeed;
            }

            // Snaps once the integer parts match, so a fractional target such as 12.5 lands
            // exactly after the count reaches 12.
            if (Mathf.Floor(curNumValue) == Mathf.Floor(targetValue))
            {//逼近
                curNumValue = targetValue;
            }
            numberLabel.text = curNumValue.ToString() + lastStr;
        }
    }
}
