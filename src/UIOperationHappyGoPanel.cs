/*
 * Main HappyGo activity panel. Opening it resets the game controller, registers
 * RefreshInterfaceData for the activity detail and requests that detail. Each detail update
 * refreshes the countdown, the hero icon, the top-right boxes, the list of rewards won, the game
 * board and the favor awards, and it opens the morra panel when a guess is pending.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIOperationHappyGoPanel : UIPanelCtrlBase {

	public UIOperationHappyGoGameCtrl gameCtrl;
	// 开启时间
	public UICountDownTimer countDownTimer;
	// 当前获得物品列表
	public AwardGridCtrl awardGrid;
	public UIIconCtrl heroIconCtrl;
	// 爱情值格子控制
	public UIOperationHappyGoFavorAward happyGoFavorAward;
	// 右上角宝箱列表
	public List<UIOperationHappyGoBox> topRightBoxList;
	// 当前提供的宝箱
	private UIOperationHappyGoBox curOfferBox;
	// 上一个提供的宝箱
	private UIOperationHappyGoBox lastOfferBox;

	protected override void _OnOpen (params object[] obj)
	{
		base._OnOpen (obj);
		gameCtrl.OnPanelOpened();
		// Paired with RemoveCallBack in _OnClose, so a closed panel gets no updates.
		DynamicDataCenter.RequestData(EmDataType.OperationHappyGoDetail, RefreshInterfaceData, true);
		RequestFromServer();
	}

	protected override void _OnClose ()
	{
		base._OnClose ();
		gameCtrl.OnPanelClosed();
		DynamicDataCenter.RemoveCallBack(EmDataType.OperationHappyGoDetail, RefreshInterfaceData);
	}

	public void RequestFromServer(){
		HappyGoDataCenter.RequestDataFromServer();
	}

	private void RefreshInterfaceData(params object[] paras){
		if (paras.Length < 1) {
			return;
		}
		GC_Show_HappyGo_ActivityDetail_Msg gc = (GC_Show_HappyGo_ActivityDetail_Msg)paras[0];
		long duration = gc.endTime - SystemDataCenter.GetServerTime();
		if (countDownTimer != null) {
			countDownTimer.StartCountDown(duration);
		}
		if (heroIconCtrl != null) {
			heroIconCtrl.SetInfo(StormLocalization.Get(HappyGoDataCenter.GetFavorHeroVO ().nameType), 0, HappyGoDataCenter.GetFavorHeroVO ().piture);
		}
		for (int i = 0; i < topRightBoxList.Count; i++) {
			// Boxes past the number of items from the server keep their previous contents.
			if (i < gc.activityItemBeanList.Count) {
				topRightBoxList[i].SetInfo(gc.activityItemBeanList[i], OperationActivityDataCenter.GetActivityByTYpe(ActivityType.HAPPYGO).activityListData.activityId);
			}
		}
		List<RewardData> tmpArray = new List<RewardData>();
		for (int i = 0; i < gc.allReward.Count; i ++) {
			// Each allReward entry packs a template id and a double flag: value % chance is the
			// template id, and value / chance above 0 doubles the count. For example, with chance
			// 1000, 1005 gives template 5 with a doubled count.
			int itemNum = gc.allReward[i] % StaticDataCenter.GetConstVO().chance;
			HappyGoTemplateVO kj = HappyGoTemplateVODataCenter.GetTemplateVO(itemNum, true);
			RewardData rd = new RewardData();
			rd.rewardId = kj.itemId;
			rd.rewardKind = kj.itemType;
			int xx = gc.allReward[i] / StaticDataCenter.GetConstVO().chance;
			rd.rewardCount = kj.itemNum;
			if (xx > 0) rd.rewardCount *= 2;
			tmpArray.Add(rd);
		}
		awardGrid.ShowAwards(tmpArray, false);
		// RequestFromServer becomes the pawn's move callback, so the data is fetched again after
		// every move.
		gameCtrl.SetData(RequestFromServer);
		happyGoFavorAward.RefreshScoreBox();
		// Runs on every refresh while the guess id stays above 0.
		if (gc.fingerGuessingId > 0){
			UIPanelManagerLocal.instance.OpenPanel("City/OperationHappyGoPanel_mora");
		}
		DataEyeUtil.GetInstance().DataEyeCoinGain("HappyGo", tmpArray);
	}

	public void OnHelpBtnClick () 
	{
		UIPanelManagerGlobal.instance.OpenPanel ("Global/UIHelpPanel", StormLocalization.Get ("HappyGo_Help"));
	}
}
