
/// <summary>
/// Receives the Activity replies: registers each reply ID of NetMessageType with its reader, reads the
/// message and hands it to ActivityGCHandler unless its feedback reports an error.
/// </summary>
public class ActivityGCMessage : GCMessage
{
	/// <summary>
	/// Each Register call pairs a NetMessageType value with a SocketCallbackFunc built from the
	/// public method of the same name on this instance, 49 pairs in all; the delegates are bound to
	/// this object, so the callbacks run against the instance whose CollectObservers made them.
	/// </summary>
	protected override void CollectObservers()
	{
		// No ID appears twice in this list, and each method named here builds the message class of
		// the same name plus _Msg; a new reply needs both a line here and a method of the same
		// four-step shape below.
		this.Register(NetMessageType.GC_Show_Activity, new SocketCallbackFunc(GC_Show_Activity));
		this.Register(NetMessageType.GC_Show_ActivityDetail, new SocketCallbackFunc(GC_Show_ActivityDetail));
		this.Register(NetMessageType.GC_Show_ExchangeDetail, new SocketCallbackFunc(GC_Show_ExchangeDetail));
		this.Register(NetMessageType.GC_Show_GodGamblingDetail, new SocketCallbackFunc(GC_Show_GodGamblingDetail));
		this.Register(NetMessageType.GC_Show_DoubleWarDetail, new SocketCallbackFunc(GC_Show_DoubleWarDetail));
		this.Register(NetMessageType.GC_Show_LimitRecruitDetail, new SocketCallbackFunc(GC_Show_LimitRecruitDetail));
		this.Register(NetMessageType.GC_Update_LimitRecruitRank, new SocketCallbackFunc(GC_Update_LimitRecruitRank));
		this.Register(NetMessageType.GC_Update_LimitRecruitGetScore, new SocketCallbackFunc(GC_Update_LimitRecruitGetScore));
		this.Register(NetMessageType.GC_Show_NewLimitRecruitDetail, new SocketCallbackFunc(GC_Show_NewLimitRecruitDetail));
		this.Register(NetMessageType.GC_Get_ActivityReward, new SocketCallbackFunc(GC_Get_ActivityReward));
		this.Register(NetMessageType.GC_GET_STARGIFTBAG_DATA, new SocketCallbackFunc(GC_GET_STARGIFTBAG_DATA));
		this.Register(NetMessageType.GC_GET_STARGIFTBAG, new SocketCallbackFunc(GC_GET_STARGIFTBAG));
		this.Register(NetMessageType.GC_GET_RECHARGE_GIFT_DATA, new SocketCallbackFunc(GC_GET_RECHARGE_GIFT_DATA));
		this.Register(NetMessageType.GC_Exchange_Data, new SocketCallbackFunc(GC_Exchange_Data));
		this.Register(NetMessageType.GC_Request_Exchange, new SocketCallbackFunc(GC_Request_Exchange));
		this.Register(NetMessageType.GC_Show_Activity_Box, new SocketCallbackFunc(GC_Show_Activity_Box));
		this.Register(NetMessageType.GC_Get_Activity_Box, new SocketCallbackFunc(GC_Get_Activity_Box));
		this.Register(NetMessageType.GC_Show_Egg_Data, new SocketCallbackFunc(GC_Show_Egg_Data));
		this.Register(NetMessageType.GC_Refresh_Egg_Data, new SocketCallbackFunc(GC_Refresh_Egg_Data));
		this.Register(NetMessageType.GC_Egg_Frenzy, new SocketCallbackFunc(GC_Egg_Frenzy));
		this.Register(NetMessageType.GC_Show_SeckillGift_Detail, new SocketCallbackFunc(GC_Show_SeckillGift_Detail));
		this.Register(NetMessageType.GC_Show_SeckillGift, new SocketCallbackFunc(GC_Show_SeckillGift));
		this.Register(NetMessageType.GC_Show_HappyGo_ActivityDetail, new SocketCallbackFunc(GC_Show_HappyGo_ActivityDetail));
		this.Register(NetMessageType.GC_HappyGo_Finger_Guessing, new SocketCallbackFunc(GC_HappyGo_Finger_Guessing));
		this.Register(NetMessageType.GC_HappyGo_Dice, new SocketCallbackFunc(GC_HappyGo_Dice));
		this.Register(NetMessageType.GC_Show_Daily_Deal_Detail, new SocketCallbackFunc(GC_Show_Daily_Deal_Detail));
		this.Register(NetMessageType.GC_Trigger_Daily_Deal, new SocketCallbackFunc(GC_Trigger_Daily_Deal));
		this.Register(NetMessageType.GC_Show_Hero_Gift_Data, new SocketCallbackFunc(GC_Show_Hero_Gift_Data));
		this.Register(NetMessageType.GC_Get_Hero_Gift_Award, new SocketCallbackFunc(GC_Get_Hero_Gift_Award));
		this.Register(NetMessageType.GC_Do_Equip_Exchage, new SocketCallbackFunc(GC_Do_Equip_Exchage));
		this.Register(NetMessageType.GC_Show_Favorable_Data, new SocketCallbackFunc(GC_Show_Favorable_Data));
		this.Register(NetMessageType.GC_Buy_Favorable_Item, new SocketCallbackFunc(GC_Buy_Favorable_Item));
		this.Register(NetMessageType.GC_Show_Treasure_Data, new SocketCallbackFunc(GC_Show_Treasure_Data));
		this.Register(NetMessageType.GC_Select_Hero, new SocketCallbackFunc(GC_Select_Hero));
		this.Register(NetMessageType.GC_Play_Dice, new SocketCallbackFunc(GC_Play_Dice));
		this.Register(NetMessageType.GC_Play_Blocking, new SocketCallbackFunc(GC_Play_Blocking));
		this.Register(NetMessageType.GC_Select_Incident, new SocketCallbackFunc(GC_Select_Incident));
		this.Register(NetMessageType.GC_Reset_Treasure, new SocketCallbackFunc(GC_Reset_Treasure));
		this.Register(NetMessageType.GC_Buy_Treasure, new SocketCallbackFunc(GC_Buy_Treasure));
		this.Register(NetMessageType.GC_Comeback_Role, new SocketCallbackFunc(GC_Comeback_Role));
		this.Register(NetMessageType.GC_Show_FeedBack_Data, new SocketCallbackFunc(GC_Show_FeedBack_Data));
		this.Register(NetMessageType.GC_Get_FeedBack_Award, new SocketCallbackFunc(GC_Get_FeedBack_Award));
		this.Register(NetMessageType.GC_Show_Year_World_Boss_Data, new SocketCallbackFunc(GC_Show_Year_World_Boss_Data));
		this.Register(NetMessageType.GC_Fight_Year_World_Boss, new SocketCallbackFunc(GC_Fight_Year_World_Boss));
		this.Register(NetMessageType.GC_Buy_Fight_Boss, new SocketCallbackFunc(GC_Buy_Fight_Boss));
		this.Register(NetMessageType.GC_Complete_Questionnaire, new SocketCallbackFunc(GC_Complete_Questionnaire));
		this.Register(NetMessageType.GC_Resident_Activity, new SocketCallbackFunc(GC_Resident_Activity));
		this.Register(NetMessageType.GC_Resident_GiftBuy, new SocketCallbackFunc(GC_Resident_GiftBuy));
		// Last registration; nothing in this class ties one reply to another, so the methods below
		// carry no ordering between them.
		this.Register(NetMessageType.GC_Resident_Info, new SocketCallbackFunc(GC_Resident_Info));
	}

	/// <summary>
	/// Reached through the delegate made for GC_Show_Activity; the reader is passed straight to the
	/// message's Read and used nowhere else.
	/// </summary>
	public void GC_Show_Activity(MsgReader reader)
	{
		// A new message object per reply, so nothing read for one reply carries over into the
		// next.
		GC_Show_Activity_Msg msg = new GC_Show_Activity_Msg();
		// Read runs before the check so that the check sees the values taken from this reply
		// rather than those of a freshly built object.
		msg.Read(reader);
		// ShowGCMessageError is called for every reply, successful ones included; only a false
		// result lets the message go on to the handler.
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			// The handler is a static method taking the whole msg, so no state of this instance
			// travels with it.
			ActivityGCHandler.GC_Show_Activity(msg);
		}
	}

	/// <summary>
	/// Same read, check and forward steps as GC_Show_Activity, with GC_Show_ActivityDetail_Msg as
	/// the layout.
	/// </summary>
	public void GC_Show_ActivityDetail(MsgReader reader)
	{
		GC_Show_ActivityDetail_Msg msg = new GC_Show_ActivityDetail_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			ActivityGCHandler.GC_Show_ActivityDetail(msg);
		}
	}

	public void GC_Show_ExchangeDetail(MsgReader reader)
	{
		// GC_Show_ExchangeDetail_Msg has to match what is sent under this ID, since its Read alone
		// decides how much of reader is consumed.
		GC_Show_ExchangeDetail_Msg msg = new GC_Show_ExchangeDetail_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			ActivityGCHandler.GC_Show_ExchangeDetail(msg);
		}
	}

	public void GC_Show_GodGamblingDetail(MsgReader reader)
	{
		GC_Show_GodGamblingDetail_Msg msg = new GC_Show_GodGamblingDetail_Msg();
		// If Read throws on a short or malformed payload, the exception leaves this method before
		// the check and the handler is not called.
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			ActivityGCHandler.GC_Show_GodGamblingDetail(msg);
		}
	}

	/// <summary>
	/// Nothing is returned; the parsed message lives on only if the handler keeps a reference to
	/// it.
	/// </summary>
	public void GC_Show_DoubleWarDetail(MsgReader reader)
	{
		GC_Show_DoubleWarDetail_Msg msg = new GC_Show_DoubleWarDetail_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			ActivityGCHandler.GC_Show_DoubleWarDetail(msg);
		}
	}

	/// <summary>
	/// The LimitRecruit detail, rank and score replies and the NewLimitRecruit detail each have
	/// their own message class and handler method, so a layout change to one touches only its own
	/// pair.
	/// </summary>
	public void GC_Show_LimitRecruitDetail(MsgReader reader)
	{
		GC_Show_LimitRecruitDetail_Msg msg = new GC_Show_LimitRecruitDetail_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			ActivityGCHandler.GC_Show_LimitRecruitDetail(msg);
		}
	}

	public void GC_Update_LimitRecruitRank(MsgReader reader)
	{
		GC_Update_LimitRecruitRank_Msg msg = new GC_Update_LimitRecruitRank_Msg();
		msg.Read(reader);
		// A rank update passes the same feedback check as a full detail reply; an error in it
		// skips the handler in the same way.
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			ActivityGCHandler.GC_Update_LimitRecruitRank(msg);
		}
	}

	public void GC_Update_LimitRecruitGetScore(MsgReader reader)
	{
		// Parsed into its own object; it is not merged into the message read by
		// GC_Show_LimitRecruitDetail.
		GC_Update_LimitRecruitGetScore_Msg msg = new GC_Update_LimitRecruitGetScore_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			ActivityGCHandler.GC_Update_LimitRecruitGetScore(msg);
		}
	}

	/// <summary>
	/// Kept apart from GC_Show_LimitRecruitDetail: a different ID, message class and handler
	/// method.
	/// </summary>
	public void GC_Show_NewLimitRecruitDetail(MsgReader reader)
	{
		GC_Show_NewLimitRecruitDetail_Msg msg = new GC_Show_NewLimitRecruitDetail_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			ActivityGCHandler.GC_Show_NewLimitRecruitDetail(msg);
		}
	}

	public void GC_Get_ActivityReward(MsgReader reader)
	{
		GC_Get_ActivityReward_Msg msg = new GC_Get_ActivityReward_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			// This class keeps no copy of the reward reply; whatever is done with it happens in
			// ActivityGCHandler.
			ActivityGCHandler.GC_Get_ActivityReward(msg);
		}
	}

	/// <summary>
	/// The data reply here and the GC_GET_STARGIFTBAG reply below are two IDs with two message
	/// classes; the upper-case names are used as they stand in NetMessageType.
	/// </summary>
	public void GC_GET_STARGIFTBAG_DATA(MsgReader reader)
	{
		GC_GET_STARGIFTBAG_DATA_Msg msg = new GC_GET_STARGIFTBAG_DATA_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			ActivityGCHandler.GC_GET_STARGIFTBAG_DATA(msg);
		}
	}

	/// <summary>
	/// Renaming this method means changing its Register line as well, since that delegate refers to
	/// the method directly.
	/// </summary>
	public void GC_GET_STARGIFTBAG(MsgReader reader)
	{
		GC_GET_STARGIFTBAG_Msg msg = new GC_GET_STARGIFTBAG_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			ActivityGCHandler.GC_GET_STARGIFTBAG(msg);
		}
	}

	public void GC_GET_RECHARGE_GIFT_DATA(MsgReader reader)
	{
		GC_GET_RECHARGE_GIFT_DATA_Msg msg = new GC_GET_RECHARGE_GIFT_DATA_Msg();
		msg.Read(reader);
		// The check is made on the parsed message's feedback, not on the reader.
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			ActivityGCHandler.GC_GET_RECHARGE_GIFT_DATA(msg);
		}
	}

	/// <summary>
	/// Exchange data and the exchange request reply below are separate IDs; the message class alone
	/// decides which layout is read.
	/// </summary>
	public void GC_Exchange_Data(MsgReader reader)
	{
		GC_Exchange_Data_Msg msg = new GC_Exchange_Data_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			ActivityGCHandler.GC_Exchange_Data(msg);
		}
	}

	public void GC_Request_Exchange(MsgReader reader)
	{
		GC_Request_Exchange_Msg msg = new GC_Request_Exchange_Msg();
		msg.Read(reader);
		// A request reply whose feedback fails stops here, so the handler only ever sees replies
		// that passed the check.
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			ActivityGCHandler.GC_Request_Exchange(msg);
		}
	}

	/// <summary>
	/// The box display and box claim replies form parallel pairs of message class and handler
	/// method.
	/// </summary>
	public void GC_Show_Activity_Box(MsgReader reader)
	{
		GC_Show_Activity_Box_Msg msg = new GC_Show_Activity_Box_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			ActivityGCHandler.GC_Show_Activity_Box(msg);
		}
	}

	public void GC_Get_Activity_Box(MsgReader reader)
	{
		GC_Get_Activity_Box_Msg msg = new GC_Get_Activity_Box_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			// msg is a local; once the handler returns, this method keeps no reference to it.
			ActivityGCHandler.GC_Get_Activity_Box(msg);
		}
	}

	/// <summary>
	/// Show, refresh and frenzy egg replies each get their own class and handler method.
	/// </summary>
	public void GC_Show_Egg_Data(MsgReader reader)
	{
		GC_Show_Egg_Data_Msg msg = new GC_Show_Egg_Data_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			ActivityGCHandler.GC_Show_Egg_Data(msg);
		}
	}

	public void GC_Refresh_Egg_Data(MsgReader reader)
	{
		// A refresh builds a new message object instead of updating the one read by
		// GC_Show_Egg_Data.
		GC_Refresh_Egg_Data_Msg msg = new GC_Refresh_Egg_Data_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			ActivityGCHandler.GC_Refresh_Egg_Data(msg);
		}
	}

	public void GC_Egg_Frenzy(MsgReader reader)
	{
		GC_Egg_Frenzy_Msg msg = new GC_Egg_Frenzy_Msg();
		msg.Read(reader);
		// Frenzy replies with failing feedback are dropped at this check like all the others.
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			ActivityGCHandler.GC_Egg_Frenzy(msg);
		}
	}

	/// <summary>
	/// This detail reply and GC_Show_SeckillGift below differ only in message class and handler
	/// method.
	/// </summary>
	public void GC_Show_SeckillGift_Detail(MsgReader reader)
	{
		GC_Show_SeckillGift_Detail_Msg msg = new GC_Show_SeckillGift_Detail_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			ActivityGCHandler.GC_Show_SeckillGift_Detail(msg);
		}
	}

	public void GC_Show_SeckillGift(MsgReader reader)
	{
		GC_Show_SeckillGift_Msg msg = new GC_Show_SeckillGift_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			ActivityGCHandler.GC_Show_SeckillGift(msg);
		}
	}

	/// <summary>
	/// The HappyGo detail, finger guessing and dice replies are handled one by one; nothing here
	/// checks that a detail reply came before a game reply.
	/// </summary>
	public void GC_Show_HappyGo_ActivityDetail(MsgReader reader)
	{
		GC_Show_HappyGo_ActivityDetail_Msg msg = new GC_Show_HappyGo_ActivityDetail_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			ActivityGCHandler.GC_Show_HappyGo_ActivityDetail(msg);
		}
	}

	public void GC_HappyGo_Finger_Guessing(MsgReader reader)
	{
		GC_HappyGo_Finger_Guessing_Msg msg = new GC_HappyGo_Finger_Guessing_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			ActivityGCHandler.GC_HappyGo_Finger_Guessing(msg);
		}
	}

	public void GC_HappyGo_Dice(MsgReader reader)
	{
		// GC_HappyGo_Dice_Msg is a class apart from GC_Play_Dice_Msg below; the two dice IDs use
		// different message classes and handler methods.
		GC_HappyGo_Dice_Msg msg = new GC_HappyGo_Dice_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			ActivityGCHandler.GC_HappyGo_Dice(msg);
		}
	}

	/// <summary>
	/// The daily deal detail and trigger replies are a pair of message class and handler method
	/// like the others.
	/// </summary>
	public void GC_Show_Daily_Deal_Detail(MsgReader reader)
	{
		GC_Show_Daily_Deal_Detail_Msg msg = new GC_Show_Daily_Deal_Detail_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			ActivityGCHandler.GC_Show_Daily_Deal_Detail(msg);
		}
	}

	public void GC_Trigger_Daily_Deal(MsgReader reader)
	{
		GC_Trigger_Daily_Deal_Msg msg = new GC_Trigger_Daily_Deal_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			ActivityGCHandler.GC_Trigger_Daily_Deal(msg);
		}
	}

	/// <summary>
	/// The hero gift data and award replies follow the same pattern; the award reply carries its
	/// own message class rather than reusing the data one.
	/// </summary>
	public void GC_Show_Hero_Gift_Data(MsgReader reader)
	{
		GC_Show_Hero_Gift_Data_Msg msg = new GC_Show_Hero_Gift_Data_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			ActivityGCHandler.GC_Show_Hero_Gift_Data(msg);
		}
	}

	public void GC_Get_Hero_Gift_Award(MsgReader reader)
	{
		GC_Get_Hero_Gift_Award_Msg msg = new GC_Get_Hero_Gift_Award_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			ActivityGCHandler.GC_Get_Hero_Gift_Award(msg);
		}
	}

	/// <summary>
	/// Exchage is written as in NetMessageType, the message class and the handler; all three names
	/// have to agree for this to compile.
	/// </summary>
	public void GC_Do_Equip_Exchage(MsgReader reader)
	{
		GC_Do_Equip_Exchage_Msg msg = new GC_Do_Equip_Exchage_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			ActivityGCHandler.GC_Do_Equip_Exchage(msg);
		}
	}

	/// <summary>
	/// The favorable data and buy replies are separate IDs with separate handler methods.
	/// </summary>
	public void GC_Show_Favorable_Data(MsgReader reader)
	{
		GC_Show_Favorable_Data_Msg msg = new GC_Show_Favorable_Data_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			ActivityGCHandler.GC_Show_Favorable_Data(msg);
		}
	}

	public void GC_Buy_Favorable_Item(MsgReader reader)
	{
		GC_Buy_Favorable_Item_Msg msg = new GC_Buy_Favorable_Item_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			ActivityGCHandler.GC_Buy_Favorable_Item(msg);
		}
	}

	/// <summary>
	/// Treasure data, hero selection, dice, blocking, incident, reset and buy replies follow; each
	/// is forwarded on its own, with no order enforced between them in this class.
	/// </summary>
	public void GC_Show_Treasure_Data(MsgReader reader)
	{
		GC_Show_Treasure_Data_Msg msg = new GC_Show_Treasure_Data_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			ActivityGCHandler.GC_Show_Treasure_Data(msg);
		}
	}

	public void GC_Select_Hero(MsgReader reader)
	{
		GC_Select_Hero_Msg msg = new GC_Select_Hero_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			ActivityGCHandler.GC_Select_Hero(msg);
		}
	}

	public void GC_Play_Dice(MsgReader reader)
	{
		// A dice result is parsed in full before the check, so a failing reply still consumes its
		// payload from reader.
		GC_Play_Dice_Msg msg = new GC_Play_Dice_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			ActivityGCHandler.GC_Play_Dice(msg);
		}
	}

	public void GC_Play_Blocking(MsgReader reader)
	{
		GC_Play_Blocking_Msg msg = new GC_Play_Blocking_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			ActivityGCHandler.GC_Play_Blocking(msg);
		}
	}

	public void GC_Select_Incident(MsgReader reader)
	{
		GC_Select_Incident_Msg msg = new GC_Select_Incident_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			ActivityGCHandler.GC_Select_Incident(msg);
		}
	}

	public void GC_Reset_Treasure(MsgReader reader)
	{
		GC_Reset_Treasure_Msg msg = new GC_Reset_Treasure_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			// A reset reply is forwarded like any other; this class holds no treasure state to
			// clear.
			ActivityGCHandler.GC_Reset_Treasure(msg);
		}
	}

	public void GC_Buy_Treasure(MsgReader reader)
	{
		GC_Buy_Treasure_Msg msg = new GC_Buy_Treasure_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			ActivityGCHandler.GC_Buy_Treasure(msg);
		}
	}

	public void GC_Comeback_Role(MsgReader reader)
	{
		GC_Comeback_Role_Msg msg = new GC_Comeback_Role_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			ActivityGCHandler.GC_Comeback_Role(msg);
		}
	}

	/// <summary>
	/// FeedBack in this name is part of a reply ID; it is separate from the msg.feedback field
	/// checked in every method.
	/// </summary>
	public void GC_Show_FeedBack_Data(MsgReader reader)
	{
		GC_Show_FeedBack_Data_Msg msg = new GC_Show_FeedBack_Data_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			ActivityGCHandler.GC_Show_FeedBack_Data(msg);
		}
	}

	public void GC_Get_FeedBack_Award(MsgReader reader)
	{
		GC_Get_FeedBack_Award_Msg msg = new GC_Get_FeedBack_Award_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			ActivityGCHandler.GC_Get_FeedBack_Award(msg);
		}
	}

	/// <summary>
	/// The boss data, fight and buy-fight replies are three IDs handled independently, each with
	/// its own class.
	/// </summary>
	public void GC_Show_Year_World_Boss_Data(MsgReader reader)
	{
		GC_Show_Year_World_Boss_Data_Msg msg = new GC_Show_Year_World_Boss_Data_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			ActivityGCHandler.GC_Show_Year_World_Boss_Data(msg);
		}
	}

	public void GC_Fight_Year_World_Boss(MsgReader reader)
	{
		GC_Fight_Year_World_Boss_Msg msg = new GC_Fight_Year_World_Boss_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			// A fight reply is forwarded only after a false check result, so a failed fight never
			// reaches the handler.
			ActivityGCHandler.GC_Fight_Year_World_Boss(msg);
		}
	}

	public void GC_Buy_Fight_Boss(MsgReader reader)
	{
		GC_Buy_Fight_Boss_Msg msg = new GC_Buy_Fight_Boss_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			ActivityGCHandler.GC_Buy_Fight_Boss(msg);
		}
	}

	/// <summary>
	/// Same four steps for the questionnaire reply; the parsed message goes to the handler
	/// untouched.
	/// </summary>
	public void GC_Complete_Questionnaire(MsgReader reader)
	{
		GC_Complete_Questionnaire_Msg msg = new GC_Complete_Questionnaire_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			ActivityGCHandler.GC_Complete_Questionnaire(msg);
		}
	}

	/// <summary>
	/// The resident activity, gift buy and info replies closing the list are handled like every
	/// other.
	/// </summary>
	public void GC_Resident_Activity(MsgReader reader)
	{
		GC_Resident_Activity_Msg msg = new GC_Resident_Activity_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			ActivityGCHandler.GC_Resident_Activity(msg);
		}
	}

	public void GC_Resident_GiftBuy(MsgReader reader)
	{
		GC_Resident_GiftBuy_Msg msg = new GC_Resident_GiftBuy_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			ActivityGCHandler.GC_Resident_GiftBuy(msg);
		}
	}

	public void GC_Resident_Info(MsgReader reader)
	{
		GC_Resident_Info_Msg msg = new GC_Resident_Info_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			// Last of the 49 handlers; each repeats the same check, so a change to the error rule
			// has to be made in all of them.
			ActivityGCHandler.GC_Resident_Info(msg);
		}
	}
}
