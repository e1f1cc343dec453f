/*
 * Drives the limited-time sale panel. On open it subscribes to the sale info and sale reward data,
 * and on close it removes both callbacks. ShowBestSellInfo uses the shared sale status to pick one
 * action button, starts the countdown and fills the price labels and reward grid from the sale
 * template. ShowBestSellReward opens the common reward panel and marks the sale as claimed
 * locally. When the countdown ends, TimeOver leaves only the close button.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIBestSellPanel : UIPanelCtrlBase {
	public const int NOT_OPEN=0;//物品出现时，计时器状态
	/// <summary>
	/// Status values match ChargeDataCenter.bestSellData.status; each button below is shown for
	/// exactly one of the last three.
	/// </summary>
	public const int ALREADY_OPEN=1;
	public const int COMPLETED=2;
	public const int ALREADY_GET=3;
	public UILabel lblChargeTitle;
	public UILabel lblExtraValue;
	public AwardGridCtrl awardGrid;
	public UICountDownTimer countDownTimer;
	public UIButton3 btnCharge;
	public UIButton3 btnGetReward;
	public UIButton3 btnClose;

	private SaleList bestData;

	protected override void _OnOpen(params object[] obj){
		DynamicDataCenter.RequestData(EmDataType.BESTSELLINFO,ShowBestSellInfo,true);
		DynamicDataCenter.RequestData(EmDataType.BESTSELLREWARD,ShowBestSellReward,true);
	}

	protected override void _OnClose(){
		DynamicDataCenter.RemoveCallBack(EmDataType.BESTSELLINFO,ShowBestSellInfo);
		DynamicDataCenter.RemoveCallBack(EmDataType.BESTSELLREWARD,ShowBestSellReward);
	}

	public void ShowBestSellInfo(params object[] paras){
		// NOT_OPEN shows none of the three buttons.
		btnCharge.gameObject.SetActive(ChargeDataCenter.bestSellData.status==ALREADY_OPEN);
		btnGetReward.gameObject.SetActive(ChargeDataCenter.bestSellData.status==COMPLETED);
		btnClose.gameObject.SetActive(ChargeDataCenter.bestSellData.status==ALREADY_GET);
		countDownTimer.gameObject.SetActive(ChargeDataCenter.bestSellData.status!=ALREADY_GET);
		long remainTime=ChargeDataCenter.GetBestSellRemainTime();
		// A positive remaining time shows the timer again even after it was hidden for
		// ALREADY_GET.
		if(remainTime>0){
			countDownTimer.gameObject.SetActive(true);
			countDownTimer.StartCountDown(remainTime,gameObject,"TimeOver", UICountDownTimer.TimerType.SystemTime);
			countDownTimer.SetShowTimeFunc(ShowTimeFunc);
		}
		//获得特惠礼包的模板信息
		if(ChargeDataCenter.bestSellData.seckillid!=-1){
			bestData=SaleListDataCenter.GetTemplateVO(ChargeDataCenter.bestSellData.seckillid);
		}
		//获得优惠价尸，超值价尸，奖励
		if(bestData!=null){
			lblChargeTitle.text=string.Format(StormLocalization.Get("BestSell_GetOwn_Worth"),bestData.chargeAward);
			lblExtraValue.text=string.Format(StormLocalization.Get("BestSell_Extra_Worth"),bestData.priceID);
		}
		//显示特惠礼包的奖励
		awardGrid.ShowAwards(CreateRewardList(),false,false);
	}

	/// <summary>
	/// Reads the five fixed item slots in order and keeps only those with a positive count. For
	/// example, itemNum2 0 with the others positive gives four rewards and skips slot 2. The
	/// template is looked up again, not taken from bestData.
	/// </summary>
	private List<RewardData> CreateRewardList(){
		List<RewardData> rewardList=new List<RewardData>();
		SaleList data=null;
		if(ChargeDataCenter.bestSellData.seckillid!=-1){
			data=SaleListDataCenter.GetTemplateVO(ChargeDataCenter.bestSellData.seckillid);
		}
		if(data!=null){
			RewardData reward=null;
			if(data.itemNum1>0){
				reward=new RewardData();
				reward.rewardId=data.itemID1;
				reward.rewardCount=data.itemNum1;
				reward.rewardKind=data.itemType1;
				rewardList.Add(reward);
			}
			if(data.itemNum2>0){
				reward=new RewardData();
				reward.rewardId=data.itemID2;
				reward.rewardCount=data.itemNum2;
				reward.rewardKind=data.itemType2;
				rewardList.Add(reward);
			}
			if(data.itemNum3>0){
				reward=new RewardData();
				reward.rewardId=data.itemID3;
				reward.rewardCount=data.itemNum3;
				reward.rewardKind=data.itemType3;
				rewardList.Add(reward);
			}
			if(data.itemNum4>0){
				reward=new RewardData();
				reward.rewardId=data.itemID4;
				reward.rewardCount=data.itemNum4;
				reward.rewardKind=data.itemType4;
				rewardList.Add(reward);
			}
			if(data.itemNum5>0){
				reward=new RewardData();
				reward.rewardId=data.itemID5;
				reward.rewardCount=data.itemNum5;
				reward.rewardKind=data.itemType5;
				rewardList.Add(reward);
			}
		}
		return rewardList;
	}

	private void ShowBestSellReward(params object[] paras){
		// The list is rebuilt from the current template, so the rewards shown match the grid.
		UIPanelManagerGlobal.instance.OpenPanel("Global/CommonRewardPanel",CreateRewardList());
		countDownTimer.gameObject.SetActive(false);
		if(ChargeDataCenter.bestSellData!=null){
			// Setting the status locally means a later ShowBestSellInfo shows only the close
			// button.
			ChargeDataCenter.bestSellData.status=ALREADY_GET;
		}
		btnCharge.gameObject.SetActive(false);
		btnGetReward.gameObject.SetActive(false);
		btnClose.gameObject.SetActive(true);
	}

	/// <summary>
	/// Converts milliseconds to whole seconds by truncation. At least one DayHaveSec gives a day
	/// count followed by the time string for the rest; less shows only the time string.
	/// </summary>
	private void ShowTimeFunc(long time, UILabel timeLabel){
		time /= 1000;
		long day=time/ChargeDataCenter.DayHaveSec;
		if(day>0){
			timeLabel.text=day+StormLocalization.Get("Id_General_Day")+MUtils.GetTimeString(time%ChargeDataCenter.DayHaveSec);
		}else{
			timeLabel.text=MUtils.GetTimeString(time);
		}
	}
	
	/// <summary>
	/// The UI ends up as it does after a claim, but the stored status isn't changed.
	/// </summary>
	private void TimeOver(){
		countDownTimer.gameObject.SetActive(false);
		btnCharge.gameObject.SetActive(false);
		btnGetReward.gameObject.SetActive(false);
		btnClose.gameObject.SetActive(true);
	}

	public void OnBtnChargeClicked(){
		UIPanelManagerLocal.instance.OpenPanel("City/RechargePanel");
	}

	public void OnBtnGetRewardClicked(){
		// The panel updates only when ShowBestSellReward is called back for BESTSELLREWARD, not
		// here.
		ChargeCGMessage.CG_Get_SeckillReward();
	}

	public void OnBtnCloseClicked(){

	}
}
