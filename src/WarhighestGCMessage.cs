
/// <summary>
/// Receives the Warhighest replies: registers each reply ID of NetMessageType with its reader, reads the
/// message and hands it to WarhighestGCHandler unless its feedback reports an error.
/// </summary>
public class WarhighestGCMessage : GCMessage
{
	/// <summary>
	/// Binds each of the seven reply IDs to the method below of the same name; a new reply needs
	/// both a Register line here and a reader method of the same shape.
	/// </summary>
	protected override void CollectObservers()
	{
		this.Register(NetMessageType.GC_WarHighest_Enter, new SocketCallbackFunc(GC_WarHighest_Enter));
		this.Register(NetMessageType.GC_WarHighest_Update, new SocketCallbackFunc(GC_WarHighest_Update));
		this.Register(NetMessageType.GC_WarHighest_Wave, new SocketCallbackFunc(GC_WarHighest_Wave));
		this.Register(NetMessageType.GC_WarHighest_Wave_Update, new SocketCallbackFunc(GC_WarHighest_Wave_Update));
		this.Register(NetMessageType.GC_WarHighest_Hero_In, new SocketCallbackFunc(GC_WarHighest_Hero_In));
		this.Register(NetMessageType.GC_WarHighest_Start, new SocketCallbackFunc(GC_WarHighest_Start));
		this.Register(NetMessageType.GC_WarHighest_Rank, new SocketCallbackFunc(GC_WarHighest_Rank));
	}

	public void GC_WarHighest_Enter(MsgReader reader)
	{
		GC_WarHighest_Enter_Msg msg = new GC_WarHighest_Enter_Msg();
		// The whole message is read before its feedback is checked, so the reader is consumed even
		// when the reply reports an error.
		msg.Read(reader);
		// Only a false result reaches the handler; on true the message is dropped here and the
		// handler never sees it.
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			WarhighestGCHandler.GC_WarHighest_Enter(msg);
		}
	}

	/// <summary>
	/// Same read, check and hand-off as GC_WarHighest_Enter; only the message class and handler
	/// method differ, and the five methods after this one follow the same pattern.
	/// </summary>
	public void GC_WarHighest_Update(MsgReader reader)
	{
		GC_WarHighest_Update_Msg msg = new GC_WarHighest_Update_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			WarhighestGCHandler.GC_WarHighest_Update(msg);
		}
	}

	public void GC_WarHighest_Wave(MsgReader reader)
	{
		// A fresh message object is made for each call, so nothing from an earlier reply carries
		// over into this one.
		GC_WarHighest_Wave_Msg msg = new GC_WarHighest_Wave_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			WarhighestGCHandler.GC_WarHighest_Wave(msg);
		}
	}

	public void GC_WarHighest_Wave_Update(MsgReader reader)
	{
		GC_WarHighest_Wave_Update_Msg msg = new GC_WarHighest_Wave_Update_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			WarhighestGCHandler.GC_WarHighest_Wave_Update(msg);
		}
	}

	public void GC_WarHighest_Hero_In(MsgReader reader)
	{
		GC_WarHighest_Hero_In_Msg msg = new GC_WarHighest_Hero_In_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			WarhighestGCHandler.GC_WarHighest_Hero_In(msg);
		}
	}

	public void GC_WarHighest_Start(MsgReader reader)
	{
		GC_WarHighest_Start_Msg msg = new GC_WarHighest_Start_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			WarhighestGCHandler.GC_WarHighest_Start(msg);
		}
	}

	public void GC_WarHighest_Rank(MsgReader reader)
	{
		GC_WarHighest_Rank_Msg msg = new GC_WarHighest_Rank_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			// The handler receives the message object itself, which is made for this call only and
			// not kept here.
			WarhighestGCHandler.GC_WarHighest_Rank(msg);
		}
	}
}
