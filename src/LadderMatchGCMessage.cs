
/// <summary>
/// Receives the LadderMatch replies: registers each reply ID of NetMessageType with its reader, reads the
/// message and hands it to LadderMatchGCHandler unless its feedback reports an error.
/// </summary>
public class LadderMatchGCMessage : GCMessage
{
	/// <summary>
	/// Nine reply IDs are registered, each with the method of the same name; GC_LastWeek_Rank_Data
	/// is the one without a same-named sender in LadderMatchCGMessage.
	/// </summary>
	protected override void CollectObservers()
	{
		this.Register(NetMessageType.GC_Show_Ladder_Match_Info, new SocketCallbackFunc(GC_Show_Ladder_Match_Info));
		this.Register(NetMessageType.GC_Ladder_Match_Show_Reward, new SocketCallbackFunc(GC_Ladder_Match_Show_Reward));
		this.Register(NetMessageType.GC_Ladder_Match_Get_Reward, new SocketCallbackFunc(GC_Ladder_Match_Get_Reward));
		this.Register(NetMessageType.GC_Show_Ladder_Match_Rank, new SocketCallbackFunc(GC_Show_Ladder_Match_Rank));
		this.Register(NetMessageType.GC_Kneel, new SocketCallbackFunc(GC_Kneel));
		this.Register(NetMessageType.GC_Refresh_Rival, new SocketCallbackFunc(GC_Refresh_Rival));
		this.Register(NetMessageType.GC_Ladder_Challenge, new SocketCallbackFunc(GC_Ladder_Challenge));
		this.Register(NetMessageType.GC_Show_Ladder_HeroInfo, new SocketCallbackFunc(GC_Show_Ladder_HeroInfo));
		this.Register(NetMessageType.GC_LastWeek_Rank_Data, new SocketCallbackFunc(GC_LastWeek_Rank_Data));
	}

	public void GC_Show_Ladder_Match_Info(MsgReader reader)
	{
		// A new message object is made per reply, so no field from an earlier reply carries over.
		GC_Show_Ladder_Match_Info_Msg msg = new GC_Show_Ladder_Match_Info_Msg();
		// Read takes the fields from reader first, so the feedback tested next is this reply's
		// own.
		msg.Read(reader);
		// A true result from ShowGCMessageError drops the reply: the handler is called only when
		// it returns false.
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			LadderMatchGCHandler.GC_Show_Ladder_Match_Info(msg);
		}
	}

	public void GC_Ladder_Match_Show_Reward(MsgReader reader)
	{
		GC_Ladder_Match_Show_Reward_Msg msg = new GC_Ladder_Match_Show_Reward_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			LadderMatchGCHandler.GC_Ladder_Match_Show_Reward(msg);
		}
	}

	public void GC_Ladder_Match_Get_Reward(MsgReader reader)
	{
		// The reward reply is read and checked the same way as the others before the handler sees
		// it.
		GC_Ladder_Match_Get_Reward_Msg msg = new GC_Ladder_Match_Get_Reward_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			LadderMatchGCHandler.GC_Ladder_Match_Get_Reward(msg);
		}
	}

	public void GC_Show_Ladder_Match_Rank(MsgReader reader)
	{
		GC_Show_Ladder_Match_Rank_Msg msg = new GC_Show_Ladder_Match_Rank_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			LadderMatchGCHandler.GC_Show_Ladder_Match_Rank(msg);
		}
	}

	public void GC_Kneel(MsgReader reader)
	{
		GC_Kneel_Msg msg = new GC_Kneel_Msg();
		msg.Read(reader);
		// A kneel reply with an error feedback never reaches LadderMatchGCHandler.GC_Kneel.
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			LadderMatchGCHandler.GC_Kneel(msg);
		}
	}

	public void GC_Refresh_Rival(MsgReader reader)
	{
		GC_Refresh_Rival_Msg msg = new GC_Refresh_Rival_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			LadderMatchGCHandler.GC_Refresh_Rival(msg);
		}
	}

	public void GC_Ladder_Challenge(MsgReader reader)
	{
		GC_Ladder_Challenge_Msg msg = new GC_Ladder_Challenge_Msg();
		msg.Read(reader);
		// A challenge reply reaches the handler only when its feedback reports no error.
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			LadderMatchGCHandler.GC_Ladder_Challenge(msg);
		}
	}

	public void GC_Show_Ladder_HeroInfo(MsgReader reader)
	{
		GC_Show_Ladder_HeroInfo_Msg msg = new GC_Show_Ladder_HeroInfo_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			// Hero info goes to the handler as the whole parsed message, not as separate fields.
			LadderMatchGCHandler.GC_Show_Ladder_HeroInfo(msg);
		}
	}

	public void GC_LastWeek_Rank_Data(MsgReader reader)
	{
		// The last-week rank reply follows the same make, read, check and hand-on order as every
		// reader above.
		GC_LastWeek_Rank_Data_Msg msg = new GC_LastWeek_Rank_Data_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			LadderMatchGCHandler.GC_LastWeek_Rank_Data(msg);
		}
	}
}
