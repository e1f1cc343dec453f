/*
 * Drives the buff pick on the competition page. With no buff held, it shows the idle coin and the
 * choose and skip buttons. Once a buff id is set, it plays a spin clip and then shows the buff
 * text and a close button. OnOpen subscribes SetBuffInfo to Competition_Buff, so a reply to
 * SendToServer starts the reveal. OnClose unsubscribes and switches back to the main object, then
 * reopens the main page.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CompetitionBuffPanel : MonoBehaviour
{
	public UILabel buffContentlabel;
	public GameObject coin;
	public Animation coinAnimation;
	public ParticleSystem coinEffectDaiJi;
	public ParticleSystem coinEffectZhuan;
	public GameObject buntton_chooseNeed;
	public GameObject buntton_chooseNoNeed;
	public GameObject buntton_closeAfterChoose;
	public UILabel buttonLable;

	public static string buffContentLocalLiztion = "Competition_Buff_Des";
	private static string buttonLabelIneed = "Competition_Buff_ButtonLabel_Ineed";
	private static string buttonLabelConfirm = "Competition_Buff_ButtonLabel_Confirm";
	public GameObject mainObj;
	public GameObject buffObj;
	public CompetitionMainFieldPage mainpageCtrl;
	private bool animEnd;

	public void OnOpen()
	{
		SetBuffInfo();
		DynamicDataCenter.RequestData(EmDataType.Competition_Buff, SetBuffInfo);
    }

	public void OnClose()
	{
		mainObj.SetActive(true);
		buffObj.SetActive(false);
		mainpageCtrl.OnOpen();
		DynamicDataCenter.RemoveCallBack(EmDataType.Competition_Buff, SetBuffInfo);
		CompetitionPanel panel=UIPanelManagerLocal.instance.GetPanelCtrl<CompetitionPanel>("Competition/CompetitionPanel");
        if(panel!=null)
        panel.ShowTop3Model();

		StopCoroutine("EndAnim");
	}

	//buffChooseButton
	public void OnNeedBtnClick()
	{
		// With no buff yet (no message, or id 0) the button asks the server for one; otherwise it
		// just closes.
		if( CompetitionDataCenter.buffDataMsg == null 
			|| CompetitionDataCenter.buffDataMsg.buffId == 0 )
		{
			SendToServer();
		}
		else
		{
			OnClose();
		}
	}

	private void SendToServer()
	{
		ContestCGMessage.CG_Select_Buff(true);         
	}

	//buffDontChooseButton
	public void OnDontNeedBtnClick()
	{
		OnClose();
	}

	void OnAimEndAndReceiveData()
	{
		if(CompetitionDataCenter.buffDataMsg != null && CompetitionDataCenter.buffDataMsg.buffId > 0)
		{
			ShowBuffInfo();
		}
	}

	void ShowBuffInfo()
	{
		buttonLable.text = StormLocalization.Get(buttonLabelConfirm);
		this.buffContentlabel.gameObject.SetActive(true);
		int buffID = CompetitionDataCenter.buffDataMsg.buffId;

		var buffTemplate = CompetitionBuffTemplateVODataCenter.GetTemplateVO(buffID, true);
		if( buffTemplate != null )
		{
			// libraryId 1 shows "+" and any other "-". The amount is buffId / 100 with two
			// decimals, so buffId 250 shows "2.50".
			buffContentlabel.text = string.Format( StormLocalization.Get(buffContentLocalLiztion), 
				buffTemplate.libraryId == 1 ? "+" : "-", (buffTemplate.buffId / 100.0).ToString("F2"));
		}
		
		this.coin.SetActive(false);
		this.buntton_chooseNeed.gameObject.SetActive(false);
		this.buntton_chooseNoNeed.gameObject.SetActive(false);
		this.buntton_closeAfterChoose.gameObject.SetActive(true);
	}
	#region Actions

	/// <summary>
	/// Used both directly and as the data callback: with no buff it resets to the idle state,
	/// otherwise it starts the reveal.
	/// </summary>
	public void SetBuffInfo(params object[] obj)
	{
		if(CompetitionDataCenter.buffDataMsg == null
		|| CompetitionDataCenter.buffDataMsg.buffId == 0)
		{
			this.coin.SetActive(true);
			this.coinAnimation.Play("DaiJi01");
			this.coinEffectDaiJi.gameObject.SetActive( true );
			this.coinEffectDaiJi.Play();

			this.coinEffectZhuan.gameObject.SetActive( false );

			this.buffContentlabel.gameObject.SetActive(false);

			buttonLable.text = StormLocalization.Get(buttonLabelIneed);

			this.buntton_chooseNeed.gameObject.SetActive(true);
			this.buntton_chooseNoNeed.gameObject.SetActive(true);
			this.buntton_closeAfterChoose.gameObject.SetActive(false);
		}
		else
		{
			StartAnim();
		}
	}

	void StartAnim()
	{		
		int buffID = CompetitionDataCenter.buffDataMsg.buffId;
		var buffTemplate = CompetitionBuffTemplateVODataCenter.GetTemplateVO( buffID, true );
		// libraryId 1 picks clip Zhuan02; any other value, or a missing template, picks Zhuan01.
		string key = buffTemplate != null && buffTemplate.libraryId == 1 ? "Zhuan02" : "Zhuan01";

		float time = 0;
		AnimationClip clip = this.coinAnimation.GetClip(key);
		// Falls back to 3 seconds when the clip is missing.
		if( clip ==null ) time = 3.0f;
		else time = clip.length ;

		// Without a template nothing is played, but EndAnim is still scheduled.
		if(buffTemplate != null)
		{
			this.coinAnimation.Play( key );
			this.coinEffectZhuan.gameObject.SetActive(true);
			this.coinEffectZhuan.Play();

			this.coinEffectDaiJi.gameObject.SetActive(false);
		}

		StartCoroutine(EndAnim(time));
	}

	IEnumerator EndAnim(float animLength)
	{
		// Waits one second beyond the clip length, so a 2 s clip shows the info after 3 s.
		yield return new WaitForSeconds(animLength + 1.0f);

		ShowBuffInfo();
	}

	#endregion
}
