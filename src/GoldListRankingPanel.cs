/*
 * Main gold ranking window with a stage tab and a day tab. _OnOpen stores the panel in the static
 * Instance that both child panels call back into. It reads the ranking type from obj[0], where 1
 * is charge and 2 is consume as sent by GoldListSelectPanel, sets the matching localized labels
 * and selects the stage tab. OnTabSelected opens one child panel and closes the other. Each reply
 * a child receives is passed to UpdateRankingUI, which keeps it for the award button, shows the
 * player's rank and value, and restarts the countdown.
 */
using UnityEngine;

/// <summary>
/// 金将排行榜界面
/// </summary>

public class GoldListRankingPanel : UIPanelCtrlBase 
{
	public UILabel valueLabelTag;
	public UILabel valueNum;
	public UILabel rankingLabel;
	public UILabel tabCtrlStageLabel;
	public UILabel tabeCtrlDayLaebel;
	public UICountDownTimer goldLisCountDownTimer;
	public UIAnimTabCtrl tabCtrl;
	private int TAB_INDEX_STAGE = 0;
	private int TAB_INDEX_DAY = 1;
	/// <summary>
	/// A value of -1 means no tab is active yet, so the first selection always gets past the
	/// same-tab guard in OnTabSelected.
	/// </summary>
	private int curSelectTab = -1;
	public GoldListRankingStagePanel goldListRankingStagePanel;
	public GoldListRankingDayPanel goldListRankingDayPanel;
	private int ranking;
	private GoldRankingType goldRankingType;
	/// <summary>
	/// Set on every open and never cleared on close.
	/// </summary>
	public static GoldListRankingPanel Instance; 
	public GC_Show_Caton_Data_Msg catonMsg;
	public static GoldListRankingPanel  GetInstance()
	{
		return Instance;
	}

	protected override	void _OnOpen(params object[] obj)
	{
		base._OnOpen(obj);
		Instance = this;
		 // Reset on each open. Otherwise, reopening on the tab that was last shown would return
		 // early and leave the child panel unopened.
		 curSelectTab = -1;
		  int t = (int)obj[0];
		goldRankingType = (GoldRankingType)t;
		if (goldRankingType == GoldRankingType.CHARGE)
		{
			tabCtrlStageLabel.text = StormLocalization.Get("GoldListRanking_Stage_ReCharge");
			tabeCtrlDayLaebel.text = StormLocalization.Get("GoldListRanking_Day_ReCharge");
			valueLabelTag.text = StormLocalization.Get("GoldListRanking_My_Charge");
		}
		else if ( goldRankingType == GoldRankingType.CONSUME) 
		{
			tabCtrlStageLabel.text = StormLocalization.Get("GoldListRanking_Stage_Consume");
			tabeCtrlDayLaebel.text = StormLocalization.Get("GoldListRanking_Day_Consume");
			valueLabelTag.text = StormLocalization.Get("GoldListRanking_My_Consume");
		}
		tabCtrl.SelectTab(TAB_INDEX_STAGE);
	}	
	
	protected override	void _OnClose()
	{
		base._OnClose();
		goldListRankingStagePanel.Close();
		// Closing both children also removes their data callbacks.
		goldListRankingDayPanel.Close();
	}

	/// <summary>
	/// t is in milliseconds and is shown as days, hours and minutes, with seconds dropped. Example:
	/// t = 90,061,000 gives day 1, remainder 3,661,000, hour 1, and minute 61,000 / 60,000 = 1.
	/// </summary>
	public void ShowGoldListTimeLabel(long t,UILabel timeLabel)
	{
		//活动时间以天为单位进行倒计时
		long day = t / 86400000L;
		long hour = (t % 86400000L) / 3600000L;
		long minute = (t % 86400000L) % 3600000L / 60000L;
		timeLabel.text = string.Format(StormLocalization.Get("GoldListRanking_CountDown_02"),day,hour,minute);
	}

	public void OnTabSelected(int selectTab)
	{
		//当页面和选择的菜单一致
		if (curSelectTab == selectTab)
		{
			return;
		}
		curSelectTab = selectTab;
		if (selectTab == TAB_INDEX_STAGE)
		{
			goldListRankingStagePanel.Open (goldRankingType);
			goldListRankingDayPanel.Close ();
	
		}
		else if (selectTab == TAB_INDEX_DAY )
		{
			goldListRankingDayPanel.Open (goldRankingType);
			goldListRankingStagePanel.Close ();
		}
	}

	public void UpdateRankingUI (GC_Show_Caton_Data_Msg msg)
	{
		
		if (msg == null)
		{
			return;
		}
		catonMsg = msg;
		// A rank of 0 or below is shown as the localized not-on-list text.
		if (GoldListRankingDataCenter.myRank > 0)
		{
			rankingLabel.text = GoldListRankingDataCenter.myRank.ToString ();
		}
		else 
		{
			rankingLabel.text = StormLocalization.Get("Gold_List_Not_Exist");
		}
		
		valueNum.text = msg.value.ToString ();
		goldLisCountDownTimer.enabled = true;
		// Every incoming message restarts the countdown from its lastTime, measured against system
		// time.
		goldLisCountDownTimer.StartCountDown(msg.lastTime, this.gameObject, string.Empty, UICountDownTimer.TimerType.SystemTime, 0L, null);
		goldLisCountDownTimer.SetShowTimeFunc(ShowGoldListTimeLabel);
	}


	/// <summary>
	/// Needs a message received first. Its type is passed on and becomes the award request's
	/// argument in GoldListRankingAwardPanel.
	/// </summary>
	public void OnRankingAwardClick ()
	{
		if (catonMsg == null)
		{
			return ;
		}
		UIPanelManagerGlobal.instance.OpenPanel("City/GoldListRankingAwardPanel", catonMsg.type);
	}

	public void OnRankingHelpClick()
	{
		// The help text is formatted with the data center's palace and metropolitan values.
		if(goldRankingType == GoldRankingType.CHARGE)
		{
			//打开排行榜规则界面
			UIPanelManagerGlobal.instance.OpenPanel ("Global/UIHelpPanel", string.Format( StormLocalization.Get("GoldRankingList_Charge_Help_Info"),GoldListRankingDataCenter.palace,GoldListRankingDataCenter.metropolitan));
		}
		else if(goldRankingType == GoldRankingType.CONSUME)
		{
			//打开排行榜规则界面
			UIPanelManagerGlobal.instance.OpenPanel ("Global/UIHelpPanel", string.Format( StormLocalization.Get("GoldRankingList_Consume_Help_Info"),GoldListRankingDataCenter.palace,GoldListRankingDataCenter.metropolitan));
		}
	}


}
