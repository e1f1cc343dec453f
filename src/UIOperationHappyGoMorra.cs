/*
 * Rock-paper-scissors panel for the favor hero. Opening it shows the favor bar, the hero icon and
 * the win reward, then plays the hide-result animation. The player's pick is sent by the item.
 * StartShowMarraResult then plays an animation with both hands set to rock, and afterwards
 * ShowResult shows the stored left and right choices and the updated favor. The panel cannot close
 * until a result has been shown.
 */
using UnityEngine;

public class UIOperationHappyGoMorra : UIPanelCtrlBase {

	public UIIconCtrl heroIconCtrl;
	public UISlider impressionSliderCtrl;
	public UILabel curImpressionPersentLabel;
	public UILabel impressionCangetThisTime;
	public UIOperationHappyGoMorra_item leftItem;
	public UIOperationHappyGoMorra_item rightItem;
	public UIAnimManager showResultAnim;
	public UIAnimManager hideResultAnim;
	public UIAnimManager prepareResultAnim;

	private bool isPlayOverMarra = false;


	protected override void _OnOpen (params object[] obj)
	{
		base._OnOpen (obj);
		Show ();
	}

	public void Show () 
	{
		isPlayOverMarra = false;
		SetLuckyValue();
		heroIconCtrl.SetInfo(StormLocalization.Get(HappyGoDataCenter.GetFavorHeroVO ().nameType), 0, HappyGoDataCenter.GetFavorHeroVO ().piture);
		// The score of score template 1 is shown as the favor a win gives.
		impressionCangetThisTime.text = string.Format(StormLocalization.Get("HappyGO_Morra_WinCanGetFavorValue"), HappyGoScoreTemplateVODataCenter.GetTemplateVO (1, true).score);
		BackToIdle();
	}

	private void SetLuckyValue(){
		curImpressionPersentLabel.text = string.Format("{0}/{1}", HappyGoDataCenter.GetMyFavorValue(), HappyGoDataCenter.GetMaxFavorValue());
		// The float cast avoids integer division, e.g. 30 / 100f = 0.3 instead of 0.
		impressionSliderCtrl.value = HappyGoDataCenter.GetMyFavorValue() / (float)HappyGoDataCenter.GetMaxFavorValue();
	}

	public void StartShowMarraResult(){
		leftItem.SetMorraType(OperationHappyGoMorraDataCenter.MorraType.ROCK);
		rightItem.SetMorraType(OperationHappyGoMorraDataCenter.MorraType.ROCK);
		showResultAnim.Play();
		showResultAnim.playOverCallBack = ShowResult;
	}

	private void ShowResult(){
		SetLuckyValue();
		isPlayOverMarra = true;
		leftItem.SetMorraType(OperationHappyGoMorraDataCenter.leftMorra);
		rightItem.SetMorraType(OperationHappyGoMorraDataCenter.rightMorra);
	}

	public void BackToIdle(){
		hideResultAnim.Play();
	}

	public override void CloseClick () 
	{
		// Closing is refused until ShowResult has run; after that the award check runs and the
		// activity data is requested again.
		if (!isPlayOverMarra) {
			return;
		}
		base.CloseClick ();
		OperationHappyGoMorraDataCenter.CheckShowAward();
		HappyGoDataCenter.RequestDataFromServer();
	}

}
