/*
 * Plays a storytelling card. `Show` slides the top and bottom parts in and fades in a black
 * background, and the text stays hidden until the top tween ends. Clicks are ignored until that
 * point, gated by `isBgTweenFinished`. The first later click completes the typing; the next one
 * reverses the slide and, when it ends, advances through `dialoguePanel`.
 */
using UnityEngine;

public class DialogueStorytellingCtrl : MonoBehaviour {

    public DialoguePanel dialoguePanel;
    public UILabel labelText;
    public TypewriterEffectEx typeEffect;
	public TweenAlpha bgTweener;
	public GameObject closeTip;

    public TweenPosition tweenUp;       //上面
    public TweenPosition tweenDown;     //下面
    public TweenAlpha blackBg;          //黑色背景
    bool isBgTweenFinished = false;
    //ＵＩ效果
	public void Show(DialogueTemplateVO tmpl){
		isBgTweenFinished = false;

		// The callback is added before replay and removed inside `FirstTweenFinish`, so it runs
		// once per `Show`.
		tweenUp.AddOnFinished(new EventDelegate(FirstTweenFinish));
		tweenUp.ResetToBeginning();
        tweenUp.PlayForward();

		tweenDown.ResetToBeginning();
		tweenDown.PlayForward();

		blackBg.gameObject.SetActive(true);
		blackBg.ResetToBeginning();
		blackBg.PlayForward();

        // Stops any earlier typing and hides the label so no text shows while the panels slide.
        typeEffect.Finish();
		labelText.gameObject.SetActive (false);
		labelText.text = StormLocalization.Get(tmpl.textID);
	}

    private void FirstTweenFinish()
    {
        tweenUp.RemoveOnFinished(new EventDelegate(FirstTweenFinish));
        isBgTweenFinished = true;
        closeTip.SetActive(true);
        labelText.gameObject.SetActive(true);
        typeEffect.ResetToBeginning();
        isBgTweenFinished = true;
    }
        
    public void OnClick()
    {
		if (!isBgTweenFinished)
			return;
		
		if (typeEffect.isActive){
			typeEffect.Finish();
            return;
		}
        TweenUpAndDownBg();
    }

    void TweenUpAndDownBg()
    {
        blackBg.gameObject.SetActive(false);
        labelText.gameObject.SetActive(false);
        // The end handler is attached to the top tween only; the bottom tween reverses alongside
        // it.
        tweenUp.AddOnFinished(new EventDelegate(OnClickTweenEnd));
		tweenUp.PlayReverse();
		tweenDown.PlayReverse();
    }

    void OnClickTweenEnd()
    {
        tweenUp.RemoveOnFinished(new EventDelegate(OnClickTweenEnd));
		// If typing is running again when the reverse ends, it is completed instead of advancing.
		if (typeEffect.isActive){
			typeEffect.Finish();
			return;
		}
        dialoguePanel.OnWordsClicked();
    }

}
