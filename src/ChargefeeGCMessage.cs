
/// <summary>
/// Receives the Chargefee replies: registers each reply ID of NetMessageType with its reader, reads the
/// message and hands it to ChargefeeGCHandler unless its feedback reports an error.
/// </summary>
public class ChargefeeGCMessage : GCMessage
{
	/// <summary>
	/// Registers six Chargefee reply IDs. GC_Show_ChargeFee, GC_Rob_ChargeFee and GC_FeeLv_Info
	/// share names with ChargefeeCGMessage senders, while the other three do not.
	/// </summary>
	protected override void CollectObservers()
	{
		this.Register(NetMessageType.GC_Show_ChargeFee, new SocketCallbackFunc(GC_Show_ChargeFee));
		this.Register(NetMessageType.GC_Rob_ChargeFee, new SocketCallbackFunc(GC_Rob_ChargeFee));
		this.Register(NetMessageType.GC_Click_Best_ChargeFee, new SocketCallbackFunc(GC_Click_Best_ChargeFee));
		this.Register(NetMessageType.GC_ChargeFee_Time, new SocketCallbackFunc(GC_ChargeFee_Time));
		this.Register(NetMessageType.GC_FeeRmb_Info, new SocketCallbackFunc(GC_FeeRmb_Info));
		this.Register(NetMessageType.GC_FeeLv_Info, new SocketCallbackFunc(GC_FeeLv_Info));
	}

	public void GC_Show_ChargeFee(MsgReader reader)
	{
		GC_Show_ChargeFee_Msg msg = new GC_Show_ChargeFee_Msg();
		msg.Read(reader);
		// feedback comes out of msg.Read, so the check must follow it. On an error result the
		// handler is skipped.
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			ChargefeeGCHandler.GC_Show_ChargeFee(msg);
		}
	}

	public void GC_Rob_ChargeFee(MsgReader reader)
	{
		GC_Rob_ChargeFee_Msg msg = new GC_Rob_ChargeFee_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			ChargefeeGCHandler.GC_Rob_ChargeFee(msg);
		}
	}

	public void GC_Click_Best_ChargeFee(MsgReader reader)
	{
		GC_Click_Best_ChargeFee_Msg msg = new GC_Click_Best_ChargeFee_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			// This reply has no same-named sender in ChargefeeCGMessage but passes the same
			// feedback check.
			ChargefeeGCHandler.GC_Click_Best_ChargeFee(msg);
		}
	}

	public void GC_ChargeFee_Time(MsgReader reader)
	{
		GC_ChargeFee_Time_Msg msg = new GC_ChargeFee_Time_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			ChargefeeGCHandler.GC_ChargeFee_Time(msg);
		}
	}

	public void GC_FeeRmb_Info(MsgReader reader)
	{
		GC_FeeRmb_Info_Msg msg = new GC_FeeRmb_Info_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			// Only error-free fee info reaches ChargefeeGCHandler.
			ChargefeeGCHandler.GC_FeeRmb_Info(msg);
		}
	}

	public void GC_FeeLv_Info(MsgReader reader)
	{
		GC_FeeLv_Info_Msg msg = new GC_FeeLv_Info_Msg();
		msg.Read(reader);
		// The level info reply goes to the handler only when ShowGCMessageError returns false.
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			ChargefeeGCHandler.GC_FeeLv_Info(msg);
		}
	}
}
