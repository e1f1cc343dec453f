/*
 * Plays a short animation when one attribute changes: a signed delta label fades in, holds, slides
 * toward the attribute label while fading out, and then the attribute value counts to its new
 * total. Play sets the values and starts a state machine that Update steps each frame through
 * Starting, Holding, Moving, Ending and Trailer back to Idle, with the timer restarted by
 * ChangeStatus at each change. The end callback runs on entering Trailer, so trailerTime is a wait
 * after the callback rather than before it.
 */
using UnityEngine;

public class UIArtifactAttributeChangingAnimation : MonoBehaviour
{
    /// <summary>
    /// Each state except Idle lasts for its own time field, measured from the moment it was
    /// entered.
    /// </summary>
    private enum EmMyStatus
    {
        Idle,
        Starting,
        Holding,
        Moving,
        Ending,
        Trailer
    };

    public UILabel lblDeltaAtt1;

    public Transform deltaAnchor1;

    /// <summary>
    /// Added in local x to the anchor's position when placing the delta label.
    /// </summary>
    public int att1DeltaAnchorValue = 0;

    public UILabel lblAtt1;

    public float startingTime = 0.3f;

    public float holdingTime = 0.5f;

    public float movingTime = 1.0f;

    public float destScaleColorfyTime = 0.4f;

    /// <summary>
    /// Has no default, so it is 0 unless set, and Trailer then ends on its first frame.
    /// </summary>
    public float trailerTime;

    /// <summary>
    /// When false, the delta label only fades during Moving and stays where it was placed.
    /// </summary>
    public bool enableAttributeDeltaLabelMove = true;

    EmMyStatus myStatus = EmMyStatus.Idle;

    float timer;

    bool isInited;

    /// <summary>
    /// Offset from the delta label's start to the attribute label, measured once in Init.
    /// </summary>
    Vector3 att1MoveVector;

    /// <summary>
    /// Start point of the slide; Init sets it and SetDeltaLabel overwrites it whenever an anchor is
    /// given, while the offset stays as Init measured it.
    /// </summary>
    Vector3 att1OrgPos;

    int curValue1;

    int addValue1;

    public delegate void AttPlayedEndDelegate(params object[] paras);

    AttPlayedEndDelegate aniPlayEndCallback;

    /// <summary>
    /// 初始化gameobjects的坐标信息
    /// </summary>
    private void Init()
    {
        // Runs once, so the offset is taken from where the two labels sit at the first Play.
        if (isInited)
        {
            return;
        }
        if (lblAtt1 != null)
        {
            att1OrgPos = lblDeltaAtt1.transform.position;
            att1MoveVector = lblAtt1.transform.position - att1OrgPos;
        }
        isInited = true;
    }

    void Update()
    {
        switch (myStatus)
        {
            case EmMyStatus.Idle:
                {
                    break;
                }
                
            case EmMyStatus.Starting:
                {
                    // The timer is advanced before each phase step, so the last frame of a phase
                    // can pass its length; each step clamps its percent to 1 in that case.
                    timer += Time.deltaTime;
                    Starting();
                    if (timer >= startingTime)
                    {
                        ChangeStatus(EmMyStatus.Holding);
                    }
                    break;
                }

            case EmMyStatus.Holding:
                {
                    timer += Time.deltaTime;
                    if (timer >= holdingTime)
                    {
                        ChangeStatus(EmMyStatus.Moving);
                    }
                    break;
                }

            case EmMyStatus.Moving:
                {
                    timer += Time.deltaTime;
                    MoveAttributeDeltaLabels();
                    if (timer >= movingTime)
                    {
                        ChangeStatus(EmMyStatus.Ending);
                    }
                    break;
                }
            case EmMyStatus.Ending:
                {
                    timer += Time.deltaTime;
                    Ending();
                    if (timer >= destScaleColorfyTime)
                    {
                        ChangeStatus(EmMyStatus.Trailer);
                    }
                    break;
                }
            case EmMyStatus.Trailer:
                {
                    timer += Time.deltaTime;
                    if (timer >= trailerTime)
                    {
                        ChangeStatus(EmMyStatus.Idle);
                    }
                    break;
                }
        }
    }

    /// <summary>
    /// 开始播放动画效果
    /// </summary>
    /// <param name="value1">血量</param>
    /// <param name="delta1">血量变化值</param>
    /// <param name="endCallback">动画播放结束后的回调函数</param>
    public void Play(int value1, int delta1, AttPlayedEndDelegate endCallback)
    {
        if (!isInited)
        {
            Init();
        }
        // ShowValue sets the starting value and the delta label at alpha 0 before Starting fades
        // it in. If Play is called while already in Starting, ChangeStatus ignores the change and
        // the timer keeps running.
        ShowValue(value1, delta1);
        ChangeStatus(EmMyStatus.Starting);
        aniPlayEndCallback = endCallback;
    }

    /// <summary>
    /// 设置动画结束后，属性和属性变化值
    /// </summary>
    public void ShowValue(int value1, int delta1)
    {
        curValue1 = value1;
        addValue1 = delta1;
        // The delta label starts fully transparent; Starting raises its alpha.
        float startAlpha = 0;
        SetAttributeValues(curValue1, delta1, lblAtt1, lblDeltaAtt1, ref att1OrgPos, deltaAnchor1, att1DeltaAnchorValue, startAlpha);
    }

    public void HideDeltaLabels()
    {
        if (lblDeltaAtt1 != null)
        {
            lblDeltaAtt1.gameObject.SetActive(false);
        }
    }

    public bool IsPlaying()
    {
        return myStatus != EmMyStatus.Idle;
    }

    public void Stop()
    {
        // Jumps to Idle without calling the end callback and leaves the labels as they are.
        myStatus = EmMyStatus.Idle;
    }

    /// <summary>
    /// 状态切换
    /// </summary>
    void ChangeStatus(EmMyStatus newStatus)
    {
        // A change to the current state is ignored, so the timer is not reset.
        if (newStatus == myStatus)
        {
            return;
        }
        timer = 0;
        // Entering Starting applies its first step at timer 0, so the delta label is set to alpha
        // 0 at once.
        if (newStatus == EmMyStatus.Starting)
        {
            Starting();
        }
        else if (newStatus == EmMyStatus.Trailer && aniPlayEndCallback != null)
        {
            aniPlayEndCallback();
        }
        myStatus = newStatus;
    }

    /// <summary>
    /// 激活动画效果
    /// </summary>
    void Starting()
    {
        // Alpha rises linearly, e.g. startingTime 0.3 and timer 0.15 give 0.5, and it is 1 from
        // startingTime on; a zero delta skips the label, which SetDeltaLabel has hidden.
        float alphaPercent = 1;
        if (timer < startingTime)
        {
            alphaPercent = timer / startingTime;
        }
        if (addValue1 != 0)
        {
            lblDeltaAtt1.alpha = alphaPercent;
        }
    }

    /// <summary>
    /// 属性变化的数值运动效果
    /// </summary>
    void MoveAttributeDeltaLabels()
    {
        // Moves the delta label along the Init offset and fades it; at timer 0.25 of movingTime
        // 1.0 it is a quarter of the way along with alpha 0.75.
        float percent = 1;
        if (timer < movingTime)
        {
            percent = timer / movingTime;
        }
        float alpha = 1 - percent;
        if (addValue1 != 0)
        {
            if (enableAttributeDeltaLabelMove)
            {
                lblDeltaAtt1.transform.position = att1OrgPos + (att1MoveVector * percent);
            }
            lblDeltaAtt1.alpha = alpha;
        }
    }

    void Ending()
    {
        // Counts the shown value from curValue1 to curValue1 + addValue1, e.g. 100 with +50 at 0.2
        // of destScaleColorfyTime 0.4 shows 125; the int cast drops the fraction.
        float percent = 1f;
        if (timer < destScaleColorfyTime)
        {
            percent = (timer / destScaleColorfyTime);
        }
        if (addValue1 != 0)
        {
            lblAtt1.text = ((int)(curValue1 + addValue1 * percent)).ToString();
        }
    }

    void SetAttributeValues(int attr, int delta, UILabel attLabel, UILabel attrDeltaLabel, ref Vector3 deltaLabelOrgPos, Transform deltaAnchor, int anchorValue, float startAlpha)
    {
        // Needs both labels; otherwise nothing is set, including whether the delta label is shown.
        if (attLabel == null || attrDeltaLabel == null)
        {
            return;
        }
        attLabel.text = attr.ToString();
        SetDeltaLabel(attrDeltaLabel, delta, ref deltaLabelOrgPos, deltaAnchor, anchorValue, startAlpha);
    }

    void SetDeltaLabel(UILabel label, int value, ref Vector3 deltaLabelOrgPos, Transform anchor, int anchorValue, float startAlpha)
    {
        if (label == null)
        {
            return;
        }
        // A zero delta hides the label and leaves its position and alpha alone.
        if (value == 0)
        {
            label.gameObject.SetActive(false);
            return;
        }
        label.gameObject.SetActive(true);
        if (value > 0)
        {
            // The sign is written with a space before the magnitude, e.g. + 50 in green or - 50 in
            // red.
            label.text = string.Format("+ {0}", value);
            label.color = new Color(0, 1, 0);
        }
        else if (value < 0)
        {
            label.text = string.Format("- {0}", -value);
            label.color = new Color(1, 0, 0);
        }
        label.alpha = startAlpha;
        if (anchor != null)
        {
            // Places the label at the anchor's local position moved right by anchorValue plus half
            // the label width, e.g. anchor x 100, anchorValue 10 and width 40 give x 130, and
            // stores the resulting world position as the slide start; without an anchor the label
            // returns to the stored start.
            Vector2 size = label.localSize;
            Vector3 pos = anchor.localPosition;
            pos.x += anchorValue + size.x * 0.5f;
            label.transform.localPosition = pos;
            deltaLabelOrgPos = label.transform.position;
        }
        else
        {
            label.transform.position = deltaLabelOrgPos;
        }
    }

    /// <summary>
    /// Same steps for a float delta; the text uses the float's default formatting.
    /// </summary>
    void SetDeltaLabel(UILabel label, float value, ref Vector3 deltaLabelOrgPos, Transform anchor, int anchorValue, float startAlpha)
    {
        if (label == null)
        {
            return;
        }
        if (value == 0)
        {
            label.gameObject.SetActive(false);
            return;
        }
        label.gameObject.SetActive(true);
        if (value > 0)
        {
            label.text = string.Format("+ {0}", value);
            label.color = new Color(0, 1, 0);
        }
        else if (value < 0)
        {
            label.text = string.Format("- {0}", -value);
            label.color = new Color(1, 0, 0);
        }
        label.alpha = startAlpha;
        if (anchor != null)
        {
            Vector2 size = label.localSize;
            Vector3 pos = anchor.localPosition;
            pos.x += anchorValue + size.x * 0.5f;
            label.transform.localPosition = pos;
            deltaLabelOrgPos = label.transform.position;
        }
        else
        {
            label.transform.position = deltaLabelOrgPos;
        }
    }
}
