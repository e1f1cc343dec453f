/*
 * Drives the board game screen: it requests the game state, shows strength, the countdown and the
 * start, go or reset controls, and steps the hero along MysteryLandMap. A turn runs as a loop. The
 * go button asks the server for a dice roll, the dice animation ends in GoOnWalking, and the map
 * moves one point and reports the arrival. The server's answer for that point then opens an event
 * panel or calls GoOnWalking again, and the loop pauses at forks, at events, at the end of the
 * game or when dice is 0. Other panels reach this one through the static instance, which is set in
 * _OnOpen and cleared in _OnClose.
 */
using UnityEngine;

public class MysteryLandMainPanel : UIPanelCtrlBase
{
	public static MysteryLandMainPanel instance;

	public MysteryLandMap mapCtrl;
	public UILabel countdownLabel;
	public UILabel strengthLabel;
	public GameObject centerImage;
	public GameObject startGroup;
	public GameObject goGroup;
	public GameObject resetGroup;
	public GameObject diceImage;
	public UILabel resetCostLabel;

	public Transform leftCloud;
	public Transform rightCloud;
	public float cloudMoveXDist = 300f;

	public UIOperationHappyGoGameDiceAnima diceAnima;

	public GameObject clickMask;

	protected override void _OnOpen(params object[] objs)
	{
		clickMask.gameObject.SetActive(false);

		mapCtrl.InitMapData(OnHeroArrivedAtRoadPoint);
		mapCtrl.gameObject.SetActive(true);
		ActivityCGMessage.CG_Show_Treasure_Data(true);

        // Cloud start positions are recorded only once, so later slides always return to the
        // authored positions rather than to a position caught mid-animation.
        if(!hasRecordOrgCloudPos)
        {
		    orgLeftCloudPos = leftCloud.localPosition;
		    orgRightCloudPos = rightCloud.localPosition;
            hasRecordOrgCloudPos = true;
        }

		instance = this;
        DynamicDataCenter.RequestData(EmDataType.MysteryLandData, OnMysteryLandDataUpdated, true);

        // Makes the first data update after opening also place the hero and resume any pending
        // step.
        isDelayOpenPanel = true;

        // init camera position
        mapCtrl.InitCameraPos();

		if(startGroup)
		{
			// Slides the clouds in from the sides to cover the map.
			PlayCoudAnim(false);
		}
	}

	protected override void _OnResume()
	{
	}

	protected override void _OnPause()
	{
	}

	protected override void _OnClose()
	{
		mapCtrl.roleAI.Idle();
		mapCtrl.gameObject.SetActive(false);

		DynamicDataCenter.RemoveCallBack(EmDataType.MysteryLandData, OnMysteryLandDataUpdated);
		instance = null;
	}

	bool playCountdown;
	float countdownTimer;
	void Update()
	{
		// Other code can set setToReset and setPointId; the request is sent on the next frame and
		// the flag is cleared, so it goes out once.
		if(setToReset)
		{
			ActivityCGMessage.CG_Play_Blocking(setPointId, true);
			setToReset = false;
		}

		if(!playCountdown)
			return;

		// Unscaled time keeps the countdown ticking when the time scale changes; the label
		// refreshes once per second.
		countdownTimer += Time.unscaledDeltaTime;
		if(countdownTimer >= 1f)
		{
			countdownTimer = 0f;
			ShowCountdown(true);
		}
	}

	bool isDelayOpenPanel = false;

	void DelayedOpenPanel()
	{
		GC_Show_Treasure_Data_Msg dataMsg = MysteryLandDataCenter.data;
		if(dataMsg.point == 0)
		{
			mapCtrl.SetRolePos(1);
		}
		else
		{
			mapCtrl.SetRolePos(dataMsg.point);
		}
		

        if(MysteryLandDataCenter.IsEnd())
            return;

        // A positive moldeId reopens the event panel for that event instead of walking.
        if(dataMsg.moldeId > 0)
        {
            UIPanelManagerLocal.instance.OpenPanel("City/MysteryLandEventPanel", dataMsg.moldeId);
        }
        else
        {
            if(dataMsg.point > 0)
            {
                MysteryLandPathTemplateVO tmpl = MysteryLandPathTemplateVODataCenter.GetTemplateVO(dataMsg.point, true);
                // A '|' in the next-point list marks a fork: GetNextPosId shows the path flags,
                // and walking waits for a flag click.
                if(tmpl.nextPointId.Contains("|"))
                {
                    mapCtrl.GetNextPosId(dataMsg.point);
                    return;
                }
            }
            GoOnWalking();
        }
	}

	void SetData()
	{
        // Skipped while the dice animation plays; OnDiceAnimaPlayEnd refreshes the controls
        // afterwards.
        if(diceAnima.isPlaying)
            return;

        // Model
        GC_Show_Treasure_Data_Msg dataMsg = MysteryLandDataCenter.data;

        string strengthText = string.Empty;
        if(dataMsg.heroKey == 0)
        {
            strengthText = "0/0";
        }
        else
        {
            HeroData heroData = HeroDataCenter.GetHeroDataByHeroKey(dataMsg.heroKey);
            // Strength shows as treasure over the lifeNum of the template keyed by the hero's
            // star, for example 12/30.
            MysteryLandHeroTemplateVO strengthTmpl = MysteryLandHeroTemplateVODataCenter.GetTemplateVO(heroData.heroTmpl.star, true);
            strengthText = string.Format("{0}/{1}", dataMsg.treasure, strengthTmpl.lifeNum);
        }
        strengthLabel.text = strengthText;

		ShowCountdown(false);

		// At most one control group shows: start when there is no hero, go when there is a hero
		// and dice is 0, and reset once the game has ended. With a hero and a nonzero dice value,
		// none shows.
		bool isEnd = MysteryLandDataCenter.IsEnd();

		// Control
		startGroup.SetActive(dataMsg.heroKey == 0 && !isEnd);
		resetGroup.SetActive(isEnd);
		goGroup.SetActive(dataMsg.heroKey != 0 && !isEnd && dataMsg.dice == 0);
		centerImage.SetActive(startGroup.activeSelf || goGroup.activeSelf || resetGroup.activeSelf);
		diceImage.SetActive(goGroup.activeSelf);

		if(resetGroup.activeSelf)
		{
			// The reset price comes from the buy template for the next reset; for example,
			// resetNum 2 reads template 3.
			MysteryLandBuyTemplateVO resetTmpl = MysteryLandBuyTemplateVODataCenter.GetTemplateVO(dataMsg.resetNum + 1, true);
			resetCostLabel.text = resetTmpl.price.ToString();
		}
	}

	bool hasRecordOrgCloudPos = false;
	Vector3 orgLeftCloudPos = Vector3.zero;
	Vector3 orgRightCloudPos = Vector3.zero;

	void ShowCountdown(bool require)
	{
		GC_Show_Treasure_Data_Msg dataMsg = MysteryLandDataCenter.data;
		float pastTime = Time.realtimeSinceStartup - MysteryLandDataCenter.dataReceivedTime;
		// Elapsed seconds are truncated before being converted to milliseconds: lastTime 5000 with
		// 2.7 s passed gives 5000 - 2000 = 3000.
		long restTime = dataMsg.lastTime - (int)pastTime * 1000;
		if(restTime <= 0)
		{
			restTime = -1;
			playCountdown = false;
			// Only the per-second tick (require true) asks the server for fresh data when time
			// runs out; calls from SetData just hide the label.
			if(require)
			{
				Debug.Log("Countdown is finished, requirest server...");
				ActivityCGMessage.CG_Show_Treasure_Data(true);
			}
			if(countdownLabel.gameObject.activeSelf)
			{
				countdownLabel.gameObject.SetActive(false);
			}
			
		}
		else
		{
			playCountdown = true;
			countdownLabel.text = MUtils.GetHourMinuteSecondString(restTime);
			if(!countdownLabel.gameObject.activeSelf)
			{
				countdownLabel.gameObject.SetActive(true);
			}
		}
	}

	void PlayCoudAnim(bool isHide)
	{
		Vector3 fromPos = Vector3.zero;
		Vector3 toPos = Vector3.zero;

        leftCloud.gameObject.SetActive(true);
        rightCloud.gameObject.SetActive(true);
        
        // Hiding slides each cloud cloudMoveXDist outward from its recorded spot over 0.8 s and
        // ends in OnCouldHideAnimaPlayEnd; showing slides the clouds back in from that offset.
        if(isHide)
        {
			fromPos = orgLeftCloudPos;
			toPos = fromPos;
			toPos.x -= cloudMoveXDist;
			UIAnimCenter.StartAnim(leftCloud.GetInstanceID(), leftCloud, fromPos, toPos, CurveMethod.Pos_EaseIn, 0.8f);

			fromPos = orgRightCloudPos;
			toPos = fromPos;
			toPos.x += cloudMoveXDist;
			UIAnimCenter.StartAnim(rightCloud.GetInstanceID(), rightCloud, fromPos, toPos, CurveMethod.Pos_EaseIn, 0.8f, OnCouldHideAnimaPlayEnd);
        }
		else
		{
			fromPos = orgLeftCloudPos;
			fromPos.x -= cloudMoveXDist;
			toPos = orgLeftCloudPos;
			UIAnimCenter.StartAnim(leftCloud.GetInstanceID(), leftCloud, fromPos, toPos, CurveMethod.Pos_EaseOut, 0.8f);

			fromPos = orgRightCloudPos;
			fromPos.x += cloudMoveXDist;
			toPos = orgRightCloudPos;
			UIAnimCenter.StartAnim(rightCloud.GetInstanceID(), rightCloud, fromPos, toPos, CurveMethod.Pos_EaseOut, 0.8f);
		}
	}

	void GoOnWalking()
	{
		// Walking continues only while the game isn't over and dice is nonzero; otherwise the
		// controls are refreshed and the loop stops.
		if(MysteryLandDataCenter.IsEnd())
		{
			SetData();
			return;
		}
		if(MysteryLandDataCenter.data.dice == 0)
		{
			SetData();
			return;
		}
		
		mapCtrl.GoContinue();
	}
	
	public void OnMysteryLandDataUpdated(params object[] args)
	{
		SetData();

		if(isDelayOpenPanel)
		{
			DelayedOpenPanel();
			isDelayOpenPanel = false;
		}
	}

	public void OnSelectHeroSuccessed()
	{
		PlayCoudAnim(true);
	}

	public void OnDiceDataRecevied(GC_Play_Dice_Msg msg)
	{
		diceAnima.Play(msg.dice, OnDiceAnimaPlayEnd);
	}

	public void OnSavePointResultReceived(GC_Play_Blocking_Msg msg)
	{
		// Rewards are shown first; after that, an ended game or an event stops walking for now.
		if(msg.list.Count > 0)
		{
			UIPanelManagerLocal.instance.OpenPanel("Global/CommonRewardPanel", msg.list);
		}

		if(MysteryLandDataCenter.IsEnd())
		{
			SetData();
			return;
		}

		if(msg.moldeId > 0)
		{
			UIPanelManagerLocal.instance.OpenPanel("City/MysteryLandEventPanel", msg.moldeId);
		}
		else
		{
			GoOnWalking();
		}
	}

    public void OnSelectIncidentResultReceived(GC_Select_Incident_Msg msg)
    {
        if(msg.list.Count > 0)
        {
            UIPanelManagerLocal.instance.OpenPanel("Global/CommonRewardPanel", msg.list);
        }
    }

	public bool setToReset = false;
	public int setPointId = 0;
	public void OnResetSuccessed()
	{
		// Puts the clouds back, returns the hero to point 1, lifts the input mask set by
		// OnResetBtnClicked and recentres the camera.
		PlayCoudAnim(false);
		mapCtrl.SetRolePos(1);
		clickMask.SetActive(false);
		mapCtrl.InitCameraPos();
	}



	/// <summary>
	/// UI EVENT
	/// </summary>
	public void OnStartBtnClicked()
	{
		UIPanelManagerLocal.instance.OpenPanel("City/MysteryLandChooseHeroPanel");
	}

	public void OnGoBtnClicked()
	{
        // If there isn't enough treasure to cover one roll, the quick-buy panel opens instead.
        if(MysteryLandDataCenter.data.treasure < StaticDataCenter.GetConstVO().mysteryLandCostLife)
        {
            UIPanelManagerLocal.instance.OpenPanel("City/MysteryLandQuickBuyPanel");
            return;
        }

        diceImage.SetActive(false);
        ActivityCGMessage.CG_Play_Dice(true);
		// The mask stays on until OnDiceAnimaPlayEnd turns it off.
		clickMask.SetActive(true);
	}

	public void OnCouldHideAnimaPlayEnd()
	{
        leftCloud.gameObject.SetActive(false);
        rightCloud.gameObject.SetActive(false);
		SetData();
	}

	public void OnDiceAnimaPlayEnd()
	{
		centerImage.SetActive(false);
		goGroup.SetActive(false);

		SetData();
		GoOnWalking();

		clickMask.SetActive(false);
	}

	public void OnResetBtnClicked()
	{
        MysteryLandBuyTemplateVO resetTmpl = MysteryLandBuyTemplateVODataCenter.GetTemplateVO(MysteryLandDataCenter.data.resetNum + 1, true);
        // Checks the diamond balance locally before sending the reset request.
        if(resetTmpl.price > RoleDataCenter.roleInfoData.roleResBean.diamond)
        {
            UIPopTipsManager.PopText(StormLocalization.Get("Id_General_InsufficientDiamond"), true);
		    return;
        }

		clickMask.SetActive(true);
		ActivityCGMessage.CG_Reset_Treasure(true);
	}

	public void OnTriggeEvent()
	{

	}

	public void OnArriveAtEndPoint()
	{

	}

	public void OnChooseHeroPanelClosed(long heroKey)
	{
		// A key of 0 comes from Cancel, and nothing is sent.
		if(heroKey > 0)
		{
			ActivityCGMessage.CG_Select_Hero(heroKey, true);
		}
	}

    public void OnHeroArrivedAtRoadPoint(int pointId)
    {
        // Each arrival reports the point to the server; OnSavePointResultReceived handles the
        // answer.
        ActivityCGMessage.CG_Play_Blocking(pointId, true);
    }

    public void OnEventPanelClosed(bool eventFinished)
    {
        if(eventFinished)
        {
            GoOnWalking();
        }
        else
        {
            // Leaving an event unfinished closes this panel too.
            CloseClick();
        }
    }

    public void OnBuyStrengthBtnClicked()
    {
        if(MysteryLandDataCenter.data.heroKey == 0)
        {
            UIPopTipsManager.PopText(StormLocalization.Get("MysteryLand_PleaseChooseHero"), true);
            return;
        }

        if(MysteryLandDataCenter.IsEnd())
        {
            UIPopTipsManager.PopText(StormLocalization.Get("MysteryLand_IsEnd"), true);
            return;
        }

        UIPanelManagerLocal.instance.OpenPanel("City/MysteryLandQuickBuyPanel");
    }
    
    public void OnHelpBtnClick()
    {
        UIPanelManagerGlobal.instance.OpenPanel("Global/UIHelpPanel", StormLocalization.Get("MysteryLand_Help"));
    }
}
