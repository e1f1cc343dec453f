using UnityEngine;

public class UIBestSellCtrl : MonoBehaviour {
	public UIParticleEffect getAwardEffect;
	public UICountDownTimer countDownTimer;

	// Use this for initialization
	void Start () {
		// Hidden until the offer data arrives and says it is live.
		gameObject.SetActive(false);
		DynamicDataCenter.RequestData(EmDataType.BESTSELLINFO,ShowBestSellInfo,true);
	}

	void OnDestroy(){
		DynamicDataCenter.RemoveCallBack(EmDataType.BESTSELLINFO,ShowBestSellInfo);
	}

	public void ShowBestSellInfo(params object[] paras){
		if(ChargeDataCenter.bestSellData==null){
			gameObject.SetActive(false);
			return;
		}
		long remainTime=ChargeDataCenter.GetBestSellRemainTime();
		// Shown only while time remains and the reward has not been claimed.
		if(remainTime>0 && ChargeDataCenter.bestSellData.status!=UIBestSellPanel.ALREADY_GET){
			gameObject.SetActive(true);
			// "TimeOver" is passed by name, so the method must keep that name.
			countDownTimer.StartCountDown(remainTime,gameObject,"TimeOver", UICountDownTimer.TimerType.SystemTime);
			countDownTimer.SetShowTimeFunc(ShowTimeFunc);
		}else{
			gameObject.SetActive(false);
		}
	}
	
	private void ShowTimeFunc(long time, UILabel timeLabel){
		// Input is milliseconds; e.g. 90000000 ms is 90000 s, which shows one day plus the time
		// string for the seconds left over after the whole day.
		time /= 1000;
		long day=time/ChargeDataCenter.DayHaveSec;
		if(day>0){
			timeLabel.text=day+StormLocalization.Get("Id_General_Day")+MUtils.GetTimeString(time%ChargeDataCenter.DayHaveSec);
		}else{
			timeLabel.text=MUtils.GetTimeString(time);
		}
	}
	
	private void TimeOver(){
		if(MainCityUIPanel.instance!=null){
			MainCityUIPanel.instance.ResetTopBtnGroup();
		}
	}
}
