/*
 * Drives the golden egg event panel. On open it asks the server for egg data and registers
 * callbacks. A full show event redraws the countdown, eggs, reward lists and score, a broken-egg
 * event redraws only the eggs and score, and inventory changes redraw the hammer count. The
 * buttons send hit-all or refresh requests, or open help and item-source panels, and the
 * skip-animation toggle is written straight into the shared data center.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIGoldenEggPanel : UIPanelCtrlBase
{
	public UICountDownTimer activityRemainTimerCtrl;
	public UILabel costHammerCountLabel;
	public UILabel myHammerCountLabel;
	public UILabel refreshTimesCountLabel;
	public GameObject stringListItemPrefab;
	public UISuperGrid curTimeAwardShowSuperList;
	public GameObject superAwardItemPrefab;
	public UISuperGrid superAwardShowCtrl;

    //积分区域
    public AwardCtrl scoreAwardBoxCtrl;
    public UISlider scoreSlider;
    public UILabel curScoreLabel;
    public UIToggle animaSkipToggle;//跳过动画


	public List<UIGoldenEggCtrl> goldenEggCtrlList = new List<UIGoldenEggCtrl>();

	#region 面板生命期
	protected override void _OnOpen(params object[] obj)
	{
		base._OnOpen(obj);

        // The request is sent before the callbacks are registered. The reply arrives later as a
        // GoldEgg_SHOW event, which RefreshPanel handles.
        ActivityCGMessage.CG_Show_Egg_Data();

        DynamicDataCenter.RequestData(EmDataType.GoldEgg_SHOW, RefreshPanel);
		DynamicDataCenter.RequestData(EmDataType.GoldenEgg_Broken, RefreshPanelOnlyChange);
        DynamicDataCenter.RequestData(EmDataType.ITEM_IN_SLOT, RefreshMyHammerCount);
    }

	protected override void _OnClose()
	{
		base._OnClose();

		// Removes each callback added in _OnOpen so the closed panel stops redrawing.
		DynamicDataCenter.RemoveCallBack(EmDataType.GoldEgg_SHOW, RefreshPanel);
		DynamicDataCenter.RemoveCallBack(EmDataType.GoldenEgg_Broken, RefreshPanelOnlyChange);
		DynamicDataCenter.RemoveCallBack(EmDataType.ITEM_IN_SLOT, RefreshMyHammerCount);
    }


    public override void CloseClick()
	{
		base.CloseClick();///这里可能被二次调用，所以能不放在这里释放，就不要放
    }

	public override void ClearLogicRef()
	{
		base.ClearLogicRef();///这里可能被二次调用，所以能不放在这里释放，就不要放
    }
	#endregion

	#region refresh
	void RefreshPanel(params object[] param)
	{
		this.activityRemainTimerCtrl.StartCountDown(GoldenDataCenter.GetCountDownTime());


		this.RefreshGoldenArea();
		this.RefreshCurTimeCangetArea();
		this.RefreshSuperItemArea();
        this.RefreshScoreArea();
        this.animaSkipToggle.value = GoldenDataCenter.isAnimaSkip;
    }

	void RefreshPanelOnlyChange(params object[] param)
	{
		this.RefreshGoldenArea();
        this.RefreshScoreArea();
    }


	/// <summary>
	/// The count turns red when it is below the current hammer cost and is white otherwise, using
	/// NGUI colour tags.
	/// </summary>
	void RefreshMyHammerCount(params object[] param)
	{
		int costCount = GoldenDataCenter.GetCurHammerCost();
		int myCount = GoldenDataCenter.GetMyHammerCount();

		if (myCount < costCount)
		{
			this.myHammerCountLabel.text = string.Format("[ff0000]{0}", myCount);
		}
		else
		{
			this.myHammerCountLabel.text = string.Format("[ffffff]{0}", myCount);
		}
	}

	void RefreshGoldenArea()
	{
		GoldenInfo[] goldenInfoArray = GoldenDataCenter.GetGoldenEggList();
		// Eggs are paired with controls by index, and the loop stops at the shorter of the two
		// lists.
		for (int i = 0; i < goldenInfoArray.Length && i < this.goldenEggCtrlList.Count; i++)
		{
			this.goldenEggCtrlList[i].SetData(goldenInfoArray[i]);
		}


		int needCost = GoldenDataCenter.GetCurHammerCost();
		// A cost of zero shows the free text, a positive cost shows the hammer count, and a
		// negative cost clears the label.
		if(needCost == 0)
		{
			this.costHammerCountLabel.text = StormLocalization.Get("OperationGoldenEggPanel_hammerCost_free");
		}
		else if (needCost > 0)
		{
			this.costHammerCountLabel.text = string.Format(StormLocalization.Get("OperationGoldenEggPanel_hammerCost_count"), needCost);
		}
		else
		{
			this.costHammerCountLabel.text = string.Empty;
		}

		this.RefreshMyHammerCount();


		// Remaining free refreshes are shown while any are left, and after that the refresh cost.
		if(GoldenDataCenter.canFreeRefreshTime > 0)
		{
			this.refreshTimesCountLabel.text = string.Format(StormLocalization.Get("OperationGoldenEggPanel_freenRefresheggsTimes"), GoldenDataCenter.canFreeRefreshTime);
		}
		else
		{
			this.refreshTimesCountLabel.text = string.Format(StormLocalization.Get("OperationGoldenEggPanel_freerefresheggsCost"), GoldenDataCenter.GetRefreshCost());
		}
	}


	void RefreshCurTimeCangetArea()
	{
		List<string> canGetThisTimeList = GoldenDataCenter.GetCanGetThisTime();
		this.curTimeAwardShowSuperList.SetInfoList<string>(canGetThisTimeList, this.stringListItemPrefab, false);
	}

	void RefreshSuperItemArea()
	{
		List<RewardData> superItemShowList = GoldenDataCenter.GetSuperItemList();
		this.superAwardShowCtrl.SetInfoList<RewardData>(superItemShowList, this.superAwardItemPrefab, false, false);
	}

    void RefreshScoreArea()
    {
        //积分进度条和里程碑奖励
        this.scoreAwardBoxCtrl.SetRewardData(GoldenDataCenter.GetScoreReward());
        this.curScoreLabel.text = string.Format("{0}/{1}", GoldenDataCenter.curScore, GoldenDataCenter.maxScore);
        // The float cast keeps the fraction, so 30 of 120 sets the slider to 0.25.
        this.scoreSlider.value = (float)GoldenDataCenter.curScore / GoldenDataCenter.maxScore;
    }
    #endregion

    #region 窗口交互
    /// <summary>
    /// 砸光所有蛋
    /// </summary>
    public void OnHitAllEggsButtonClick()
	{
		// Hit-all is allowed only while hitTimes is below 6, and a click at 6 or more does
		// nothing.
		if (GoldenDataCenter.hitTimes < 6)
		{
			if (GoldenDataCenter.CheckCanHitEgg(true))
			{
				// When hammers run short, the source panel for the hammer item from constant
				// template 1 opens instead.
				ActivityCGMessage.CG_Egg_Frenzy(0);
			}
            else
            {
                //弹出银锤来源
                UIPanelManagerLocal.instance.OpenPanel("City/MaterialOriginPanel", constantTemplateVODataCenter.GetTemplateVO(1).goldenEggItemId, EItemType.NormalItem);
            }
		}
	}

	/// <summary>
	/// 需要提示刷新消耗时，弹出提示框，提示需要消耗多少钻石刷新
	/// 否则直接刷新
	/// </summary>
	public void OnRefreshButtonClick()
	{
		// When the data center asks for a notice, sending waits for the player's confirmation in
		// the prompt, and otherwise the request goes out at once.
		if (GoldenDataCenter.noticUserfreshCost)
		{

			string str = string.Format(StormLocalization.Get("OperationGoldenEggPanel_freerefresheggsCost"), GoldenDataCenter.GetRefreshCost());
            UILogPromptPanel panel_tips =
                UIPanelManagerLocal.instance.OpenPanel("City/UILogPromptPanel", str, EMPTYPROMPTTYPE.GoldEggRefresh) as UILogPromptPanel;
            panel_tips.SetClickFunc(SureRefresh);
        }
        else
		{
			SureRefresh();
        }
    }

	void SureRefresh()
	{
		ActivityCGMessage.CG_Refresh_Egg_Data();
    }

    public void OnHelpButtonClick()
    {
        UIPanelManagerGlobal.instance.OpenPanel("Global/UIHelpPanel", StormLocalization.Get("GoldenEgg_help"));
    }

    public void OnSkipAnimCheck()
    {
        // The data center keeps the skip setting, and RefreshPanel reads it back into the toggle
        // on the next full refresh.
        GoldenDataCenter.isAnimaSkip = this.animaSkipToggle.value;
    }


    #endregion
}
