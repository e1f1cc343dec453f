
/// <summary>
/// Receives the Mine replies: registers each reply ID of NetMessageType with its reader, reads the
/// message and hands it to MineGCHandler unless its feedback reports an error.
/// </summary>
public class MineGCMessage : GCMessage
{
	/// <summary>
	/// Binds each of the nine reply IDs to its reader; a reply ID with no entry here is not
	/// dispatched by this class.
	/// </summary>
	protected override void CollectObservers()
	{
		this.Register(NetMessageType.GC_Tab_Data, new SocketCallbackFunc(GC_Tab_Data));
		this.Register(NetMessageType.GC_Mine_Data, new SocketCallbackFunc(GC_Mine_Data));
		this.Register(NetMessageType.GC_Mine_Occupy, new SocketCallbackFunc(GC_Mine_Occupy));
		this.Register(NetMessageType.GC_Mine_Help, new SocketCallbackFunc(GC_Mine_Help));
		this.Register(NetMessageType.GC_Mine_Kick, new SocketCallbackFunc(GC_Mine_Kick));
		this.Register(NetMessageType.GC_Mine_SetTime, new SocketCallbackFunc(GC_Mine_SetTime));
		this.Register(NetMessageType.GC_Mine_GiveUp, new SocketCallbackFunc(GC_Mine_GiveUp));
		this.Register(NetMessageType.GC_Mine_Helper_GiveUp, new SocketCallbackFunc(GC_Mine_Helper_GiveUp));
		this.Register(NetMessageType.GC_Mine_MyLog, new SocketCallbackFunc(GC_Mine_MyLog));
	}

	/// <summary>
	/// Every reader follows one pattern: it reads the whole message from the reader first, then
	/// passes the feedback to ShowGCMessageError. MineGCHandler gets the message only when that
	/// call returns false; on true the reply goes no further.
	/// </summary>
	public void GC_Tab_Data(MsgReader reader)
	{
		GC_Tab_Data_Msg msg = new GC_Tab_Data_Msg();
		// Read has to run before the feedback check, because feedback is one of the fields it
		// fills.
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			MineGCHandler.GC_Tab_Data(msg);
		}
	}

	public void GC_Mine_Data(MsgReader reader)
	{
		GC_Mine_Data_Msg msg = new GC_Mine_Data_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			MineGCHandler.GC_Mine_Data(msg);
		}
	}

	/// <summary>
	/// The Occupy reply reaches MineGCHandler.GC_Mine_Occupy only when its feedback reports no
	/// error; on error nothing in this class passes it on.
	/// </summary>
	public void GC_Mine_Occupy(MsgReader reader)
	{
		GC_Mine_Occupy_Msg msg = new GC_Mine_Occupy_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			MineGCHandler.GC_Mine_Occupy(msg);
		}
	}

	public void GC_Mine_Help(MsgReader reader)
	{
		GC_Mine_Help_Msg msg = new GC_Mine_Help_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			MineGCHandler.GC_Mine_Help(msg);
		}
	}

	public void GC_Mine_Kick(MsgReader reader)
	{
		GC_Mine_Kick_Msg msg = new GC_Mine_Kick_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			MineGCHandler.GC_Mine_Kick(msg);
		}
	}

	public void GC_Mine_SetTime(MsgReader reader)
	{
		GC_Mine_SetTime_Msg msg = new GC_Mine_SetTime_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			MineGCHandler.GC_Mine_SetTime(msg);
		}
	}

	/// <summary>
	/// GiveUp and Helper_GiveUp have separate reply IDs, message classes and handler methods, so
	/// changing one leaves the other's parsing as it is.
	/// </summary>
	public void GC_Mine_GiveUp(MsgReader reader)
	{
		GC_Mine_GiveUp_Msg msg = new GC_Mine_GiveUp_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			MineGCHandler.GC_Mine_GiveUp(msg);
		}
	}

	public void GC_Mine_Helper_GiveUp(MsgReader reader)
	{
		GC_Mine_Helper_GiveUp_Msg msg = new GC_Mine_Helper_GiveUp_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			MineGCHandler.GC_Mine_Helper_GiveUp(msg);
		}
	}

	/// <summary>
	/// GC_Mine_MyLog is registered under its own ID, and like the others its handler gets only
	/// replies without error feedback.
	/// </summary>
	public void GC_Mine_MyLog(MsgReader reader)
	{
		GC_Mine_MyLog_Msg msg = new GC_Mine_MyLog_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			MineGCHandler.GC_Mine_MyLog(msg);
		}
	}
}
