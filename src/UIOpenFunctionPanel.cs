/*
 * Shows a tip for a newly opened function and then leads the eye to its button. SetData stores the
 * template, target and callback and shows the tip. A click sends a point effect from the world
 * origin to the target over POINT_MOVE_TIME in Update. Then the button effect plays at the target
 * until a scheduled end, after which the panel closes. The callback hears each state change, and
 * opening or closing resets everything.
 */
using UnityEngine;

public class UIOpenFunctionPanel : UIPanelCtrlBase {
	/// <summary>
	/// States run in declared order; only MovePoint does any work in Update.
	/// </summary>
	public enum PanelState {
		None=0,
		PanelOpen,
		MovePoint,
		BtnEffect,
		Over
	}

	public delegate void PanelStateCallback(PanelState state);

	public GameObject ctrlRoot;
	public UIImageCtrl iconCtrl;
	public UILabel funcName;
	public UILabel funcDesc;
	public Transform movingPointEffect;
	public Transform newFunctionBtnEffect;
	public IrregularObjectBorderGlint buildingGlintEffect;

	private NewFunctionTemplateVO functionTmpl;
	private GameObject targetGo;
	/// <summary>
	/// Called without a null check at each state change, so SetData must receive a non-null
	/// callback.
	/// </summary>
	private UIOpenFunctionPanel.PanelStateCallback callback;
	private float timer;
	const float POINT_MOVE_TIME=1.0f;
	const float BTN_EFFECT_TIME=1.0f;
	const float BUILDING_UNLOCK_EFFECT_TIME=2.0f;
	const string btnEffectEndKey="OnMovingPointEnd_OnBtnEffectEnd";
	private PanelState panelState=PanelState.None;


	protected override void _OnOpen(params object[] obj) {
		base._OnOpen(obj);
		panelState=PanelState.None;
		functionTmpl=null;
		targetGo=null;
		callback=null;
	}

	protected override void _OnClose() {
		base._OnClose();
		panelState=PanelState.None;
		functionTmpl=null;
		targetGo=null;
		callback=null;
	}

	public void SetData(NewFunctionTemplateVO functionTmpl,GameObject targetGo,UIOpenFunctionPanel.PanelStateCallback callback){
		this.functionTmpl=functionTmpl;
		this.targetGo=targetGo;
		this.callback=callback;
		panelState=PanelState.PanelOpen;
		ShowFunctionTip(this.functionTmpl);
	}

	private void ShowFunctionTip(NewFunctionTemplateVO newFunction){
		ctrlRoot.SetActive(true);
		// With a null template the root is already shown and the state stays PanelOpen from
		// SetData, but the callback isn't called.
		if(newFunction==null){
			Debug.LogError("newFunction is null");
			return;
		}
		funcName.text=StormLocalization.Get(newFunction.functionNameLang);
		funcDesc.text=StormLocalization.Get(newFunction.desID);
		iconCtrl.SetImage(newFunction.picture);
		panelState=PanelState.PanelOpen;
		callback(panelState);
	}

	public void OnClick(){
		// The root hides on every click; only the first click in PanelOpen with a target starts
		// the move, so later clicks do nothing.
		ctrlRoot.SetActive(false);
		if(panelState!=PanelState.PanelOpen){
			return;
		}
		if(targetGo==null){
			return;
		}
		panelState=PanelState.MovePoint;
		callback(panelState);
		movingPointEffect.transform.position=Vector3.zero;
		movingPointEffect.gameObject.SetActive(true);
		timer=POINT_MOVE_TIME;
	}

	private void OnMovingPointEnd(){
		movingPointEffect.gameObject.SetActive(false);
		newFunctionBtnEffect.position=targetGo.transform.position;
		newFunctionBtnEffect.gameObject.SetActive(true);
		panelState=PanelState.BtnEffect;
		callback(panelState);
		// The button effect's end comes from the schedule under btnEffectEndKey, not from Update.
		TimerSchedule.GetInstance().AddSchedule(btnEffectEndKey,new TimerSchedule.TimerDelegate(OnBtnEffectEnd),1000);
	}

	private void OnBtnEffectEnd(){
		newFunctionBtnEffect.gameObject.SetActive(false);
		panelState=PanelState.Over;
		callback(panelState);
		CloseClick();
	}

	private void Update() {
		switch(panelState){
			case PanelState.None:
				break;
			case PanelState.PanelOpen:
				break;
			case PanelState.MovePoint:
				timer-=Time.deltaTime;
				// The fraction grows as the timer falls, e.g. timer 0.25 gives 0.75 of the way.
				// Lerp clamps past 1, and the target is read each frame, so the point follows a
				// moving target.
				movingPointEffect.position=Vector3.Lerp(Vector3.zero,targetGo.transform.position,1.0f-timer/POINT_MOVE_TIME);
				if(timer<=0.0f){
					OnMovingPointEnd();
				}
				break;
			case PanelState.BtnEffect:
				break;
			case PanelState.Over:
				break;
			default:
				break;
		}
	}
}
