
/// <summary>
/// Receives the Arena replies: registers each reply ID of NetMessageType with its reader, reads the
/// message and hands it to ArenaGCHandler unless its feedback reports an error.
/// </summary>
public class ArenaGCMessage : GCMessage
{
	protected override void CollectObservers()
	{
		// Registration ties each reply type to the reader method of the same name, so a new reply
		// needs both an entry here and its reader.
		this.Register(NetMessageType.GC_Show_Arena, new SocketCallbackFunc(GC_Show_Arena));
		this.Register(NetMessageType.GC_Update_ArenaLoseCdTime, new SocketCallbackFunc(GC_Update_ArenaLoseCdTime));
		this.Register(NetMessageType.GC_Show_RoleHero, new SocketCallbackFunc(GC_Show_RoleHero));
		this.Register(NetMessageType.GC_Select_RoleHero, new SocketCallbackFunc(GC_Select_RoleHero));
		this.Register(NetMessageType.GC_Arena_Embattle_Hero, new SocketCallbackFunc(GC_Arena_Embattle_Hero));
		this.Register(NetMessageType.GC_Arena_History, new SocketCallbackFunc(GC_Arena_History));
		this.Register(NetMessageType.GC_Arena_Worship, new SocketCallbackFunc(GC_Arena_Worship));
		this.Register(NetMessageType.GC_Arena_Apply, new SocketCallbackFunc(GC_Arena_Apply));
		this.Register(NetMessageType.GC_Arena_Enter_New, new SocketCallbackFunc(GC_Arena_Enter_New));
		this.Register(NetMessageType.GC_Arena_Not_Apply, new SocketCallbackFunc(GC_Arena_Not_Apply));
	}

	public void GC_Show_Arena(MsgReader reader)
	{
		// A new message object is made for each reply and filled by Read from the reader's current
		// position.
		GC_Show_Arena_Msg msg = new GC_Show_Arena_Msg();
		msg.Read(reader);
		// The handler is reached only when ShowGCMessageError returns false for the feedback; an
		// error in the feedback stops the message here.
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			// The handler receives the message only after it has been fully read.
			ArenaGCHandler.GC_Show_Arena(msg);
		}
	}

	public void GC_Update_ArenaLoseCdTime(MsgReader reader)
	{
		GC_Update_ArenaLoseCdTime_Msg msg = new GC_Update_ArenaLoseCdTime_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			// Same gate as the other readers: the handler runs only when the feedback check
			// returns false.
			ArenaGCHandler.GC_Update_ArenaLoseCdTime(msg);
		}
	}

	public void GC_Show_RoleHero(MsgReader reader)
	{
		GC_Show_RoleHero_Msg msg = new GC_Show_RoleHero_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			ArenaGCHandler.GC_Show_RoleHero(msg);
		}
	}

	public void GC_Select_RoleHero(MsgReader reader)
	{
		GC_Select_RoleHero_Msg msg = new GC_Select_RoleHero_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			ArenaGCHandler.GC_Select_RoleHero(msg);
		}
	}

	public void GC_Arena_Embattle_Hero(MsgReader reader)
	{
		GC_Arena_Embattle_Hero_Msg msg = new GC_Arena_Embattle_Hero_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			ArenaGCHandler.GC_Arena_Embattle_Hero(msg);
		}
	}

	public void GC_Arena_History(MsgReader reader)
	{
		GC_Arena_History_Msg msg = new GC_Arena_History_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			ArenaGCHandler.GC_Arena_History(msg);
		}
	}

	public void GC_Arena_Worship(MsgReader reader)
	{
		GC_Arena_Worship_Msg msg = new GC_Arena_Worship_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			ArenaGCHandler.GC_Arena_Worship(msg);
		}
	}

	public void GC_Arena_Apply(MsgReader reader)
	{
		GC_Arena_Apply_Msg msg = new GC_Arena_Apply_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			ArenaGCHandler.GC_Arena_Apply(msg);
		}
	}

	public void GC_Arena_Enter_New(MsgReader reader)
	{
		GC_Arena_Enter_New_Msg msg = new GC_Arena_Enter_New_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			ArenaGCHandler.GC_Arena_Enter_New(msg);
		}
	}

	public void GC_Arena_Not_Apply(MsgReader reader)
	{
		GC_Arena_Not_Apply_Msg msg = new GC_Arena_Not_Apply_Msg();
		// Read has to come before the feedback check, because feedback is one of the fields Read
		// fills from the reply.
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			ArenaGCHandler.GC_Arena_Not_Apply(msg);
		}
	}
}
