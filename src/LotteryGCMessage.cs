
/// <summary>
/// Receives the Lottery replies: registers each reply ID of NetMessageType with its reader, reads the
/// message and hands it to LotteryGCHandler unless its feedback reports an error.
/// </summary>
public class LotteryGCMessage : GCMessage
{
	/// <summary>
	/// Ties each of the five reply IDs to the reader method below that parses it. For every pair,
	/// the message class, reader method and LotteryGCHandler method share one name, so a new reply
	/// needs an entry here as well as its method.
	/// </summary>
	protected override void CollectObservers()
	{
		this.Register(NetMessageType.GC_Show_Lottery, new SocketCallbackFunc(GC_Show_Lottery));
		this.Register(NetMessageType.GC_Lottery, new SocketCallbackFunc(GC_Lottery));
		this.Register(NetMessageType.GC_Get_Lottery_BroadCast, new SocketCallbackFunc(GC_Get_Lottery_BroadCast));
		this.Register(NetMessageType.GC_Ref_Prop, new SocketCallbackFunc(GC_Ref_Prop));
		this.Register(NetMessageType.GC_Get_Luck_Prop_Id, new SocketCallbackFunc(GC_Get_Luck_Prop_Id));
	}

	public void GC_Show_Lottery(MsgReader reader)
	{
		GC_Show_Lottery_Msg msg = new GC_Show_Lottery_Msg();
		// Read has to run before the check below, since feedback is one of the fields it fills
		// from the reader.
		msg.Read(reader);
		// ShowGCMessageError pops the error text and returns true for any code but 0 or 1000. On
		// true the handler is skipped; a success shows nothing.
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			LotteryGCHandler.GC_Show_Lottery(msg);
		}
	}

	public void GC_Lottery(MsgReader reader)
	{
		GC_Lottery_Msg msg = new GC_Lottery_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			LotteryGCHandler.GC_Lottery(msg);
		}
	}

	public void GC_Get_Lottery_BroadCast(MsgReader reader)
	{
		GC_Get_Lottery_BroadCast_Msg msg = new GC_Get_Lottery_BroadCast_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			LotteryGCHandler.GC_Get_Lottery_BroadCast(msg);
		}
	}

	public void GC_Ref_Prop(MsgReader reader)
	{
		GC_Ref_Prop_Msg msg = new GC_Ref_Prop_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			LotteryGCHandler.GC_Ref_Prop(msg);
		}
	}

	public void GC_Get_Luck_Prop_Id(MsgReader reader)
	{
		GC_Get_Luck_Prop_Id_Msg msg = new GC_Get_Luck_Prop_Id_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			// As in every reader here, the handler receives only the parsed message, not the
			// reader.
			LotteryGCHandler.GC_Get_Luck_Prop_Id(msg);
		}
	}
}
