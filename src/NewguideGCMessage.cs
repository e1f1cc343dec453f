
/// <summary>
/// Receives the Newguide replies: registers each reply ID of NetMessageType with its reader, reads the
/// message and hands it to NewguideGCHandler unless its feedback reports an error.
/// </summary>
public class NewguideGCMessage : GCMessage
{
	/// <summary>
	/// Registers five reply IDs, all handled by NewguideGCHandler, though only one is about the
	/// guide itself: open functions and the online time reward come through here too.
	/// </summary>
	protected override void CollectObservers()
	{
		this.Register(NetMessageType.GC_Load_Newguide, new SocketCallbackFunc(GC_Load_Newguide));
		this.Register(NetMessageType.GC_Load_OpenFunction, new SocketCallbackFunc(GC_Load_OpenFunction));
		this.Register(NetMessageType.GC_Update_OpenFunction, new SocketCallbackFunc(GC_Update_OpenFunction));
		this.Register(NetMessageType.GC_Check_OpenFunction, new SocketCallbackFunc(GC_Check_OpenFunction));
		this.Register(NetMessageType.GC_Online_TimeReward, new SocketCallbackFunc(GC_Online_TimeReward));
	}

	/// <summary>
	/// As in every reader here, the message is read in full before the feedback check, and a reply
	/// whose feedback ShowGCMessageError flags never reaches the handler.
	/// </summary>
	public void GC_Load_Newguide(MsgReader reader)
	{
		GC_Load_Newguide_Msg msg = new GC_Load_Newguide_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			NewguideGCHandler.GC_Load_Newguide(msg);
		}
	}

	public void GC_Load_OpenFunction(MsgReader reader)
	{
		GC_Load_OpenFunction_Msg msg = new GC_Load_OpenFunction_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			NewguideGCHandler.GC_Load_OpenFunction(msg);
		}
	}

	/// <summary>
	/// Load, Update and Check of open functions are three separate message classes and handler
	/// methods, and each gets only replies without error feedback.
	/// </summary>
	public void GC_Update_OpenFunction(MsgReader reader)
	{
		GC_Update_OpenFunction_Msg msg = new GC_Update_OpenFunction_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			NewguideGCHandler.GC_Update_OpenFunction(msg);
		}
	}

	public void GC_Check_OpenFunction(MsgReader reader)
	{
		GC_Check_OpenFunction_Msg msg = new GC_Check_OpenFunction_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			NewguideGCHandler.GC_Check_OpenFunction(msg);
		}
	}

	/// <summary>
	/// The online time reward reply is parsed and passed on the same way, under its own ID.
	/// </summary>
	public void GC_Online_TimeReward(MsgReader reader)
	{
		GC_Online_TimeReward_Msg msg = new GC_Online_TimeReward_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			NewguideGCHandler.GC_Online_TimeReward(msg);
		}
	}
}
