/*
 * Shows a nightmare wave's stationing state: stationed hero, income rate, income countdown and
 * rewards, with buttons to station, collect, cancel, add time or fight again. Opening takes the
 * wave ID, draws the empty state at once, registers SetStationInfo for BATTLE_STATION_INFO updates
 * and asks the server for the wave's info; closing removes that callback. Server messages are kept
 * in curMsgData for later redraws and for the add-time button.
 */
using UnityEngine;
using System.Collections.Generic;

public class FbNightmareStationPanel : UIPanelCtrlBase {

	public HeroPortraitCtrl heroIconCtrl;
	public UIIconCtrl curGetCtrl;
	public UILabel lblCurAddGet;
	public UICountDownTimer lblStationTime;
	public GameObject goNoHero;
	public AwardGridCtrl awardCtrl;

	public UIButton3 btnSelectedStation;
	public UIButton3 btnCancelStation;
	public UIButton3 btnStationGet;
	public UIButton3 btnFightAgain;
	public UIButton3 btnAddTime;

	public GameObject resultLogPanel;
	public UIIconCtrl resultIconCtrl;
	public Transform resultLogAnimTrans;

	private int curWaveID;
	/// <summary>
	/// Last stationing message; it stays null until the server replies, and while null
	/// SetStationInfo draws the empty state.
	/// </summary>
	private GC_Update_StationedInfo_Msg curMsgData;

	protected override void _OnOpen (params object[] obj)
	{
		base._OnOpen (obj);

		if (obj.Length == 0)
			return;

		curWaveID = (int)obj [0];
		resultLogPanel.SetActive (false);
		curMsgData = null;
		SetStationInfo ();
		DynamicDataCenter.RequestData (EmDataType.BATTLE_STATION_INFO, SetStationInfo, true);

		WarCGMessage.CG_Show_StationedInfo (curWaveID, true);
	}

	protected override void _OnClose ()
	{
		base._OnClose ();
		DynamicDataCenter.RemoveCallBack (EmDataType.BATTLE_STATION_INFO, SetStationInfo);
	}

	/// <summary>
	/// With no arguments, this redraws from the stored message. With a stationed hero it shows the
	/// hero, income and countdown, then returns early; otherwise it falls through to the empty
	/// layout at the end.
	/// </summary>
	private void SetStationInfo(params object[] paras)
	{
		if (paras.Length > 0) {
			curMsgData = (GC_Update_StationedInfo_Msg)paras[0];
		}
		if (curMsgData != null) {
			BattleHardTemplateVO vo = BattleHardTemplateVODataCenter.GetTemplateVO(curMsgData.waveId);
			if(vo != null)
			{
				List<RewardData> dataList = new List<RewardData>();
				if (vo.item1ID > 0) {
					AwardGridCtrl.BuildRewardDataList(dataList, vo.item1ID, vo.item1Type, vo.item1Count);
				}
				if (vo.item2ID > 0) {
					AwardGridCtrl.BuildRewardDataList(dataList, vo.item2ID, vo.item2Type, vo.item2Count);
				}
				if (vo.item3ID > 0) {
					AwardGridCtrl.BuildRewardDataList(dataList, vo.item3ID, vo.item3Type, vo.item3Count);
				}
				// 加时奖励
				if (curMsgData.timeId > 0)
				{
					// Adds the extra reward for the bought time option, matching option ID 1 to 3
					// to the wave template's extra items; other IDs add nothing.
					BattleHardAddTemplateVO addTemplateVO = BattleHardAddTemplateVODataCenter.GetTemplateVO(curMsgData.timeId);
					if (addTemplateVO != null)
					{
						BattleHardTemplateVO templateVO = BattleHardTemplateVODataCenter.GetTemplateVO(curWaveID);
						if (templateVO != null)
						{
							switch (addTemplateVO.ID)
							{
								case 1:
									AwardGridCtrl.BuildRewardDataList(dataList, templateVO.itemAdd1ID, templateVO.itemAdd1Type, templateVO.itemAdd1Count);
									break;
								case 2:
									AwardGridCtrl.BuildRewardDataList(dataList, templateVO.itemAdd2ID, templateVO.itemAdd2Type, templateVO.itemAdd2Count);
									break;
								case 3:
									AwardGridCtrl.BuildRewardDataList(dataList, templateVO.itemAdd3ID, templateVO.itemAdd3Type, templateVO.itemAdd3Count);
									break;
								default:
									break;
							}
						}
					}
				}
				awardCtrl.ShowAwards(dataList);
			}

			if (curMsgData.stationedHerokey > 0) {
				heroIconCtrl.gameObject.SetActive(true);
				HeroData heroData = HeroDataCenter.GetHeroDataByHeroKey(curMsgData.stationedHerokey);
				if(heroData != null)
				{
					heroIconCtrl.SetPortrait( heroData.heroTmpl, heroData.heroServerData);
				}
				goNoHero.SetActive(false);
				// Income is shown as a percentage, so 25 becomes "25%".
				lblCurAddGet.text = string.Format("{0}%",curMsgData.stationedIncome);
				// Add-time is offered only once per stationing and only while income is still
				// counting down.
				btnAddTime.isEnabled = (curMsgData.timeId > 0 || curMsgData.incomeCd <= 0) ? false : true;
				if (curMsgData.incomeCd <= 0) {
					lblStationTime.enabled = false;
					lblStationTime.gameObject.GetComponent<UILabel>().text = "0";
				} else {
					lblStationTime.enabled = true;
					lblStationTime.StartCountDown(curMsgData.incomeCd, gameObject, "TimeOver", UICountDownTimer.TimerType.SystemTime);
					lblStationTime.SetShowTimeFunc(ShowTimeFunc);
				}
				btnStationGet.gameObject.SetActive((curMsgData.incomeCd <= 0));
				btnCancelStation.gameObject.SetActive((curMsgData.incomeCd > 0));
				btnSelectedStation.gameObject.SetActive(false);
				return;
			} else {
				// With no hero, the button state follows timeId, but OnAddTimeBtnClick still only
				// shows a tip.
				btnAddTime.isEnabled = (curMsgData.timeId <= 0);
			}
		}
		heroIconCtrl.gameObject.SetActive(false);
		lblCurAddGet.text = "0";
		lblStationTime.enabled = false;
		lblStationTime.gameObject.GetComponent<UILabel>().text = "0";
		goNoHero.SetActive(true);
		btnSelectedStation.gameObject.SetActive(true);
		btnCancelStation.gameObject.SetActive(false);
		btnStationGet.gameObject.SetActive(false);
	}

	// 计算时分秒
	void ShowTimeFunc(long time, UILabel timeLabel)
	{
		// Converts milliseconds to seconds, then splits off whole days. If DayHaveSec is 86400,
		// for example, 90061 s shows 1 day followed by the time string for 3661 s.
		time = time / 1000;
		long day = time / ChargeDataCenter.DayHaveSec;
		if(day > 0)
		{
			timeLabel.text =day + StormLocalization.Get("Id_General_Day") + MUtils.GetTimeString(time % ChargeDataCenter.DayHaveSec);
		}
		else
		{
			timeLabel.text = MUtils.GetTimeString(time);
		}
	}

	// 倒计时到0时
	void TimeOver()
	{
		// Runs when the countdown ends: income is ready, so collect replaces cancel and add-time
		// is disabled.
		lblStationTime.enabled = false;
		lblStationTime.gameObject.GetComponent<UILabel>().text = "0";
		btnStationGet.gameObject.SetActive(true);
		btnCancelStation.gameObject.SetActive(false);
		btnAddTime.isEnabled = false;
	}

	public void OnClickSeletedHeroToStation()
	{
		UIPanelManagerLocal.instance.OpenPanel("City/ChooseHeroFbNightmareWavePanel", new object[]{curWaveID});
	}

	// 领取奖励
	public void OnClickGetAward()
	{
		WarCGMessage.CG_Income_StationedInfo(curWaveID, true);
	}

	// 取消驻扎
	public void OnClickCancelStation()
	{
		// Only opens the confirm dialog over a dark backdrop; nothing is sent until a dialog
		// button is pressed.
		resultLogPanel.SetActive(true);
		UIBlackPanel.Show(resultLogPanel.transform);
	}

	public void OnResultLogCancelBtnClick()
	{
		WarCGMessage.CG_Show_StationedInfo(curWaveID, true);
		// Re-requests the wave's info and shrinks the dialog over 0.2 s. CloseObj then hides it
		// and restores full scale for the next opening.
		UIAnimCenter.StartAnim(GetInstanceID(), resultLogAnimTrans, Vector3.one, Vector3.zero, CurveMethod.Scale_Linear, 0.2f, CloseObj);
	}

	public void OnFightAgainBtnClick()
	{
		WarCGMessage.CG_War_Start(0, curWaveID,1, true);
	}

	public void OnAddTimeBtnClick()
	{
		if (curMsgData != null) {
			if(curMsgData.stationedHerokey > 0) {
				CloseClick();
				// Closes this panel before opening the add-time panel for the message's wave.
				UIPanelManagerLocal.instance.OpenPanel("City/FbNightmareAddTimeUIpanel", new object[]{curMsgData.waveId});
			} else {
				UIPopTipsManager.PopText(StormLocalization.Get("FbNightmareWave_NeedSendHero"));
			}
		}
	}

	private void CloseObj()
	{
		UIBlackPanel.Hide();
		resultLogPanel.SetActive (false);
		resultLogAnimTrans.localScale = Vector3.one;
	}

	public void OnResultLogSureBtnClick()
	{
		// Dismisses the dialog the same way as cancelling, then asks the server to end the
		// stationing.
		OnResultLogCancelBtnClick ();
		WarCGMessage.CG_Cancel_StationedInfo(curWaveID, true);
	}
}
