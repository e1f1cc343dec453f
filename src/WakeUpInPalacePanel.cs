/*
 * Plays a wake-up sequence: a dialogue on a black screen, the eye-opening animation for
 * openEyeTime seconds, a camera blur animation, then a second dialogue. It finishes by entering a
 * beginner wave and closing. With blackScreenDlgId 0 or less only the blur is enabled and the
 * chain never starts.
 */
using UnityEngine;

public class WakeUpInPalacePanel : UIPanelCtrlBase {
	public GameObject openEyeAnima;
	public int blackScreenDlgId;
	public float openEyeTime;
	public int wakeUpDlgId;

	protected override void _OnOpen (params object[] obj)
	{
		if(blackScreenDlgId>0){
			DialogueLogic.PlayDialog(blackScreenDlgId,false,OnBlackScreenDlgPlayEnd);
		}
		BlurOptimizedMore blurCtrl=UIScreenBackgroundDrag.instance.GetComponent<BlurOptimizedMore>();
		blurCtrl.enabled=true;
	}
	
	protected override void _OnClose ()
	{

	}

	public void OnBlackScreenDlgPlayEnd(){
		openEyeAnima.SetActive(true);
		// Invoke calls by method name, so OnOpenEyeAnimaPlayEnd must keep its name.
		Invoke("OnOpenEyeAnimaPlayEnd",openEyeTime);
	}

	public void OnOpenEyeAnimaPlayEnd(){
		openEyeAnima.SetActive(false);
		BlurOptimizedMore blurCtrl=UIScreenBackgroundDrag.instance.GetComponent<BlurOptimizedMore>();
		blurCtrl.PlayBlurAnimation(OnCameraBlurFinished);
	}
	
	public void OnCameraBlurFinished(){
		DialogueLogic.PlayDialog(wakeUpDlgId,false,OnWakeUpDlgPlayEnd);
	}
	
	public void OnWakeUpDlgPlayEnd(){
		BeginnersGuideLogic.EnterNewbeWave(100001);
		CloseClick();
	}
}
