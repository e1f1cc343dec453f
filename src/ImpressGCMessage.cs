
/// <summary>
/// Receives the Impress replies: registers each reply ID of NetMessageType with its reader, reads the
/// message and hands it to ImpressGCHandler unless its feedback reports an error.
/// </summary>
public class ImpressGCMessage : GCMessage
{
	/// <summary>
	/// Registers five replies, each with the same-named reader below and the same-named
	/// ImpressGCHandler method.
	/// </summary>
	protected override void CollectObservers()
	{
		this.Register(NetMessageType.GC_Show_Worship, new SocketCallbackFunc(GC_Show_Worship));
		this.Register(NetMessageType.GC_Worship, new SocketCallbackFunc(GC_Worship));
		this.Register(NetMessageType.GC_Show_Ballot, new SocketCallbackFunc(GC_Show_Ballot));
		this.Register(NetMessageType.GC_Ballot, new SocketCallbackFunc(GC_Ballot));
		this.Register(NetMessageType.GC_Show_Ranks, new SocketCallbackFunc(GC_Show_Ranks));
	}

	/// <summary>
	/// The message is read fully before feedback is checked, so the reader always moves past it.
	/// </summary>
	public void GC_Show_Worship(MsgReader reader)
	{
		GC_Show_Worship_Msg msg = new GC_Show_Worship_Msg();
		msg.Read(reader);
		// A false result forwards the message; on true it is dropped and the handler is not
		// called.
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			ImpressGCHandler.GC_Show_Worship(msg);
		}
	}

	public void GC_Worship(MsgReader reader)
	{
		GC_Worship_Msg msg = new GC_Worship_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			ImpressGCHandler.GC_Worship(msg);
		}
	}

	public void GC_Show_Ballot(MsgReader reader)
	{
		GC_Show_Ballot_Msg msg = new GC_Show_Ballot_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			ImpressGCHandler.GC_Show_Ballot(msg);
		}
	}

	/// <summary>
	/// The ballot result follows the same steps; an error reply leaves the handler's stored state
	/// as it was.
	/// </summary>
	public void GC_Ballot(MsgReader reader)
	{
		GC_Ballot_Msg msg = new GC_Ballot_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			ImpressGCHandler.GC_Ballot(msg);
		}
	}

	public void GC_Show_Ranks(MsgReader reader)
	{
		GC_Show_Ranks_Msg msg = new GC_Show_Ranks_Msg();
		msg.Read(reader);
		// This is the last registered reply; its reader follows the same steps as the four above.
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			ImpressGCHandler.GC_Show_Ranks(msg);
		}
	}
}
