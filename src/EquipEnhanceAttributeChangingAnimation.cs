/*
 * Plays a timed animation over up to three rows, a main value and two attributes, each with a
 * current value label and a delta label. Play stores the values through ShowValue, which writes
 * each current value and sets up its delta label (sign, green or red, hidden at zero, alpha 0,
 * placed from an anchor), then enters Starting. Update then steps a status machine from Starting
 * through Holding, Moving, Ending and Trailer back to Idle, each phase timed by its own duration
 * on a timer that ChangeStatus zeroes. In turn, the deltas fade in, wait, slide toward the value
 * labels while fading out, and then the value labels count toward value plus delta. The int and
 * float overloads fill separate fields, and animationType picks which set the phases read: Equip
 * the int fields, Ornament the float fields with a percent sign.
 */
using UnityEngine;

public class EquipEnhanceAttributeChangingAnimation : MonoBehaviour
{
    /// <summary>
    /// Equip shows plain numbers and reads the int fields; Ornament adds "%" and reads the float
    /// fields.
    /// </summary>
    public enum EmAttributeType
    {
        Equip = 0,
        Ornament,
    }

    private enum EmMyStatus
    {
        Idle = 0,
        Starting,
        Holding,
        Moving,
        Ending,
        Trailer,
    }
    
    /// <summary>
    /// ChangeStatus invokes this callback with no arguments.
    /// </summary>
    public delegate void AttPlayedEndDelegate(params object[] paras);

    public EmAttributeType animationType = EmAttributeType.Equip;

    public UILabel LvLabel;
    public UILabel Att1Label;
    public UILabel Att2Label;

    public Transform LvDeltaAnchor;
    public Transform Att1DeltaAnchor;
    public Transform Att2DeltaAnchor;
    /// <summary>
    /// Extra x offset added to each anchor's local x when a delta label is placed.
    /// </summary>
    public int LvDeltaAnchorValue;
    public int Att1DeltaAnchorValue;
    public int Att2DeltaAnchorValue;

    public UILabel LvCurValueLabel;
    public UILabel Att1CurValueLabel;
    public UILabel Att2CurValueLabel;

    /// <summary>
    /// Seconds for the delta labels to fade in during Starting.
    /// </summary>
    public float startingTime = 0.3f;
    public float startingAlpha = 0.7f;
    public float startingScale = 1.3f;

    public float holdingTime = 0.5f;
    public float movingTime = 1.0f;
    /// <summary>
    /// Seconds spent in Trailer; at the default 0, the first Trailer update moves on to Idle.
    /// </summary>
    public float trailerTime;

    /// <summary>
    /// Seconds the value labels take to count from the old value to the new one during Ending.
    /// </summary>
    public float destScaleColorfyTime = 0.4f;
    public float deststartScale = 1.3f;

    /// <summary>
    /// When false, delta labels fade out in place instead of sliding.
    /// </summary>
    public bool enableAttributeDeltaLabelMove = true;

    private EmMyStatus myStatus = EmMyStatus.Idle;
    /// <summary>
    /// Seconds elapsed in the current phase; zeroed on every status change.
    /// </summary>
    private float timer = 0;

    private bool isInited = false;

    //主属性差值相对位移矢量
    private Vector3 levelMoveVector = Vector3.zero;
    //第一项附属属性差值相对位移矢量
    private Vector3 att1MoveVector = Vector3.zero;
    //第二项附属属性差值相对位移矢量
    private Vector3 att2MoveVector = Vector3.zero;

    //主属性差值Label初始位置
    private Vector3 LvLabelOrgPos;
    //第一项附属属性差值Label初始位置
    private Vector3 Att1LabelOrgPos;
    //第二项附属属性差值Label初始位置
    private Vector3 Att2LabelOrgPos;

    //当前主属性
    private int LvCurValue = 0;
    //当前第一项附属属性
    private int Att1CurValue = 0;
    //当前第二项附属属性
    private int Att2CurValue = 0;
    //主属性差值
    private int LvAddValue = 0;
    //第一项附属属性差值
    private int Att1AddValue = 0;
    //第二项附属属性差值
    private int Att2AddValue = 0;

    //当前主属性
    private float LvCurValueFloat = 0;
    //当前第一项附属属性
    private float Att1CurValueFloat = 0;
    //当前第二项附属属性
    private float Att2CurValueFloat = 0;
    //主属性差值
    private float LvAddValueFloat = 0;
    //第一项附属属性差值
    private float Att1AddValueFloat = 0;
    //第二项附属属性差值
    private float Att2AddValueFloat = 0;

    //测试-1
    public bool testBtn = false;
    /// <summary>
    /// When testBtn is ticked, Update plays once with values 101, 102 and 103 and these deltas,
    /// then clears the flag.
    /// </summary>
    public int testAtt1 = 0;
    public int testLv = 0;
    public int testAtt2 = 0;
    public int testMagr = 0;
    //测试-1

    AttPlayedEndDelegate aniPlayEndCallback = null;

    #region Public Methods
    /// <summary>
    /// Calling Play during Starting does not restart the fade, because ChangeStatus ignores a
    /// switch to the current status.
    /// </summary>
    public void Play(int lv, int value1, int value2,
                        int lvDelta, int value1Delta, int value2Delta,
                        AttPlayedEndDelegate endCallback)
    {
        if (!this.isInited)
        {
            Init();
        }

        ShowValue(lv, value1, value2, lvDelta, value1Delta, value2Delta);
        ChangeStatus(EmMyStatus.Starting);

        // Stored after the status change; that is safe because the callback only fires when
        // Trailer is entered.
        this.aniPlayEndCallback = endCallback;
    }

    /// <summary>
    /// Same flow as the int overload, but fills the float fields, which the phases read only when
    /// animationType is not Equip.
    /// </summary>
    public void Play(float lv, float value1, float value2,
                        float lvDelta, float value1Delta, float value2Delta,
                        AttPlayedEndDelegate endCallback)
    {
        if (!this.isInited)
        {
            Init();
        }

        ShowValue(lv, value1, value2, lvDelta, value1Delta, value2Delta);
        ChangeStatus(EmMyStatus.Starting);

        this.aniPlayEndCallback = endCallback;
    }

    /// <summary>
    /// Fills only the int fields; the delta labels start at alpha 0, so they stay invisible until
    /// Starting fades them in.
    /// </summary>
    public void ShowValue(int lv, int value1, int value2,
                        int lvDelta, int value1Delta, int value2Delta)
    {
        LvCurValue = lv;
        LvAddValue = lvDelta;
        Att1CurValue = value1;
        Att1AddValue = value1Delta;
        Att2CurValue = value2;
        Att2AddValue = value2Delta;

        float startAlpha = 0;

        #region 附属属性
        if (Att1CurValueLabel != null && Att1Label != null)
        {
            SetAttributeValues(value1, value1Delta,
                                Att1CurValueLabel, Att1Label,
                                ref Att1LabelOrgPos, Att1DeltaAnchor, Att1DeltaAnchorValue,
                                startAlpha);
        }

        if (Att2CurValueLabel != null && Att2Label != null)
        {
            SetAttributeValues(value2, value2Delta,
                                Att2CurValueLabel, Att2Label,
                                ref Att2LabelOrgPos, Att2DeltaAnchor, Att2DeltaAnchorValue,
                                startAlpha);
        }
        #endregion

        //主属性
        if (LvCurValueLabel != null && LvLabel != null)
        {
            SetAttributeValues(lv, lvDelta,
                                LvCurValueLabel, LvLabel,
                                ref LvLabelOrgPos, LvDeltaAnchor, LvDeltaAnchorValue,
                                startAlpha);
        }
    }

    /// <summary>
    /// The float version; the value and delta text use default float formatting, so 2.5 appears as
    /// "2.5".
    /// </summary>
    public void ShowValue(float lv, float value1, float value2,
                        float lvDelta, float value1Delta, float value2Delta)
    {
        LvCurValueFloat = lv;
        LvAddValueFloat = lvDelta;
        Att1CurValueFloat = value1;
        Att1AddValueFloat = value1Delta;
        Att2CurValueFloat = value2;
        Att2AddValueFloat = value2Delta;

        float startAlpha = 0;

        #region 附属属性
        if (Att1CurValueLabel != null && Att1Label != null)
        {
            SetAttributeValuesFloat(value1, value1Delta,
                                Att1CurValueLabel, Att1Label,
                                ref Att1LabelOrgPos, Att1DeltaAnchor, Att1DeltaAnchorValue,
                                startAlpha);
        }

        if (Att2CurValueLabel != null && Att2Label != null)
        {
            SetAttributeValuesFloat(value2, value2Delta,
                                Att2CurValueLabel, Att2Label,
                                ref Att2LabelOrgPos, Att2DeltaAnchor, Att2DeltaAnchorValue,
                                startAlpha);
        }
        #endregion

        //主属性
        if (LvCurValueLabel != null && LvLabel != null)
        {
            SetAttributeValuesFloat(lv, lvDelta,
                                LvCurValueLabel, LvLabel,
                                ref LvLabelOrgPos, LvDeltaAnchor, LvDeltaAnchorValue,
                                startAlpha);
        }
    }
    #endregion

    #region Private Methods
    /// <summary>
    /// Runs once; records each delta label's world position and the vector from it to its value
    /// label, which Moving slides along.
    /// </summary>
    private void Init()
    {
        if (this.isInited)
        {
            return;
        }

        //级
        if(LvCurValueLabel != null)
        {
            LvLabelOrgPos = LvLabel.transform.position;
            // A delta label at (2,0,0) and a value label at (5,0,0) give a vector of (3,0,0).
            levelMoveVector = LvCurValueLabel.transform.position - LvLabelOrgPos;
        }

        //附属属性
        if (Att1CurValueLabel != null)
        {
            Att1LabelOrgPos = Att1Label.transform.position;
            att1MoveVector = Att1CurValueLabel.transform.position - Att1LabelOrgPos;
        }

        if (Att2CurValueLabel != null)
        {
            Att2LabelOrgPos = Att2Label.transform.position;
            att2MoveVector = Att2CurValueLabel.transform.position - Att2LabelOrgPos;
        }


        this.isInited = true;
    }

	/// <summary>
	/// Each phase adds the frame time, does that phase's per-frame work, and switches once the
	/// timer reaches the phase's duration.
	/// </summary>
	void Update ()
    {
        #region 测试
        if (testBtn)
        {
            // Test path; it runs instead of the normal phase step for that frame.
            Play(101, 102, 103
                , testLv, testAtt1, testAtt2
                , null);
            testBtn = false;
            return;
        }
        #endregion

        switch (this.myStatus)
        {
            case EmMyStatus.Idle:
                break;
            case EmMyStatus.Starting:
                timer += Time.deltaTime;
                Starting();

                if (timer >= startingTime)
                {
                    ChangeStatus(EmMyStatus.Holding);
                }
                break;
            // Nothing is drawn while holding; the deltas stay fully visible.
            case EmMyStatus.Holding:
                timer += Time.deltaTime;

                if (timer >= holdingTime)
                {
                    ChangeStatus(EmMyStatus.Moving);
                }
                break;
            case EmMyStatus.Moving:
                timer += Time.deltaTime;
                MoveAttributeDeltaLabels();

                if (timer >= movingTime)
                {
                    ChangeStatus(EmMyStatus.Ending);
                }
                break;
            // Counts the value labels toward their new values.
            case EmMyStatus.Ending:
                timer += Time.deltaTime;
                Ending();

                if (timer >= destScaleColorfyTime)
                {
                    ChangeStatus(EmMyStatus.Trailer);
                }
                break;
            // Enters Idle once trailerTime has passed.
            case EmMyStatus.Trailer:
                timer += Time.deltaTime;
                Trailer();

                if (timer >= trailerTime)
                {
                    ChangeStatus(EmMyStatus.Idle);
                }
                break;
            default:
                break;
        }
	}

    /// <summary>
    /// Deactivates every delta label that is assigned.
    /// </summary>
    public void HideDeltaLabels()
    {
        if (Att1Label != null)
        {
            Att1Label.gameObject.SetActive(false);
        }
        if (Att2Label != null)
        {
            Att2Label.gameObject.SetActive(false);
        }
        if(LvLabel != null)
        {
            LvLabel.gameObject.SetActive(false);
        }
    }

    public bool IsPlaying()
    {
        // Also true during Trailer, after the end callback has already fired.
        return myStatus != EmMyStatus.Idle;
    }

    public void Stop()
    {
        // Jumps straight to Idle without ChangeStatus, so no callback fires and labels keep their
        // current alpha, position and text.
        myStatus = EmMyStatus.Idle;
    }
    #endregion

    #region Private Methods
    private void ChangeStatus(EmMyStatus newStatus)
    {
        // Re-entering the current status does nothing, not even a timer reset.
        if (newStatus == myStatus)
        {
            return;
        }

        timer = 0;

        if (newStatus == EmMyStatus.Starting)
        {
            // Applies the first frame at once; with timer 0 the alpha is 0.
            Starting();
        }
        else if (newStatus == EmMyStatus.Trailer)
        {
            if(aniPlayEndCallback != null)
            {
                // Runs before myStatus changes, so inside the callback IsPlaying still returns
                // true.
                aniPlayEndCallback();
            }
        }

        myStatus = newStatus;
    }

    #region 动画
    //出现阶段动画
    private void Starting()
    {
        // With startingTime 0.3, a timer of 0.15 gives alpha 0.5; once the timer reaches the
        // duration, alpha is 1.
        float alpha = 1;
        if (timer < startingTime)
        {
            alpha = timer / startingTime;
        }

        // Only rows with a non-zero delta are touched; SetDeltaLabel has already hidden the
        // others.
        if (animationType == EmAttributeType.Equip)
        {
            //主属性
            if(LvAddValue != 0)
            {
                LvLabel.alpha = alpha;
            }
            

            if (Att1AddValue != 0)
            {
                Att1Label.alpha = alpha;
            }

            if (Att2AddValue != 0)
            {
                Att2Label.alpha = alpha;
            }
        } 
        else
        {
            if (LvAddValueFloat != 0)
            {
                LvLabel.alpha = alpha;
            }


            if (Att1AddValueFloat != 0)
            {
                Att1Label.alpha = alpha;
            }

            if (Att2AddValueFloat != 0)
            {
                Att2Label.alpha = alpha;
            }
        }
    }

    //飘动动画
    private void MoveAttributeDeltaLabels()
    {
        // With movingTime 1 and a timer of 0.25, the label sits a quarter of the way along its
        // vector at alpha 0.75.
        float factor = 1;
        if (timer < movingTime)
        {
            factor = timer / movingTime;
        }
        float alpha = 1 - factor;

        if (animationType == EmAttributeType.Equip)
        {
            #region 主属性
            if(LvAddValue != 0)
            {
                if (enableAttributeDeltaLabelMove)
                {
                    this.LvLabel.transform.position = LvLabelOrgPos + levelMoveVector * factor;
                }
                this.LvLabel.alpha = alpha;
            }
            #endregion

            #region 附属属性1
            if (Att1AddValue != 0)
            {
                if (enableAttributeDeltaLabelMove)
                {
                    Att1Label.transform.position = Att1LabelOrgPos + att1MoveVector * factor;
                }
                Att1Label.alpha = alpha;
            }

            if (Att2AddValue != 0)
            {
                if (enableAttributeDeltaLabelMove)
                {
                    Att2Label.transform.position = Att2LabelOrgPos + att2MoveVector * factor;
                }
                Att2Label.alpha = alpha;
            }
            #endregion
        }
        else
        {
            #region 主属性
            if (LvAddValueFloat != 0)
            {
                if (enableAttributeDeltaLabelMove)
                {
                    this.LvLabel.transform.position = LvLabelOrgPos + levelMoveVector * factor;
                }
                this.LvLabel.alpha = alpha;
            }
            #endregion

            #region 附属属性
            if (Att1AddValueFloat != 0)
            {
                if (enableAttributeDeltaLabelMove)
                {
                    Att1Label.transform.position = Att1LabelOrgPos + att1MoveVector * factor;
                }
                Att1Label.alpha = alpha;
            }

            if (Att2AddValueFloat != 0)
            {
                if (enableAttributeDeltaLabelMove)
                {
                    Att2Label.transform.position = Att2LabelOrgPos + att2MoveVector * factor;
                }
                Att2Label.alpha = alpha;
            }
            #endregion
        }
        
    }

    private void Ending()
    {
        // Factor goes from 0 to 1 across destScaleColorfyTime.
        float factor = 1;


        if (timer < destScaleColorfyTime)
        {
            factor = timer / destScaleColorfyTime;
        }

        if (animationType == EmAttributeType.Equip)
        {
            #region 主属性
            if(LvAddValue != 0)
            {
                // Truncated toward zero: a value of 100 with delta 7 at factor 0.5 shows 103.
                LvCurValueLabel.text = ((int)(this.LvCurValue + LvAddValue * factor)).ToString();
            }
            #endregion

            #region 附属属性
            if (Att1AddValue != 0)
            {
                Att1CurValueLabel.text = ((int)(this.Att1CurValue + Att1AddValue * factor)).ToString();
            }

            if (Att2AddValue != 0)
            {
                Att2CurValueLabel.text = ((int)(this.Att2CurValue + Att2AddValue * factor)).ToString();
            }
            #endregion 
        }
        else
        {
            #region 主属性
            if (LvAddValueFloat != 0)
            {
                // The float branch also truncates to int before adding "%", so 12.9 shows as
                // "12%".
                LvCurValueLabel.text = ((int)(this.LvCurValueFloat + LvAddValueFloat * factor)).ToString() + "%";
            }
            #endregion

            #region 附属属性
            if (Att1AddValueFloat != 0)
            {
                Att1CurValueLabel.text = ((int)(this.Att1CurValueFloat + Att1AddValueFloat * factor)).ToString() + "%";
            }

            if (Att2AddValueFloat != 0)
            {
                Att2CurValueLabel.text = ((int)(this.Att2CurValueFloat + Att2AddValueFloat * factor)).ToString() + "%";
            }
            #endregion
        }
        
    }

    /// <summary>
    /// Trailer does no per-frame work; it only waits out trailerTime.
    /// </summary>
    private void Trailer()
    {
    }

    /// <summary>
    /// Writes the current value, with "%" unless the type is Equip, then sets up the delta label.
    /// </summary>
    private void SetAttributeValues(int attr, int delta, UILabel attLabel, UILabel attrDeltaLabel, ref Vector3 deltaLabelOrgPos, Transform deltaAnchor, int anchorValue,float startAlpha)
    {
        if (attLabel == null || attrDeltaLabel == null)
        {
            return;
        }

        if (animationType == EmAttributeType.Equip)
        {
            attLabel.text = attr.ToString();
        }
        else
        {
            attLabel.text = attr.ToString() + "%";
        }

        SetDeltaLabel(attrDeltaLabel, delta, ref deltaLabelOrgPos, deltaAnchor, anchorValue, startAlpha);
    }

    /// <summary>
    /// Float twin of SetAttributeValues; the value text uses default float formatting.
    /// </summary>
    private void SetAttributeValuesFloat(float attr, float delta, UILabel attLabel, UILabel attrDeltaLabel, ref Vector3 deltaLabelOrgPos, Transform deltaAnchor, int anchorValue, float startAlpha)
    {
        if (attLabel == null || attrDeltaLabel == null)
        {
            return;
        }

        if (animationType == EmAttributeType.Equip)
        {
            attLabel.text = attr.ToString();
        }
        else
        {
            attLabel.text = attr.ToString() + "%";
        }

        SetDeltaLabel(attrDeltaLabel, delta, ref deltaLabelOrgPos, deltaAnchor, anchorValue, startAlpha);
    }

    private void SetDeltaLabel(UILabel label, int value, ref Vector3 deltaLabelOrgPos, Transform anchor, int anchorValue, float startAlpha)
    {
        if (label == null)
        {
            return;
        }
        // A zero delta hides the label and returns before any text, color or position is set.
        if (value == 0)
        {
            label.gameObject.SetActive(false);
            return;
        }
        else
        {
            label.gameObject.SetActive(true);
        }

        // Positive values show as "+ 5" in green; negative values show their magnitude as "- 5" in
        // red.
        if (value > 0)
        {
            if (animationType == EmAttributeType.Equip)
            {
                label.text = string.Format("+ {0}", value);
            }
            else
            {
                label.text = string.Format("+ {0}%", value);
            }
            label.color = new Color(0, 1, 0);
        }
        else if (value < 0)
        {
            if (animationType == EmAttributeType.Equip)
            {
                label.text = string.Format("- {0}", -value);
            }
            else
            {
                label.text = string.Format("- {0}%", -value);
            }
            label.color = new Color(1, 0, 0);
        }

        // Each label starts transparent; Starting raises its alpha.
        label.alpha = startAlpha;
        // Places the label to the right of the anchor by anchorValue plus half its width: anchor x
        // 100, anchorValue 10 and width 40 give x 130. The new world position becomes the slide's
        // starting point.
        if (anchor != null && label != null)
        {
            Vector2 deltaSize = label.localSize;
            Vector3 anchorPos = anchor.localPosition;
            anchorPos.x = anchorPos.x + anchorValue + deltaSize.x * 0.5f;
            label.transform.localPosition = anchorPos;

            deltaLabelOrgPos = label.transform.position;
        }
        else {
            // With no anchor, the label goes back to its stored origin, which undoes the offset
            // left by an earlier Moving phase.
            label.transform.position = deltaLabelOrgPos;
        }
    }

    /// <summary>
    /// Float twin of SetDeltaLabel with the same rules; a delta of 2.5 shows as "+ 2.5" or "+
    /// 2.5%".
    /// </summary>
    private void SetDeltaLabel(UILabel label, float value, ref Vector3 deltaLabelOrgPos, Transform anchor, int anchorValue, float startAlpha)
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
        else
        {
            label.gameObject.SetActive(true);
        }

        if (value > 0)
        {
            if (animationType == EmAttributeType.Equip)
            {
                label.text = string.Format("+ {0}", value);
            }
            else
            {
                label.text = string.Format("+ {0}%", value);
            }
            label.color = new Color(0, 1, 0);
        }
        else if (value < 0)
        {
            if (animationType == EmAttributeType.Equip)
            {
                label.text = string.Format("- {0}", -value);
            }
            else
            {
                label.text = string.Format("- {0}%", -value);
            }
            label.color = new Color(1, 0, 0);
        }

        label.alpha = startAlpha;
        if (anchor != null && label != null)
        {
            Vector2 deltaSize = label.localSize;
            Vector3 anchorPos = anchor.localPosition;
            anchorPos.x = anchorPos.x + anchorValue + deltaSize.x * 0.5f;
            label.transform.localPosition = anchorPos;

            deltaLabelOrgPos = label.transform.position;
        }
        else {
            label.transform.position = deltaLabelOrgPos;
        }
    }

    #endregion
    #endregion
}
