/*
 * Drives one card in a grid of elite-copy cards, from the bean that describes it to its sprites,
 * tint, click handling and two animation chains. SetInfo works out whether the card has just
 * turned from Unopened and either leaves it face-down or shows it face-up with the right gray
 * tint. Clicks go to handleObject through SendMessage. OneByOneDoTween flips the card in two
 * rotation halves and ends in PlayNewOpen. OneOpenDoTween starts a chain of steps (drop, centre
 * and scale, drop again, return home), and each step hooks the next onto a tween's onFinished and
 * unhooks itself. All tweens are lazily added components on this GameObject, and Awake must run
 * first to capture the home position and the original position curve.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Expects iconImg, iconType, bgMask and contents to be assigned in the inspector, since every
/// visual method uses them without null checks.
/// </summary>
public class EliteCopyCardsCtrl : MonoBehaviour
{
    #region Is General
    /// <summary>
    /// Receives the click message named by clickFunctionName; if it is null or the name is empty,
    /// forwarded clicks are dropped.
    /// </summary>
    public GameObject handleObject;
    public string clickFunctionName = "OnClickCard";
    public UISprite iconImg;
    public UISprite iconType;
    public UISprite bgMask;
    public GameObject contents;
    /// <summary>
    /// The bean currently shown; SetInfo compares the previous value with the incoming one to
    /// detect a fresh flip.
    /// </summary>
    public CheckpointBoxBean cardData;
    /// <summary>
    /// True only when the previous bean was Unopened and the new one is not; such a card is left
    /// face-down so the flip animation can reveal it.
    /// </summary>
    public bool isNewOpen = false;
    /// <summary>
    /// When true, gray tinting is applied right away even to a newly opened card, except Box cards,
    /// which then stay untinted.
    /// </summary>
    private bool isGetJoker = false;
    private void Awake()
    {
        // Home position that the last step of the open sequence tweens back to.
        InitPosition = this.transform.localPosition;
        // The type badge is wired to a click, not a hover, and opens the special-event tips.
        UIEventListener.Get(iconType.gameObject).onClick = OnHoverIconType;
        SureTweenPosition();
        // Kept so OneOpenDoTween can put this curve back on the shared position tween before each
        // run.
        InitAnimationCurve = postionTween.animationCurve;
    }
    /// <summary>
    /// Does nothing when no card is set, specialId is 0 or no event template exists; otherwise it
    /// shows the template's localized name and description anchored to this card.
    /// </summary>
    private void OnHoverIconType(GameObject go)
    {
        if(cardData == null || cardData.specialId == 0)
        {
            return;
        }
        ChallengeEventTemplateVO eventVo = ChallengeEventTemplateVODataCenter.GetTemplateVO(cardData.specialId);
        if (eventVo == null)
        {
            return;
        }
        UIItemDetailTipsPanel tipsPanel = UIPanelManagerGlobal.instance.OpenPanel(UIPanelDefine.ITEMPOPTIPS) as UIItemDetailTipsPanel;
        tipsPanel.SetContent(StormLocalization.Get(eventVo.EventNameID), StormLocalization.Get(eventVo.EventDesID), this.transform);
    }
    /// <summary>
    /// Null data only resets the visuals and keeps the old cardData. Unopened data is stored but
    /// the card stays face-down with white tint.
    /// </summary>
    public void SetInfo(CheckpointBoxBean data,bool getJoker = false)
    {
        isGetJoker = getJoker;
        // With no argument ResetObj turns the card to 180 degrees and hides contents, which is the
        // face-down state the early returns below rely on.
        ResetObj();
        if (data != null)
        {
            // The old bean is kept only for the flip comparison below.
            CheckpointBoxBean lastData = cardData;
            cardData = data;

            // Returning here leaves isNewOpen at whatever an earlier call set.
            if (data.status == (int)EnumEliteCopyCardType.Unopened)
            {
                return;
            }
            // A card is newly opened when the data it showed before was still face-down.
            if(lastData == null)
            {
                isNewOpen = false;
            }            
            else if (lastData.status == (int)EnumEliteCopyCardType.Unopened && data.status != (int)EnumEliteCopyCardType.Unopened)
            {
                isNewOpen = true;
            }
            else
            {
                isNewOpen = false;
            }
            // A fresh flip stays at 180 degrees with contents hidden until OneByOneDoTween turns
            // it; anything else is shown face-up at once.
            if (isNewOpen)
            {
                this.transform.localRotation = Quaternion.Euler(0f, 180f, 0f);
                contents.SetActive(false);
            }
            else
            {
                this.transform.localRotation = Quaternion.Euler(0f, 0f, 0f);
                contents.SetActive(true);
            }            
            // The badge shows only for special events, so its click tips are reachable only on
            // those cards.
            iconType.gameObject.SetActive(cardData.status == (int)EnumEliteCopyCardType.SpecialEvent);
            var iconName = GetCardIconName((EnumEliteCopyCardType)cardData.status);
            iconImg.spriteName = iconName;
            if (cardData.status == (int)EnumEliteCopyCardType.SpecialEvent)
            {
                iconType.spriteName = GetSpecialEventIconName((EnumEliteCopySpecialEvent)cardData.specialId);
            }
            // Tint is held back for a fresh flip, because PlayNewOpen applies it after the
            // animation. Example: Unopened to Box with getJoker false gives no tint here, and the
            // gray fades in 1.3 s after the flip ends.
            if(isNewOpen == false || isGetJoker == true)
            {
                switch (cardData.status)
                {
                    case (int)EnumEliteCopyCardType.Box:
                        // A Box card is grayed only when it is shown already open, not as a joker
                        // result.
                        if (isGetJoker == false)
                        {
                            iconImg.color = new Color(0.5f, 0.5f, 0.5f, 1);
                        }
                        break;
                    case (int)EnumEliteCopyCardType.LoseBox:
                    case (int)EnumEliteCopyCardType.NullBox:
                        iconImg.color = new Color(0.5f, 0.5f, 0.5f, 1);
                        break;
                    case (int)EnumEliteCopyCardType.SpecialEvent:
                        // A special event marked 已经失效 gets both a gray badge and a gray icon; any
                        // other isKill value leaves them bright.
                        iconType.gray = (cardData.isKill == (int)EnumEliteCopySpecialEventState.已经失效);
                        if (cardData.isKill == (int)EnumEliteCopySpecialEventState.已经失效)
                        {
                            iconImg.color = new Color(0.5f, 0.5f, 0.5f, 1);
                        }
                        break;
                    case (int)EnumEliteCopyCardType.EliteMonster:
                    case (int)EnumEliteCopyCardType.Boss:
                        // Monster and boss cards gray out only once their isKill equals 已击败.
                        if (cardData.isKill == (int)EnumEliteMonsterState.已击败)
                        {
                            iconImg.color = new Color(0.5f, 0.5f, 0.5f, 1);
                        }
                        break;
                    default:
                        break;
                }
            }
        }
    }
    /// <summary>
    /// Waits the given seconds, then fades the icon to half-brightness over 0.3 s instead of
    /// snapping the colour.
    /// </summary>
    IEnumerator DelaySetCardGray(float time)
    {
        yield return new WaitForSeconds(time);
        TweenColor.Begin(iconImg.gameObject, 0.3f, new Color(0.5f, 0.5f, 0.5f, 1));
    }
    /// <summary>
    /// Unopened and any unlisted status fall through to an empty sprite name.
    /// </summary>
    private string GetCardIconName(EnumEliteCopyCardType stats)
    {
        switch (stats)
        {
            case EnumEliteCopyCardType.Box:
                return "jingying_paimian01_img(1)";
            case EnumEliteCopyCardType.SpecialEvent:
                return "jingying_paimian04_img(1)";
            case EnumEliteCopyCardType.EliteMonster:
                return "jingying_paimian02_img(1)";
            case EnumEliteCopyCardType.Boss:
                return "jingying_paimian03_img(1)";
            case EnumEliteCopyCardType.JokerBox:
                return "jingying_paimian05_img(1)";
            case EnumEliteCopyCardType.HappinessBox:
                return "jingying_paimian08_img(1)";
            case EnumEliteCopyCardType.LoseBox:
                return "jingying_paimian07_img(1)";
            case EnumEliteCopyCardType.NullBox:
                return "jingying_paimian06_img(1)";
        }
        return string.Empty;
    }
    /// <summary>
    /// Event ids without a case get an empty sprite name.
    /// </summary>
    private string GetSpecialEventIconName(EnumEliteCopySpecialEvent eve)
    {
        switch (eve)
        {
            case EnumEliteCopySpecialEvent.EndPointHp:
                return "tmp_biao09_img";
            case EnumEliteCopySpecialEvent.TowerReduce:
                return "tmp_biao07_img";
            case EnumEliteCopySpecialEvent.MonsterWeaken:
                return "tmp_biao06_img";
            case EnumEliteCopySpecialEvent.MoneyHalf:
                return "tmp_biao08_img";
            case EnumEliteCopySpecialEvent.MoneyDouble:
                return "tmp_biao04_img";
        }
        return string.Empty;
    }
    /// <summary>
    /// Forwards the click only for Unopened cards and for EliteMonster or Boss cards not yet 已击败. A
    /// beaten monster shows a localized tip instead, and every other status ignores the click.
    /// </summary>
    public void OnClickCard()
    {
        if(cardData.status == (int)EnumEliteCopyCardType.Unopened)
        {
            sendMessage();
        }
        else if(cardData.status == (int)EnumEliteCopyCardType.EliteMonster || cardData.status == (int)EnumEliteCopyCardType.Boss)
        {
            if(cardData.isKill == (int)EnumEliteMonsterState.已击败)
            {
                UIPopTipsManager.PopText(StormLocalization.Get("EliteCopy_MonsterIsKilled"), true);
                return;
            }
            sendMessage();
        }

    }
    /// <summary>
    /// Passes this controller as the message argument, so the receiver can read cardData and drive
    /// the tweens.
    /// </summary>
    private void sendMessage()
    {
        if (handleObject == null || string.IsNullOrEmpty(clickFunctionName))
        {
            return;
        }

        // DontRequireReceiver keeps Unity from logging an error when handleObject has no such
        // method.
        handleObject.SendMessage(clickFunctionName, this,SendMessageOptions.DontRequireReceiver);
        // Only when the alpha tween still has finish handlers does the card go back face-down and
        // drop this method from them.
        if (alphaTween != null)
        {
            if (alphaTween.onFinished != null)
            {
                if (alphaTween.onFinished.Count > 0)
                {
                    ResetObj();
                    alphaTween.RemoveOnFinished(new EventDelegate(sendMessage));
                }
            }
        }
    }
    #endregion


    /// <summary>
    /// Tween components cached by the Sure methods and shared by every animation path, so settings
    /// left by one path stay until the next path overwrites them.
    /// </summary>
    private TweenRotation rotationTween;
    private TweenPosition postionTween;
    private TweenScale scaleTween;
    private TweenAlpha alphaTween;
    public Vector3 InitPosition;
    private AnimationCurve InitAnimationCurve;
    /// <summary>
    /// Counts steps of the open sequence. Traced from 0: OneOpenDoTween makes it 1, centre finish
    /// 2, scale finish 3, the second OneOpenDoTween 4, second drop finish 5, and the final step
    /// sets it back to 0.
    /// </summary>
    private int cardTweenStep = 0;
    #region Function
    /// <summary>
    /// Each Sure method reuses an existing component or adds one, so the matching field is set once
    /// the method returns.
    /// </summary>
    private void SureTweenRotation()
    {
        if (rotationTween == null)
        {
            rotationTween = this.gameObject.GetComponent<TweenRotation>();
            if (rotationTween == null)
            {
                rotationTween = this.gameObject.AddComponent<TweenRotation>();
            }
        }
    }
    private void SureTweenPosition()
    {
        if(postionTween == null)
        {
            postionTween = this.gameObject.GetComponent<TweenPosition>();
            if (postionTween == null)
            {
                postionTween = this.gameObject.AddComponent<TweenPosition>();
            }
        }
    }
    private void SureTweenAlpha()
    {
        if (alphaTween == null)
        {
            alphaTween = this.gameObject.GetComponent<TweenAlpha>();
            if (alphaTween == null)
            {
                alphaTween = this.gameObject.AddComponent<TweenAlpha>();
            }
        }
    }
    private void SureTweenScale()
    {
        if (scaleTween == null)
        {
            scaleTween = this.gameObject.GetComponent<TweenScale>();
            if (scaleTween == null)
            {
                scaleTween = this.gameObject.AddComponent<TweenScale>();
            }
        }
    }
    /// <summary>
    /// First half of the flip: 180 to 90 degrees in 0.15 s with contents hidden, so the back shows
    /// until the card is edge-on.
    /// </summary>
    public void OneByOneDoTween()
    {
        SureTweenRotation();
        if (rotationTween == null)
        {
            return;
        }
        contents.gameObject.SetActive(false);
        rotationTween.from = new Vector3(0, 180, 0);
        rotationTween.to = new Vector3(0, 90, 0);
        rotationTween.duration = 0.15f;
        // SetOnFinished replaces the tween's existing finish handlers, so only tweenTo90 runs when
        // this half ends.
        rotationTween.SetOnFinished(new EventDelegate(tweenTo90));
        rotationTween.PlayForward();         
    }    
    private void tweenTo90()
    {
        SureTweenRotation();
        if (rotationTween == null)
        {
            return;
        }
        // The handler is removed before the tween is reused, so it cannot fire again when the
        // second half ends.
        rotationTween.RemoveOnFinished(new EventDelegate(tweenTo90));
        // The face is switched on at the edge-on point, so it appears as the card turns from 90 to
        // 0 degrees.
        contents.gameObject.SetActive(true);
        rotationTween.ResetToBeginning();
        rotationTween.from = new Vector3(0, 90, 0);
        rotationTween.to = new Vector3(0, 0, 0);
        rotationTween.duration = 0.15f;
        rotationTween.SetOnFinished(new EventDelegate(PlayNewOpen));
        rotationTween.PlayForward();
    }
    /// <summary>
    /// Runs after the flip. A Box grays after 1.3 s and opens the reward panel if it has rewards,
    /// LoseBox and NullBox gray with no wait, and other statuses get no tint here.
    /// </summary>
    public void PlayNewOpen()
    {
        if (rotationTween != null)
        {
            rotationTween.RemoveOnFinished(new EventDelegate(PlayNewOpen));
        }

        if(cardData.status == (int)EnumEliteCopyCardType.Box)
        {            
            StartCoroutine(DelaySetCardGray(1.3f));
            if (cardData.RewardData.Count > 0)
            {
                UIPanelManagerGlobal.instance.OpenPanel(UIPanelDefine.CommonRewardPanel, cardData.RewardData, EnumRewardType.OneByOne);
            }      
        }
        else if (cardData.status == (int)EnumEliteCopyCardType.LoseBox || cardData.status == (int)EnumEliteCopyCardType.NullBox)
        {
            StartCoroutine(DelaySetCardGray(0.0f));
        }
    }
    /// <summary>
    /// The first call uses the defaults: drop 250 units, alpha 1 to 0 in 0.1 s, then
    /// NewOpenTweenToCenterFinish. NewOpenTweenToScaleFinish calls it again with its own finish
    /// step and alpha 0.5 to 0. The callback is stored only when one is passed, so the second call
    /// keeps the first call's callback.
    /// </summary>
    public void OneOpenDoTween(EventDelegate eveDele = null, float alphaFrom = 1, float alphaTo = 0,Action tweenFinashCallBack = null)
    {
        if(tweenFinashCallBack != null)
        {
            TweenFinashCallBack = tweenFinashCallBack;
        }
        if(cardTweenStep > 3)
        {
            cardTweenStep = 1;
        }
        else
        {
            cardTweenStep++;
        }

        // Raises the widgets above neighbouring cards while animating. Two calls in one sequence
        // add 100, for example bgMask 6 to 56 to 106, until NewOpenTweenFinished sets it back to
        // 6.
        bgMask.depth += 50;
        iconImg.depth += 50;
        if (iconType.gameObject.activeSelf == true)
        {
            iconType.depth += 50;
        }
        bgMask.gameObject.SetActive(false);
        iconImg.gameObject.SetActive(false);
        // The badge is toggled only when it is already active, so a hidden badge stays hidden.
        if (iconType.gameObject.activeSelf == true)
        {
            iconType.gameObject.SetActive(false);
            iconType.gameObject.SetActive(true);
        }        
        bgMask.gameObject.SetActive(true);
        iconImg.gameObject.SetActive(true);

        SureTweenPosition();
        if (postionTween == null)
        {
            return;
        }
        postionTween.animationCurve = InitAnimationCurve;
        postionTween.from = this.transform.localPosition;
        // Targets 250 units below the current spot with z forced to 0; for example (100, 40, 0)
        // tweens to (100, -210, 0).
        postionTween.to = new Vector3(transform.transform.localPosition.x , transform.transform.localPosition.y - 250, 0);
        postionTween.duration = 0.25f;
        postionTween.delay = 0f;
        postionTween.ResetToBeginning();
        postionTween.PlayForward();
        if (eveDele == null)
        {
            postionTween.SetOnFinished(new EventDelegate(NewOpenTweenToCenterFinish));
        }
        else
        {
            postionTween.SetOnFinished(eveDele);
        }

        SureTweenAlpha();
        // If the alpha tween is missing, the drop still plays; only the fade is skipped.
        if (alphaTween == null)
        {
            return;
        }
        alphaTween.from = alphaFrom;
        alphaTween.to = alphaTo;
        alphaTween.duration = 0.1f;
        alphaTween.delay = 0f;
        alphaTween.ResetToBeginning();
        alphaTween.PlayForward();     

    }
    /// <summary>
    /// Second step: shows the card face-up with cleared tint, jumps to the parent's origin, plays
    /// the scale tween with the from and to already set on its component, and fades in from 0 to 1.
    /// </summary>
    private void NewOpenTweenToCenterFinish()
    {        
        cardTweenStep++;
        postionTween.RemoveOnFinished(new EventDelegate(NewOpenTweenToCenterFinish));
        ResetObj(true);
        SureTweenScale();
        this.transform.localPosition = Vector3.zero;
        scaleTween.ResetToBeginning();
        scaleTween.SetOnFinished(new EventDelegate(NewOpenTweenToScaleFinish));
        scaleTween.PlayForward();

        SureTweenAlpha();
        if (alphaTween == null)
        {
            return;
        }
        alphaTween.from = 0;
        alphaTween.to = 1;
        alphaTween.duration = 0.3f;
        alphaTween.delay = 0.05f;
        alphaTween.ResetToBeginning();
        alphaTween.PlayForward() ;
    }
    /// <summary>
    /// Third step: resets the scale to one and drops again from the centre, this time fading from
    /// 0.5.
    /// </summary>
    private void NewOpenTweenToScaleFinish()
    {        
        cardTweenStep++;
        scaleTween.RemoveOnFinished(new EventDelegate(NewOpenTweenToScaleFinish));
        this.transform.localScale = Vector3.one;
        OneOpenDoTween(new EventDelegate(NewOpenTweenToBottomSecondFinish),0.5f,0f);
    }
    /// <summary>
    /// Called once the whole open sequence ends. It is never cleared, so a later run without a new
    /// callback calls it again.
    /// </summary>
    private Action TweenFinashCallBack;
    /// <summary>
    /// Fourth step: snaps x to the home column while keeping y, then tweens home with alpha 0.5 to
    /// 1. Example: home (120, 80, 0) and card at (0, -250, 0) snaps to (120, -250, 0), then moves
    /// to (120, 80, 0).
    /// </summary>
    private void NewOpenTweenToBottomSecondFinish()
    {        
        cardTweenStep++;
        postionTween.RemoveOnFinished(new EventDelegate(NewOpenTweenToBottomSecondFinish));
        this.transform.localPosition = new Vector3(InitPosition.x, this.transform.localPosition.y, 0);
        postionTween.from = this.transform.localPosition;
        postionTween.to = InitPosition;
        postionTween.duration = 0.25f;
        postionTween.delay = 0f;
        postionTween.ResetToBeginning();
        postionTween.PlayForward();
        postionTween.SetOnFinished(new EventDelegate(NewOpenTweenFinished));

        SureTweenAlpha();
        if (alphaTween == null)
        {
            return;
        }
        alphaTween.from = 0.5f;
        alphaTween.to = 1;
        alphaTween.duration = 0.1f;
        alphaTween.delay = 0.05f;
        alphaTween.ResetToBeginning();
        alphaTween.PlayForward();
    }
    /// <summary>
    /// Final step: resets the step counter, puts the depths back to the fixed 6, 7 and 8 no matter
    /// how often they were raised, and then runs the stored callback.
    /// </summary>
    private void NewOpenTweenFinished()
    {        
        cardTweenStep = 0;
        bgMask.depth = 6;
        iconImg.depth = 7;
        iconType.depth = 8;
        bgMask.gameObject.SetActive(false);
        iconImg.gameObject.SetActive(false);
        if (iconType.gameObject.activeSelf == true)
        {
            iconType.gameObject.SetActive(false);
            iconType.gameObject.SetActive(true);
        }
        bgMask.gameObject.SetActive(true);
        iconImg.gameObject.SetActive(true);

        if(TweenFinashCallBack != null)
        {
            TweenFinashCallBack();
        }
    }
    /// <summary>
    /// General move on the shared position tween. The worldSpace flag set here stays on that tween
    /// for later animations.
    /// </summary>
    public void DoTweenPos(float duration, float delay,Vector3 pos,bool worldSpace)
    {        
        SureTweenPosition();
        postionTween.from = this.transform.localPosition;
        postionTween.to = pos;
        postionTween.duration = duration;
        postionTween.worldSpace = worldSpace;
        postionTween.delay = delay;
        postionTween.ResetToBeginning();
        postionTween.PlayForward();
    }
    /// <summary>
    /// Clears icon offset, scale, tint and badge gray. isOpenState picks face-up (0 degrees,
    /// contents shown) or face-down (180 degrees, contents hidden).
    /// </summary>
    public void ResetObj(bool isOpenState = false)
    {
        iconImg.transform.localPosition = Vector2.zero;
        iconImg.transform.localScale = Vector3.one;
        iconImg.color = new Color(1, 1, 1, 1);
        iconType.gray = false;
        iconImg.gameObject.SetActive(false);
        iconImg.gameObject.SetActive(true);
        if (isOpenState)
        {
            this.transform.localRotation = Quaternion.Euler(0, 0, 0);
            contents.gameObject.SetActive(true);
        }
        else
        {
            this.transform.localRotation = Quaternion.Euler(0, 180, 0);
            contents.gameObject.SetActive(false);
        }
    }
    #endregion
}
