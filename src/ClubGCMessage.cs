
/// <summary>
/// Receives the Club replies: registers each reply ID of NetMessageType with its reader, reads the
/// message and hands it to ClubGCHandler unless its feedback reports an error.
/// </summary>
public class ClubGCMessage : GCMessage
{
	/// <summary>
	/// Binds each reply ID to the method of the same name below by delegate; a reply whose ID is
	/// not in this list gets no reader from this class.
	/// </summary>
	protected override void CollectObservers()
	{
		this.Register(NetMessageType.GC_Enter_Club, new SocketCallbackFunc(GC_Enter_Club));
		this.Register(NetMessageType.GC_Load_Club_Info, new SocketCallbackFunc(GC_Load_Club_Info));
		this.Register(NetMessageType.GC_Load_Club_Log_Info, new SocketCallbackFunc(GC_Load_Club_Log_Info));
		this.Register(NetMessageType.GC_Update_Club_Info, new SocketCallbackFunc(GC_Update_Club_Info));
		this.Register(NetMessageType.GC_Update_My_Club_Info, new SocketCallbackFunc(GC_Update_My_Club_Info));
		this.Register(NetMessageType.GC_Update_Club_Notice_Info, new SocketCallbackFunc(GC_Update_Club_Notice_Info));
		this.Register(NetMessageType.GC_Update_Club_Log_Info, new SocketCallbackFunc(GC_Update_Club_Log_Info));
		this.Register(NetMessageType.GC_Out_Club, new SocketCallbackFunc(GC_Out_Club));
		this.Register(NetMessageType.GC_Club_List_Info, new SocketCallbackFunc(GC_Club_List_Info));
		this.Register(NetMessageType.GC_Show_Club_Info, new SocketCallbackFunc(GC_Show_Club_Info));
		this.Register(NetMessageType.GC_Join_Club, new SocketCallbackFunc(GC_Join_Club));
		this.Register(NetMessageType.GC_ReFresh_Club_Name, new SocketCallbackFunc(GC_ReFresh_Club_Name));
		this.Register(NetMessageType.GC_Create_Club, new SocketCallbackFunc(GC_Create_Club));
		this.Register(NetMessageType.GC_Search_Club, new SocketCallbackFunc(GC_Search_Club));
		this.Register(NetMessageType.GC_Get_Club_Member_Info, new SocketCallbackFunc(GC_Get_Club_Member_Info));
		this.Register(NetMessageType.GC_Get_Apply_Info, new SocketCallbackFunc(GC_Get_Apply_Info));
		this.Register(NetMessageType.GC_Modify_Club_Name, new SocketCallbackFunc(GC_Modify_Club_Name));
		this.Register(NetMessageType.GC_Modify_Club_Notice, new SocketCallbackFunc(GC_Modify_Club_Notice));
		this.Register(NetMessageType.GC_Modify_Club_Affiche, new SocketCallbackFunc(GC_Modify_Club_Affiche));
		this.Register(NetMessageType.GC_Modify_Club_Apply, new SocketCallbackFunc(GC_Modify_Club_Apply));
		this.Register(NetMessageType.GC_Get_Contribute_State, new SocketCallbackFunc(GC_Get_Contribute_State));
		this.Register(NetMessageType.GC_Get_Score_Reward, new SocketCallbackFunc(GC_Get_Score_Reward));
		this.Register(NetMessageType.GC_Contribution, new SocketCallbackFunc(GC_Contribution));
		this.Register(NetMessageType.GC_Quit_Club, new SocketCallbackFunc(GC_Quit_Club));
		this.Register(NetMessageType.GC_Evict_Club, new SocketCallbackFunc(GC_Evict_Club));
		this.Register(NetMessageType.GC_Abdicate_Club, new SocketCallbackFunc(GC_Abdicate_Club));
		this.Register(NetMessageType.GC_Replace_Lead, new SocketCallbackFunc(GC_Replace_Lead));
		this.Register(NetMessageType.GC_Accept_Apply, new SocketCallbackFunc(GC_Accept_Apply));
		this.Register(NetMessageType.GC_Reject_Apply, new SocketCallbackFunc(GC_Reject_Apply));
		this.Register(NetMessageType.GC_Show_Club_Rank, new SocketCallbackFunc(GC_Show_Club_Rank));
		this.Register(NetMessageType.GC_Get_Club_Id, new SocketCallbackFunc(GC_Get_Club_Id));
		this.Register(NetMessageType.GC_Appoint_ViceLead, new SocketCallbackFunc(GC_Appoint_ViceLead));
		this.Register(NetMessageType.GC_Cancle_ViceLead, new SocketCallbackFunc(GC_Cancle_ViceLead));
		this.Register(NetMessageType.GC_Dissolve_Club, new SocketCallbackFunc(GC_Dissolve_Club));
		this.Register(NetMessageType.GC_Show_DonateData, new SocketCallbackFunc(GC_Show_DonateData));
		this.Register(NetMessageType.GC_Show_ChipData, new SocketCallbackFunc(GC_Show_ChipData));
		this.Register(NetMessageType.GC_Request_Donate, new SocketCallbackFunc(GC_Request_Donate));
		this.Register(NetMessageType.GC_Answer_Donate, new SocketCallbackFunc(GC_Answer_Donate));
		this.Register(NetMessageType.GC_Show_GetChipData, new SocketCallbackFunc(GC_Show_GetChipData));
		this.Register(NetMessageType.GC_Acknowledge, new SocketCallbackFunc(GC_Acknowledge));
		this.Register(NetMessageType.GC_Close_Acknowledge, new SocketCallbackFunc(GC_Close_Acknowledge));
		this.Register(NetMessageType.GC_Show_Week_Contribute_Rank, new SocketCallbackFunc(GC_Show_Week_Contribute_Rank));
		this.Register(NetMessageType.GC_Show_Job_Award, new SocketCallbackFunc(GC_Show_Job_Award));
		this.Register(NetMessageType.GC_Get_Job_Award, new SocketCallbackFunc(GC_Get_Job_Award));
	}

	/// <summary>
	/// Every handler in this class follows the same pattern: build a fresh message object, let it
	/// read from the reader, then pass it on only if ShowGCMessageError returns false.
	/// </summary>
	public void GC_Enter_Club(MsgReader reader)
	{
		GC_Enter_Club_Msg msg = new GC_Enter_Club_Msg();
		// Read must come first, since feedback is one of the fields it fills; checking before it
		// would test a field not yet read.
		msg.Read(reader);
		// On true the method ends here, and ClubGCHandler.GC_Enter_Club never sees the message.
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			ClubGCHandler.GC_Enter_Club(msg);
		}
	}

	public void GC_Load_Club_Info(MsgReader reader)
	{
		GC_Load_Club_Info_Msg msg = new GC_Load_Club_Info_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			ClubGCHandler.GC_Load_Club_Info(msg);
		}
	}

	/// <summary>
	/// The log-info reply takes the same path; a new GC_Load_Club_Log_Info_Msg on each call means
	/// the handler gets an object that no earlier reply shares.
	/// </summary>
	public void GC_Load_Club_Log_Info(MsgReader reader)
	{
		GC_Load_Club_Log_Info_Msg msg = new GC_Load_Club_Log_Info_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			ClubGCHandler.GC_Load_Club_Log_Info(msg);
		}
	}

	/// <summary>
	/// Registered under GC_Update_Club_Info; the handler is skipped whenever ShowGCMessageError
	/// returns true for the feedback just read.
	/// </summary>
	public void GC_Update_Club_Info(MsgReader reader)
	{
		GC_Update_Club_Info_Msg msg = new GC_Update_Club_Info_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			ClubGCHandler.GC_Update_Club_Info(msg);
		}
	}

	/// <summary>
	/// Distinct from GC_Update_Club_Info: it has its own ID, message class and ClubGCHandler
	/// method, though the flow is identical.
	/// </summary>
	public void GC_Update_My_Club_Info(MsgReader reader)
	{
		GC_Update_My_Club_Info_Msg msg = new GC_Update_My_Club_Info_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			ClubGCHandler.GC_Update_My_Club_Info(msg);
		}
	}

	/// <summary>
	/// Notice updates follow the same order of read, check and forward; nothing else is done with
	/// the message here.
	/// </summary>
	public void GC_Update_Club_Notice_Info(MsgReader reader)
	{
		GC_Update_Club_Notice_Info_Msg msg = new GC_Update_Club_Notice_Info_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			ClubGCHandler.GC_Update_Club_Notice_Info(msg);
		}
	}

	/// <summary>
	/// Log updates come through their own ID and message class, and the check alone decides whether
	/// ClubGCHandler hears of them.
	/// </summary>
	public void GC_Update_Club_Log_Info(MsgReader reader)
	{
		GC_Update_Club_Log_Info_Msg msg = new GC_Update_Club_Log_Info_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			ClubGCHandler.GC_Update_Club_Log_Info(msg);
		}
	}

	/// <summary>
	/// The out-club reply is still read in full when ShowGCMessageError then returns true; it is
	/// only dropped before the handler.
	/// </summary>
	public void GC_Out_Club(MsgReader reader)
	{
		GC_Out_Club_Msg msg = new GC_Out_Club_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			ClubGCHandler.GC_Out_Club(msg);
		}
	}

	/// <summary>
	/// Club list replies reach ClubGCHandler.GC_Club_List_Info exactly as Read left them, with
	/// nothing changed by this method.
	/// </summary>
	public void GC_Club_List_Info(MsgReader reader)
	{
		GC_Club_List_Info_Msg msg = new GC_Club_List_Info_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			ClubGCHandler.GC_Club_List_Info(msg);
		}
	}

	/// <summary>
	/// None of these methods touches a field; each works only with the reader it is given and a new
	/// local message.
	/// </summary>
	public void GC_Show_Club_Info(MsgReader reader)
	{
		GC_Show_Club_Info_Msg msg = new GC_Show_Club_Info_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			ClubGCHandler.GC_Show_Club_Info(msg);
		}
	}

	/// <summary>
	/// Join reply; a failed check ends the call with no fallback, so the join handler runs only for
	/// replies that pass.
	/// </summary>
	public void GC_Join_Club(MsgReader reader)
	{
		GC_Join_Club_Msg msg = new GC_Join_Club_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			ClubGCHandler.GC_Join_Club(msg);
		}
	}

	/// <summary>
	/// The ID, message class and handler method all carry the name GC_ReFresh_Club_Name, and
	/// renaming one means renaming the match in the Register call too.
	/// </summary>
	public void GC_ReFresh_Club_Name(MsgReader reader)
	{
		GC_ReFresh_Club_Name_Msg msg = new GC_ReFresh_Club_Name_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			ClubGCHandler.GC_ReFresh_Club_Name(msg);
		}
	}

	/// <summary>
	/// Create reply: the message is handed over only after its feedback passes ShowGCMessageError.
	/// </summary>
	public void GC_Create_Club(MsgReader reader)
	{
		GC_Create_Club_Msg msg = new GC_Create_Club_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			ClubGCHandler.GC_Create_Club(msg);
		}
	}

	/// <summary>
	/// Search results go through the same gate; an error result means GC_Search_Club in
	/// ClubGCHandler is never called for that reply.
	/// </summary>
	public void GC_Search_Club(MsgReader reader)
	{
		GC_Search_Club_Msg msg = new GC_Search_Club_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			ClubGCHandler.GC_Search_Club(msg);
		}
	}

	/// <summary>
	/// Member info reply; the message object is local, so after the handler returns this method
	/// holds no reference to it.
	/// </summary>
	public void GC_Get_Club_Member_Info(MsgReader reader)
	{
		GC_Get_Club_Member_Info_Msg msg = new GC_Get_Club_Member_Info_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			ClubGCHandler.GC_Get_Club_Member_Info(msg);
		}
	}

	/// <summary>
	/// Apply info reply, read and checked like the rest.
	/// </summary>
	public void GC_Get_Apply_Info(MsgReader reader)
	{
		GC_Get_Apply_Info_Msg msg = new GC_Get_Apply_Info_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			ClubGCHandler.GC_Get_Apply_Info(msg);
		}
	}

	/// <summary>
	/// The four modify replies (name, notice, affiche, apply) share this shape, each with its own
	/// ID, message class and handler.
	/// </summary>
	public void GC_Modify_Club_Name(MsgReader reader)
	{
		GC_Modify_Club_Name_Msg msg = new GC_Modify_Club_Name_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			ClubGCHandler.GC_Modify_Club_Name(msg);
		}
	}

	public void GC_Modify_Club_Notice(MsgReader reader)
	{
		GC_Modify_Club_Notice_Msg msg = new GC_Modify_Club_Notice_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			ClubGCHandler.GC_Modify_Club_Notice(msg);
		}
	}

	public void GC_Modify_Club_Affiche(MsgReader reader)
	{
		GC_Modify_Club_Affiche_Msg msg = new GC_Modify_Club_Affiche_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			ClubGCHandler.GC_Modify_Club_Affiche(msg);
		}
	}

	public void GC_Modify_Club_Apply(MsgReader reader)
	{
		GC_Modify_Club_Apply_Msg msg = new GC_Modify_Club_Apply_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			ClubGCHandler.GC_Modify_Club_Apply(msg);
		}
	}

	/// <summary>
	/// Contribute state reply; its handler sees it only on a false result from the check.
	/// </summary>
	public void GC_Get_Contribute_State(MsgReader reader)
	{
		GC_Get_Contribute_State_Msg msg = new GC_Get_Contribute_State_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			ClubGCHandler.GC_Get_Contribute_State(msg);
		}
	}

	/// <summary>
	/// Score reward reply, with the same order of Read, then the check.
	/// </summary>
	public void GC_Get_Score_Reward(MsgReader reader)
	{
		GC_Get_Score_Reward_Msg msg = new GC_Get_Score_Reward_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			ClubGCHandler.GC_Get_Score_Reward(msg);
		}
	}

	/// <summary>
	/// Contribution reply; Read runs before the check regardless of the check's outcome.
	/// </summary>
	public void GC_Contribution(MsgReader reader)
	{
		GC_Contribution_Msg msg = new GC_Contribution_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			ClubGCHandler.GC_Contribution(msg);
		}
	}

	/// <summary>
	/// The quit, evict, abdicate and replace-lead replies follow here with identical flow and their
	/// own handlers.
	/// </summary>
	public void GC_Quit_Club(MsgReader reader)
	{
		GC_Quit_Club_Msg msg = new GC_Quit_Club_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			ClubGCHandler.GC_Quit_Club(msg);
		}
	}

	public void GC_Evict_Club(MsgReader reader)
	{
		GC_Evict_Club_Msg msg = new GC_Evict_Club_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			ClubGCHandler.GC_Evict_Club(msg);
		}
	}

	public void GC_Abdicate_Club(MsgReader reader)
	{
		GC_Abdicate_Club_Msg msg = new GC_Abdicate_Club_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			ClubGCHandler.GC_Abdicate_Club(msg);
		}
	}

	public void GC_Replace_Lead(MsgReader reader)
	{
		GC_Replace_Lead_Msg msg = new GC_Replace_Lead_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			ClubGCHandler.GC_Replace_Lead(msg);
		}
	}

	/// <summary>
	/// The accept and reject replies to club applications are separate IDs with separate message
	/// classes and handlers.
	/// </summary>
	public void GC_Accept_Apply(MsgReader reader)
	{
		GC_Accept_Apply_Msg msg = new GC_Accept_Apply_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			ClubGCHandler.GC_Accept_Apply(msg);
		}
	}

	public void GC_Reject_Apply(MsgReader reader)
	{
		GC_Reject_Apply_Msg msg = new GC_Reject_Apply_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			ClubGCHandler.GC_Reject_Apply(msg);
		}
	}

	/// <summary>
	/// Club rank reply; like the others, it is handed on untouched.
	/// </summary>
	public void GC_Show_Club_Rank(MsgReader reader)
	{
		GC_Show_Club_Rank_Msg msg = new GC_Show_Club_Rank_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			ClubGCHandler.GC_Show_Club_Rank(msg);
		}
	}

	/// <summary>
	/// Club id reply; the Register call at the top pairs GC_Get_Club_Id with this method by
	/// delegate.
	/// </summary>
	public void GC_Get_Club_Id(MsgReader reader)
	{
		GC_Get_Club_Id_Msg msg = new GC_Get_Club_Id_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			ClubGCHandler.GC_Get_Club_Id(msg);
		}
	}

	/// <summary>
	/// Appoint and cancel vice-lead replies come through two methods with the same pattern;
	/// GC_Cancle_ViceLead is spelled that way in every name it touches.
	/// </summary>
	public void GC_Appoint_ViceLead(MsgReader reader)
	{
		GC_Appoint_ViceLead_Msg msg = new GC_Appoint_ViceLead_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			ClubGCHandler.GC_Appoint_ViceLead(msg);
		}
	}

	public void GC_Cancle_ViceLead(MsgReader reader)
	{
		GC_Cancle_ViceLead_Msg msg = new GC_Cancle_ViceLead_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			ClubGCHandler.GC_Cancle_ViceLead(msg);
		}
	}

	/// <summary>
	/// Dissolve reply; a true result from the check stops it before ClubGCHandler.GC_Dissolve_Club.
	/// </summary>
	public void GC_Dissolve_Club(MsgReader reader)
	{
		GC_Dissolve_Club_Msg msg = new GC_Dissolve_Club_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			ClubGCHandler.GC_Dissolve_Club(msg);
		}
	}

	/// <summary>
	/// ClubDonationPanel sends CG_Show_DonateData when it opens, and its CLUB_DONATION_MAINDATA
	/// callback reads requestList, nameList and infoList from a GC_Show_DonateData_Msg in paras[0].
	/// </summary>
	public void GC_Show_DonateData(MsgReader reader)
	{
		GC_Show_DonateData_Msg msg = new GC_Show_DonateData_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			ClubGCHandler.GC_Show_DonateData(msg);
		}
	}

	/// <summary>
	/// ClubDonationChooseHeroPanel sends CG_Show_ChipData when it opens, and its
	/// CLUB_DONATION_DEBRISDATA callback casts paras[0] to GC_Show_ChipData_Msg and lists its
	/// chipList.
	/// </summary>
	public void GC_Show_ChipData(MsgReader reader)
	{
		GC_Show_ChipData_Msg msg = new GC_Show_ChipData_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			ClubGCHandler.GC_Show_ChipData(msg);
		}
	}

	/// <summary>
	/// Request-donate reply, passed on after the same check.
	/// </summary>
	public void GC_Request_Donate(MsgReader reader)
	{
		GC_Request_Donate_Msg msg = new GC_Request_Donate_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			ClubGCHandler.GC_Request_Donate(msg);
		}
	}

	/// <summary>
	/// Answer-donate reply; it has its own ID and message class, apart from the request above.
	/// </summary>
	public void GC_Answer_Donate(MsgReader reader)
	{
		GC_Answer_Donate_Msg msg = new GC_Answer_Donate_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			ClubGCHandler.GC_Answer_Donate(msg);
		}
	}

	/// <summary>
	/// GC_Show_GetChipData is a separate reply from GC_Show_ChipData, with its own message class
	/// and handler.
	/// </summary>
	public void GC_Show_GetChipData(MsgReader reader)
	{
		GC_Show_GetChipData_Msg msg = new GC_Show_GetChipData_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			ClubGCHandler.GC_Show_GetChipData(msg);
		}
	}

	/// <summary>
	/// The acknowledge and close-acknowledge replies each get their own handler after the same
	/// check.
	/// </summary>
	public void GC_Acknowledge(MsgReader reader)
	{
		GC_Acknowledge_Msg msg = new GC_Acknowledge_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			ClubGCHandler.GC_Acknowledge(msg);
		}
	}

	/// <summary>
	/// Close-acknowledge reply, gated the same way as GC_Acknowledge.
	/// </summary>
	public void GC_Close_Acknowledge(MsgReader reader)
	{
		GC_Close_Acknowledge_Msg msg = new GC_Close_Acknowledge_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			ClubGCHandler.GC_Close_Acknowledge(msg);
		}
	}

	/// <summary>
	/// Weekly contribution rank reply, read and checked as above.
	/// </summary>
	public void GC_Show_Week_Contribute_Rank(MsgReader reader)
	{
		GC_Show_Week_Contribute_Rank_Msg msg = new GC_Show_Week_Contribute_Rank_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			ClubGCHandler.GC_Show_Week_Contribute_Rank(msg);
		}
	}

	/// <summary>
	/// Job award display reply; GC_Get_Job_Award follows under a different ID and message class.
	/// </summary>
	public void GC_Show_Job_Award(MsgReader reader)
	{
		GC_Show_Job_Award_Msg msg = new GC_Show_Job_Award_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			ClubGCHandler.GC_Show_Job_Award(msg);
		}
	}

	public void GC_Get_Job_Award(MsgReader reader)
	{
		GC_Get_Job_Award_Msg msg = new GC_Get_Job_Award_Msg();
		msg.Read(reader);
		// Last registered reply; adding a new one needs both a Register line in CollectObservers
		// and a method of this shape.
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			ClubGCHandler.GC_Get_Job_Award(msg);
		}
	}
}
