
/// <summary>
/// Receives the ClubGift replies: registers each reply ID of NetMessageType with its reader, reads the
/// message and hands it to ClubGiftGCHandler unless its feedback reports an error.
/// </summary>
public class ClubGiftGCMessage : GCMessage
{
	/// <summary>
	/// Pairs each reply type with the method below that reads it. A new reply needs both an entry
	/// here and a reader method, or it gets no reader from this class.
	/// </summary>
	protected override void CollectObservers()
	{
		// Each type here is registered once, to the method that shares its name.
		this.Register(NetMessageType.GC_Load_Club_Gift_Info, new SocketCallbackFunc(GC_Load_Club_Gift_Info));
		this.Register(NetMessageType.GC_Update_GetClubGift, new SocketCallbackFunc(GC_Update_GetClubGift));
		this.Register(NetMessageType.GC_Update_MyGetClubGift, new SocketCallbackFunc(GC_Update_MyGetClubGift));
		this.Register(NetMessageType.GC_Update_ClubGiftInfo, new SocketCallbackFunc(GC_Update_ClubGiftInfo));
		this.Register(NetMessageType.GC_SendClubGift, new SocketCallbackFunc(GC_SendClubGift));
		this.Register(NetMessageType.GC_GetClubGift, new SocketCallbackFunc(GC_GetClubGift));
		this.Register(NetMessageType.GC_Show_RoleSendGiftRank, new SocketCallbackFunc(GC_Show_RoleSendGiftRank));
		this.Register(NetMessageType.GC_Show_GiftRewardInfo, new SocketCallbackFunc(GC_Show_GiftRewardInfo));
	}

	/// <summary>
	/// Every reader below takes the same three steps: build an empty message, fill it from the
	/// reader, then pass it on only if its feedback shows no error.
	/// </summary>
	public void GC_Load_Club_Gift_Info(MsgReader reader)
	{
		GC_Load_Club_Gift_Info_Msg msg = new GC_Load_Club_Gift_Info_Msg();
		// The message is read in full before its feedback is checked, so the reader moves past
		// this reply whether or not the reply reaches the handler.
		msg.Read(reader);
		// A true result from ShowGCMessageError stops the message here; only false lets it go on
		// to ClubGiftGCHandler.
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			ClubGiftGCHandler.GC_Load_Club_Gift_Info(msg);
		}
	}

	public void GC_Update_GetClubGift(MsgReader reader)
	{
		GC_Update_GetClubGift_Msg msg = new GC_Update_GetClubGift_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			ClubGiftGCHandler.GC_Update_GetClubGift(msg);
		}
	}

	public void GC_Update_MyGetClubGift(MsgReader reader)
	{
		GC_Update_MyGetClubGift_Msg msg = new GC_Update_MyGetClubGift_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			ClubGiftGCHandler.GC_Update_MyGetClubGift(msg);
		}
	}

	public void GC_Update_ClubGiftInfo(MsgReader reader)
	{
		GC_Update_ClubGiftInfo_Msg msg = new GC_Update_ClubGiftInfo_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			ClubGiftGCHandler.GC_Update_ClubGiftInfo(msg);
		}
	}

	/// <summary>
	/// A send reply gets the same treatment as the others: it is read, its feedback is checked, and
	/// then it is handed on.
	/// </summary>
	public void GC_SendClubGift(MsgReader reader)
	{
		GC_SendClubGift_Msg msg = new GC_SendClubGift_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			ClubGiftGCHandler.GC_SendClubGift(msg);
		}
	}

	public void GC_GetClubGift(MsgReader reader)
	{
		GC_GetClubGift_Msg msg = new GC_GetClubGift_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			ClubGiftGCHandler.GC_GetClubGift(msg);
		}
	}

	public void GC_Show_RoleSendGiftRank(MsgReader reader)
	{
		GC_Show_RoleSendGiftRank_Msg msg = new GC_Show_RoleSendGiftRank_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			ClubGiftGCHandler.GC_Show_RoleSendGiftRank(msg);
		}
	}

	public void GC_Show_GiftRewardInfo(MsgReader reader)
	{
		GC_Show_GiftRewardInfo_Msg msg = new GC_Show_GiftRewardInfo_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			// The whole read message, lists included, goes to the handler as one object.
			ClubGiftGCHandler.GC_Show_GiftRewardInfo(msg);
		}
	}
}
