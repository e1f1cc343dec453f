/// <summary>
/// Receives server-to-client activity messages and passes each one, mostly unchanged, to the data
/// center that owns that activity: the operation-activity store, gold-egg, hero-gift, mystery-land,
/// feedback and boss centers, or the generic DynamicDataCenter keyed by an EmDataType value. Every
/// handler is static and holds no state of its own; the state lives in those centers. A few
/// handlers do more. Some write a field on a center before notifying DynamicDataCenter, one
/// refreshes red-point markers, one drives an open panel directly, one shows a reward popup, and
/// one sends a follow-up detail request.
/// </summary>
public class ActivityGCHandler
{
	public static void GC_Show_Activity(GC_Show_Activity_Msg msg)
	{
		OperationActivityDataCenter.ShowAcitivity(msg);
        // This runs after ShowAcitivity, so any red-point state it derives sees the newly received
        // activity list.
        RedPointManager.GetInstance().OperationActiviyModeExchange();
	}

	public static void GC_Show_ActivityDetail(GC_Show_ActivityDetail_Msg msg)
	{
		OperationActivityDataCenter.ShowActivityDetail(msg);
	}

	public static void GC_Show_ExchangeDetail(GC_Show_ExchangeDetail_Msg msg)
	{
		// Exchange, god-gambling and daily-deal details all reuse the ShowActivityDetail overload
		// for their own message type. Double-war and limit-recruit details use dedicated receivers
		// instead.
		OperationActivityDataCenter.ShowActivityDetail(msg);
	}

	public static void GC_Show_GodGamblingDetail(GC_Show_GodGamblingDetail_Msg msg)
	{
		OperationActivityDataCenter.ShowActivityDetail(msg);
	}

	public static void GC_Show_DoubleWarDetail(GC_Show_DoubleWarDetail_Msg msg)
	{
		OperationActivityDataCenter.ReceiveDoubleWar(msg);
	}

	public static void GC_Show_LimitRecruitDetail(GC_Show_LimitRecruitDetail_Msg msg)
	{
		OperationActivityDataCenter.ShowLimitRecruitDetail(msg);
	}

	public static void GC_Update_LimitRecruitRank(GC_Update_LimitRecruitRank_Msg msg)
	{
		OperationActivityDataCenter.UpdateLimitRecruitRank(msg);
	}

	public static void GC_Update_LimitRecruitGetScore(GC_Update_LimitRecruitGetScore_Msg msg)
	{
		OperationActivityDataCenter.UpdateLimitRecruitGetScore(msg);
	}

	public static void GC_Show_NewLimitRecruitDetail(GC_Show_NewLimitRecruitDetail_Msg msg)
	{
		// The newer limit-recruit detail goes to LimitGodHeroDataCenter, not to the
		// operation-activity store that receives the other limit-recruit messages.
		LimitGodHeroDataCenter.RecievemsgData(msg);
	}

	public static void GC_Get_ActivityReward(GC_Get_ActivityReward_Msg msg)
	{
		DynamicDataCenter.ReceiveData(EmDataType.OperationActivityReward, msg);
	}

	public static void GC_GET_STARGIFTBAG_DATA(GC_GET_STARGIFTBAG_DATA_Msg msg)
	{
		// The star-gift-bag message is stored on ActivitydataCenter before DynamicDataCenter is
		// notified, so currentStarPacketData is already set when listeners of that notification
		// run.
		ActivitydataCenter.currentStarPacketData = msg;
		DynamicDataCenter.ReceiveData(EmDataType.GET_STARGIFTBAG_DATA_Msg, msg);
	}

	public static void GC_GET_STARGIFTBAG(GC_GET_STARGIFTBAG_Msg msg)
	{
		DynamicDataCenter.ReceiveData(EmDataType.GET_STARGIFTBAG, msg);
	}

	public static void GC_GET_RECHARGE_GIFT_DATA(GC_GET_RECHARGE_GIFT_DATA_Msg msg)
	{
		DynamicDataCenter.ReceiveData(EmDataType.GET_RECHARGE_GIFT_DATA_Msg, msg);
	}

	public static void GC_Exchange_Data(GC_Exchange_Data_Msg msg)
	{
		// The exchange data is applied to ActivitydataCenter first. Any listener woken by the
		// DynamicDataCenter broadcast on the next line then finds that store up to date.
		ActivitydataCenter.OnMaterialExchangeDataReceived(msg);
		DynamicDataCenter.ReceiveData(EmDataType.OperationActivityExchangeData, msg);
	}

	public static void GC_Request_Exchange(GC_Request_Exchange_Msg msg)
	{
		DynamicDataCenter.ReceiveData(EmDataType.OperationActivityExchangeRequest, msg);
	}

	public static void GC_Show_Activity_Box(GC_Show_Activity_Box_Msg msg)
	{
		// The daily gift box contents go to OnDailyGiftReceived on the operation-activity store.
		OperationActivityDataCenter.OnDailyGiftReceived(msg);
	}

	public static void GC_Get_Activity_Box(GC_Get_Activity_Box_Msg msg)
	{
	}

	public static void GC_Show_Egg_Data(GC_Show_Egg_Data_Msg msg)
	{
		GoldenDataCenter.ReciveGoldEggData(msg);
	}

	public static void GC_Refresh_Egg_Data(GC_Refresh_Egg_Data_Msg msg)
	{
		GoldenDataCenter.ReciveRefreshGoldEggData(msg);
	}

	public static void GC_Egg_Frenzy(GC_Egg_Frenzy_Msg msg)
	{
		GoldenDataCenter.ReciveDataAfterHit(msg);
	}

	public static void GC_Show_SeckillGift_Detail(GC_Show_SeckillGift_Detail_Msg msg)
	{
		OperationActivityDataCenter.ReceiveSeckillGiftData(msg);
	}

	public static void GC_Show_SeckillGift(GC_Show_SeckillGift_Msg msg)
	{
	}

	public static void GC_Show_HappyGo_ActivityDetail(GC_Show_HappyGo_ActivityDetail_Msg msg)
	{
		HappyGoDataCenter.ReceiveHappyGoDetail(msg);
		// The pattern matches the exchange handler: HappyGoDataCenter is updated before the
		// generic notification goes out.
		DynamicDataCenter.ReceiveData(EmDataType.OperationHappyGoDetail, msg);
	}

	public static void GC_HappyGo_Finger_Guessing(GC_HappyGo_Finger_Guessing_Msg msg)
	{
		OperationHappyGoMorraDataCenter.ReceiveMorraResult(msg);
	}

	public static void GC_HappyGo_Dice(GC_HappyGo_Dice_Msg msg)
	{
		// Dice results skip the data centers and go straight to the HappyGo panel's game
		// controller. This happens only when that panel is found, is of the expected type and is
		// active. Otherwise the result is dropped.
		UIOperationHappyGoPanel uIOperationHappyGoPanel = UIPanelManagerLocal.instance.GetPanelSimply("City/OperationHappyGoPanel") as UIOperationHappyGoPanel;
		if (uIOperationHappyGoPanel != null && uIOperationHappyGoPanel.isUIActive)
		{
			uIOperationHappyGoPanel.gameCtrl.OnPlayResultReceivedFromSvr(msg);
		}
	}

	public static void GC_Show_Daily_Deal_Detail(GC_Show_Daily_Deal_Detail_Msg msg)
	{
		OperationActivityDataCenter.ShowActivityDetail(msg);
	}

	public static void GC_Trigger_Daily_Deal(GC_Trigger_Daily_Deal_Msg msg)
	{
		// Looks up the daily-recharge template by the charged amount, with true passed through to
		// the lookup. If msg.charge matches no template, the handler returns and no popup is
		// shown.
		DayRechargeTemplateVO templateVO = DayRechargeTemplateVODataCenter.GetTemplateVO(msg.charge, true);
		if (templateVO == null)
		{
			return;
		}
		// The reward panel is cleared first so its list holds only this template's single item
		// (type, id and count) when ShowList displays it.
		CommonRewardPanel.Clear();
		CommonRewardPanel.AddItem(templateVO.itemType, templateVO.itemId, templateVO.itemNum);
		CommonRewardPanel.ShowList(null);
	}

	public static void GC_Show_Hero_Gift_Data(GC_Show_Hero_Gift_Data_Msg msg)
	{
		HeroGiftDataCenter.ReceiveHeroGiftData(msg);
	}

	public static void GC_Get_Hero_Gift_Award(GC_Get_Hero_Gift_Award_Msg msg)
	{
		HeroGiftDataCenter.ReceiveHeroGiftLargeAwardData(msg);
	}

	public static void GC_Do_Equip_Exchage(GC_Do_Equip_Exchage_Msg msg)
	{
		OperationActivityDataCenter.ReceiveEquipExchange(msg);
	}

	public static void GC_Show_Favorable_Data(GC_Show_Favorable_Data_Msg msg)
	{
		OperationActivityDataCenter.ReceiveHugeAwardArriveData(msg);
	}

	public static void GC_Buy_Favorable_Item(GC_Buy_Favorable_Item_Msg msg)
	{
		OperationActivityDataCenter.ReceiveHugeAwardBuy(msg);
	}

	public static void GC_Show_Treasure_Data(GC_Show_Treasure_Data_Msg msg)
	{
		MysteryLandDataCenter.OnDataReceived(msg);
	}

	public static void GC_Select_Hero(GC_Select_Hero_Msg msg)
	{
		// Each mystery-land step result goes to its own MysteryLandDataCenter callback: hero
		// selection, dice, save point, incident, reset and buying strength.
		MysteryLandDataCenter.OnSelectHeroResultReceived(msg);
	}

	public static void GC_Play_Dice(GC_Play_Dice_Msg msg)
	{
		MysteryLandDataCenter.OnDiceResultReceived(msg);
	}

	public static void GC_Play_Blocking(GC_Play_Blocking_Msg msg)
	{
		MysteryLandDataCenter.OnSavePointResultReceived(msg);
	}

	public static void GC_Select_Incident(GC_Select_Incident_Msg msg)
	{
		MysteryLandDataCenter.OnSelectIncidentResultReceived(msg);
	}

	public static void GC_Reset_Treasure(GC_Reset_Treasure_Msg msg)
	{
		MysteryLandDataCenter.OnResetResultReceived(msg);
	}

	public static void GC_Buy_Treasure(GC_Buy_Treasure_Msg msg)
	{
		MysteryLandDataCenter.OnBuyStrengthResultReceived(msg);
	}

	public static void GC_Comeback_Role(GC_Comeback_Role_Msg msg)
	{
		OperationActivityDataCenter.ReceiveComebackRole(msg);
	}

	public static void GC_Show_FeedBack_Data(GC_Show_FeedBack_Data_Msg msg)
	{
		FeedbackDataCenter.ReceiveFeedbackShowData(msg);
	}

	public static void GC_Get_FeedBack_Award(GC_Get_FeedBack_Award_Msg msg)
	{
		FeedbackDataCenter.ReceiveFeedbackAwardData(msg);
	}

	public static void GC_Show_Year_World_Boss_Data(GC_Show_Year_World_Boss_Data_Msg msg)
	{
		HitPlannnerDataCenter.ReceivePlannnerInfo(msg);
	}

	public static void GC_Fight_Year_World_Boss(GC_Fight_Year_World_Boss_Msg msg)
	{
		// The world-boss fight result is only stored on PvpDataCenter. No panel or notification is
		// triggered here.
		PvpDataCenter.hitPlannnerBossResult = msg;
	}

	public static void GC_Buy_Fight_Boss(GC_Buy_Fight_Boss_Msg msg)
	{
		HitPlannnerDataCenter.ReceivePlannnerBuyInfo(msg);
	}

	public static void GC_Complete_Questionnaire(GC_Complete_Questionnaire_Msg msg)
	{
		// Completing a questionnaire makes the client request the survey activity's detail again,
		// by that activity's id. If no survey activity is loaded, nothing is sent.
		OperationActiviyData activityByTYpe = OperationActivityDataCenter.GetActivityByTYpe(ActivityType.SURVEY);
		if (activityByTYpe != null)
		{
			ActivityCGMessage.CG_Show_ActivityDetail(activityByTYpe.activityListData.activityId, true);
		}
	}

	public static void GC_Resident_Activity(GC_Resident_Activity_Msg msg)
	{
		// Resident activity detail and the resident info list reach different stores. The detail
		// goes to the operation-activity store, and the list goes to DynamicDataCenter under
		// OPERATIONACTIVITYSTATICLIST.
		OperationActivityDataCenter.ShowStaticDataActivityDetail(msg);
	}

	public static void GC_Resident_GiftBuy(GC_Resident_GiftBuy_Msg msg)
	{
	}

	public static void GC_Resident_Info(GC_Resident_Info_Msg msg)
	{
		DynamicDataCenter.ReceiveData(EmDataType.OPERATIONACTIVITYSTATICLIST, msg);
	}
}
