/*
 * Describes one step of a UI animation sequence and drives it. InitAnim puts the target into its
 * starting state and sets the duration for the chosen type. PlayAnim then activates the target and
 * hands a position, scale or alpha tween to UIAnimCenter, keyed by the target's instance ID, with
 * CallBack as the completion hook. The Animation and PanelPopUp types are handed to a UIAnimCtrl
 * on the target instead. InitAnim must run before PlayAnim, because the slide and fade endpoints
 * are only captured there.
 */
using UnityEngine;

[System.Serializable]
public class UIAnimInfo
{
    public bool isWaitForLast = false; // 是否等上一个动画播放完毕
    public float delayTime = 0; // 上一个动画播放完毕后 再延迟此时间
    public Transform transTarget; // 控制谁
    public UIAnimCtrl animCtrl;
    public UIAnimType animType; // 动画类型

    /// <summary>
    /// Passed unchanged to every UIAnimCenter.StartAnim call.
    /// </summary>
    public bool isLoop;
    /// <summary>
    /// InitAnim overwrites this for every type except Animation, where the inspector value stays.
    /// </summary>
    public float animTime = 1;

    public UIWidget widget;
    public UIPanel panel;
    public Animation animation;

    /// <summary>
    /// -1 marks "not captured yet", and the setter accepts only the first value. Example: the first
    /// FadeIn InitAnim records alpha 0.8 and then sets the widget to 0; a second InitAnim reads 0,
    /// but the setter ignores it, so the fade still ends at 0.8.
    /// </summary>
    private float m_alphaFade = -1;
    public float alphaFade
    {
        set
        {
            if (m_alphaFade == -1)
            {
                m_alphaFade = value;
            }
        }
        get
        {
            return m_alphaFade;
        }
    }

    /// <summary>
    /// Like alphaFade, this is write-once with (-1,-1,-1) as the unset marker, so a replay keeps
    /// the slide positions found on the first InitAnim, even though the target was moved off its
    /// resting place.
    /// </summary>
    private Vector3 m_constFromPos = Vector3.one * -1;
    public Vector3 constFromPos
    {
        set
        {
            if (m_constFromPos == Vector3.one * -1)
            {
                m_constFromPos = value;
            }
        }
        get
        {
            return m_constFromPos;
        }
    }

    private Vector3 m_constToPos = Vector3.one * -1;
    public Vector3 constToPos
    {
        set
        {
            if (m_constToPos == Vector3.one * -1)
            {
                m_constToPos = value;
            }
        }
        get
        {
            return m_constToPos;
        }
    }
    /// <summary>
    /// Reset by InitAnim and set by CallBack; UIAnimManager reads it to hold steps that wait for
    /// this one and to detect the end of the sequence.
    /// </summary>
    public bool isPlayOver;
    /// <summary>
    /// Endpoints used only by the PosToPosFlat and PosToPosElastic types.
    /// </summary>
    public Vector3 fromPos;
    public Vector3 toPos;
    public void InitAnim()
    {
        isPlayOver = false;
        switch (animType)
        {
            case UIAnimType.TopIn:
                // Slide-ins record the resting position as the end, offset 200 units for the
                // start, and move the target there at once. Example: resting at (0,0,0), TopIn
                // slides from (0,200,0) to (0,0,0).
                Vector3 tempPos = transTarget.localPosition;
                constToPos = tempPos;
                tempPos.y += 200;
                constFromPos = tempPos;
                transTarget.localPosition = constFromPos;
                animTime = 1;
                break;
            case UIAnimType.BottomIn:
                tempPos = transTarget.localPosition;
                constToPos = tempPos;
                tempPos.y -= 200;
                constFromPos = tempPos;
                transTarget.localPosition = constFromPos;
                animTime = 1;
                break;
            case UIAnimType.LeftIn:
                tempPos = transTarget.localPosition;
                constToPos = tempPos;
                tempPos.x -= 200;
                constFromPos = tempPos;
                transTarget.localPosition = constFromPos;
                animTime = 1;
                break;
            case UIAnimType.RightIn:
                tempPos = transTarget.localPosition;
                constToPos = tempPos;
                tempPos.x += 200;
                constFromPos = tempPos;
                transTarget.localPosition = constFromPos;
                animTime = 1;
                break;

            // These types jump to fromPos; the write-once endpoints are not used.
            case UIAnimType.PosToPosFlat:
            case UIAnimType.PosToPosElastic:
                transTarget.localPosition = fromPos;
                animTime = 1;
                break;
            // Only one axis is collapsed here, but PlayAnim starts all three pop-up types from a
            // uniform scale of 0.005, so the difference shows only before play.
            case UIAnimType.PopUpWidth0_100:
                tempPos = transTarget.localScale;
                tempPos.x = 0;
                transTarget.localScale = tempPos;
                animTime = 0.3f;
                break;
            case UIAnimType.PopUpHeight0_100:
                tempPos = transTarget.localScale;
                tempPos.y = 0;
                transTarget.localScale = tempPos;
                animTime = 0.3f;
                break;
            case UIAnimType.PopUp0_100:
                transTarget.localScale = Vector3.zero;
                animTime = 0.3f;
                break;
            // These start from normal scale; PlayAnim supplies only the end scale.
            case UIAnimType.PopUp100_120_100:
            case UIAnimType.PopUp100_300:
            case UIAnimType.PopUpBounce:
                transTarget.localScale = Vector3.one;
                animTime = 0.5f;
                break;
            // Hidden until PlayAnim, which shows it again and shrinks it from 10 times size to
            // normal.
            case UIAnimType.BeatIn:
                transTarget.gameObject.SetActive(false);
                animTime = 0.5f;
                break;
            // Fade types reuse or add a UIWidget so there is an alpha to drive; FadeIn captures
            // the current alpha as its end value and then hides the widget.
            case UIAnimType.FadeIn:
                widget = transTarget.GetComponent<UIWidget>();
                if (widget == null)
                {
                    widget = transTarget.gameObject.AddComponent<UIWidget>();
                }
                alphaFade = widget.alpha;
                widget.alpha = 0;
                animTime = 0.5f;
                break;
            // Captures the alpha to fade from but leaves the widget visible until play.
            case UIAnimType.FadeOut:
                widget = transTarget.GetComponent<UIWidget>();
                if (widget == null)
                {
                    widget = transTarget.gameObject.AddComponent<UIWidget>();
                }
                alphaFade = widget.alpha;
                animTime = 0.5f;
                break;
            case UIAnimType.FadeBreath:
                widget = transTarget.GetComponent<UIWidget>();
                if (widget == null)
                {
                    widget = transTarget.gameObject.AddComponent<UIWidget>();
                }
                // Sets the widget to full alpha and offers 1 to the write-once setter, which keeps
                // 1 only if nothing was captured before.
                alphaFade = widget.alpha = 1;
                animTime = 2;
                break;
            case UIAnimType.PanelPopUp:
                panel = transTarget.GetComponent<UIPanel>();
                if (panel == null)
                {
                    panel = transTarget.gameObject.AddComponent<UIPanel>();
                }
                // Soft clipping with a rect 1 unit wide and 1500 high around the centre; the
                // motion is left to UIAnimCtrl in PlayAnim.
                panel.clipping = UIDrawCall.Clipping.SoftClip;
                panel.SetRect(0, 0, 1, 1500);//setclip
                animTime = 0.5f;
                break;
            case UIAnimType.Animation:
                // Only caches the component; animTime is left as set in the inspector.
                animation = transTarget.GetComponent<Animation>();
                break;
            default:
                break;
        }
    }

    public void PlayAnim()
    {
        // Steps such as BeatIn deactivate the target in InitAnim, so it is shown again before any
        // tween starts.
        if (!transTarget.gameObject.activeSelf)
        {
            transTarget.gameObject.SetActive(true);
        }

        switch (animType)
        {
            case UIAnimType.LeftIn:
            case UIAnimType.RightIn:
            case UIAnimType.TopIn:
            case UIAnimType.BottomIn:
                // Slides from the captured start to the captured rest position with ease-out over
                // animTime.
                UIAnimCenter.StartAnim(transTarget.GetInstanceID(), transTarget, constFromPos, constToPos, CurveMethod.Pos_EaseOut, animTime, CallBack, isLoop);
                break;
            case UIAnimType.PosToPosFlat:
                UIAnimCenter.StartAnim(transTarget.GetInstanceID(), transTarget, fromPos, toPos, CurveMethod.Pos_EaseOut, animTime, CallBack, isLoop);
                break;
            case UIAnimType.PosToPosElastic:
                UIAnimCenter.StartAnim(transTarget.GetInstanceID(), transTarget, fromPos, toPos, CurveMethod.Pos_EaseOutElastic, animTime, CallBack, isLoop);
                break;

            case UIAnimType.PopUpWidth0_100:
            case UIAnimType.PopUpHeight0_100:
            case UIAnimType.PopUp0_100:
                // Starts from 0.005 rather than 0 for all three pop-up types.
                UIAnimCenter.StartAnim(transTarget.GetInstanceID(), transTarget, Vector3.one * 0.005f, Vector3.one, CurveMethod.Scale_Appear, animTime, CallBack, isLoop);
                break;
            case UIAnimType.PopUp100_300:
                // This overload gets only the end scale of 3; InitAnim reset the scale to 1
                // beforehand.
                UIAnimCenter.StartAnim(transTarget.GetInstanceID(), transTarget, Vector3.one * 3f, CurveMethod.Scale_EastOut, animTime, CallBack, isLoop);
                break;
            case UIAnimType.PopUp100_120_100:
                UIAnimCenter.StartAnim(transTarget.GetInstanceID(), transTarget, Vector3.one, CurveMethod.Scale_Jump, animTime, CallBack, isLoop);
                break;
            case UIAnimType.PopUpBounce:
                UIAnimCenter.StartAnim(transTarget.GetInstanceID(), transTarget, Vector3.one, CurveMethod.Scale_Bounce, animTime, CallBack, isLoop);
                break;
            case UIAnimType.BeatIn:
                transTarget.gameObject.SetActive(true);
                UIAnimCenter.StartAnim(transTarget.GetInstanceID(), transTarget, Vector3.one * 10.0f, Vector3.one, CurveMethod.Scale_EastIn, animTime, CallBack, isLoop);
                break;
            case UIAnimType.FadeIn:
                // FadeIn goes from 0 to the captured alpha, FadeOut from the captured alpha to 0
                // linearly, and FadeBreath uses the breath curve between 0 and the captured value.
                UIAnimCenter.StartAnim(transTarget.GetInstanceID(), transTarget, 0, alphaFade, CurveMethod.Alpha_EaseOut, animTime, CallBack, isLoop);
                break;
            case UIAnimType.FadeOut:
                UIAnimCenter.StartAnim(transTarget.GetInstanceID(), transTarget, alphaFade, 0, CurveMethod.Alpha_Linear, animTime, CallBack, isLoop);
                break;
            case UIAnimType.FadeBreath:
                UIAnimCenter.StartAnim(transTarget.GetInstanceID(), transTarget, 0, alphaFade, CurveMethod.Alpha_Breath, animTime, CallBack, isLoop);
                break;
            case UIAnimType.Animation:
            case UIAnimType.PanelPopUp:
                // Reuses or adds a UIAnimCtrl on the target and gives it this info before its
                // InitAnim, which then handles the step itself.
                animCtrl = transTarget.GetComponent<UIAnimCtrl>();
                if (animCtrl == null)
                {
                    animCtrl = transTarget.gameObject.AddComponent<UIAnimCtrl>();
                }
                animCtrl.animInfo = this;
                animCtrl.InitAnim();
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Stops any UIAnimCenter tween keyed by the target; does nothing when there is no target.
    /// </summary>
    public void Clear()
    {
        if (transTarget != null)
        {
            UIAnimCenter.StopAnim(transTarget.GetInstanceID());
        }
    }

    /// <summary>
    /// The completion hook given to every UIAnimCenter.StartAnim call.
    /// </summary>
    void CallBack()
    {
        isPlayOver = true;
    }
}
