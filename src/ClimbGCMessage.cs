
/// <summary>
/// Receives the Climb replies: registers each reply ID of NetMessageType with its reader, reads the
/// message and hands it to ClimbGCHandler unless its feedback reports an error.
/// </summary>
public class ClimbGCMessage : GCMessage
{
	/// <summary>
	/// Registers eleven Climb reply IDs. Six share names with ClimbCGMessage senders:
	/// GC_Get_ClimbRanking, GC_Sweep_Steps, GC_Reset_Climb, GC_Dekaron_HiddenPass, GC_Dekaron_Pass
	/// and GC_Pass_Reward. StepsInfo, ExpandInfo, Climb_Info, Buy_Precious and Select_Att have no
	/// sender of that name there.
	/// </summary>
	protected override void CollectObservers()
	{
		this.Register(NetMessageType.GC_Climb_StepsInfo, new SocketCallbackFunc(GC_Climb_StepsInfo));
		this.Register(NetMessageType.GC_Climb_ExpandInfo, new SocketCallbackFunc(GC_Climb_ExpandInfo));
		this.Register(NetMessageType.GC_Climb_Info, new SocketCallbackFunc(GC_Climb_Info));
		this.Register(NetMessageType.GC_Get_ClimbRanking, new SocketCallbackFunc(GC_Get_ClimbRanking));
		this.Register(NetMessageType.GC_Buy_Precious, new SocketCallbackFunc(GC_Buy_Precious));
		this.Register(NetMessageType.GC_Sweep_Steps, new SocketCallbackFunc(GC_Sweep_Steps));
		this.Register(NetMessageType.GC_Reset_Climb, new SocketCallbackFunc(GC_Reset_Climb));
		this.Register(NetMessageType.GC_Select_Att, new SocketCallbackFunc(GC_Select_Att));
		this.Register(NetMessageType.GC_Dekaron_HiddenPass, new SocketCallbackFunc(GC_Dekaron_HiddenPass));
		this.Register(NetMessageType.GC_Dekaron_Pass, new SocketCallbackFunc(GC_Dekaron_Pass));
		this.Register(NetMessageType.GC_Pass_Reward, new SocketCallbackFunc(GC_Pass_Reward));
	}

	public void GC_Climb_StepsInfo(MsgReader reader)
	{
		GC_Climb_StepsInfo_Msg msg = new GC_Climb_StepsInfo_Msg();
		msg.Read(reader);
		// The whole message is decoded first because feedback is one of its fields. An error
		// result drops it without calling ClimbGCHandler.
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			ClimbGCHandler.GC_Climb_StepsInfo(msg);
		}
	}

	public void GC_Climb_ExpandInfo(MsgReader reader)
	{
		GC_Climb_ExpandInfo_Msg msg = new GC_Climb_ExpandInfo_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			ClimbGCHandler.GC_Climb_ExpandInfo(msg);
		}
	}

	public void GC_Climb_Info(MsgReader reader)
	{
		GC_Climb_Info_Msg msg = new GC_Climb_Info_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			// Climb_Info takes the same path: decode, feedback check, then handler.
			ClimbGCHandler.GC_Climb_Info(msg);
		}
	}

	public void GC_Get_ClimbRanking(MsgReader reader)
	{
		GC_Get_ClimbRanking_Msg msg = new GC_Get_ClimbRanking_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			// The ranking reply reaches the handler only when its feedback shows no error.
			ClimbGCHandler.GC_Get_ClimbRanking(msg);
		}
	}

	public void GC_Buy_Precious(MsgReader reader)
	{
		GC_Buy_Precious_Msg msg = new GC_Buy_Precious_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			ClimbGCHandler.GC_Buy_Precious(msg);
		}
	}

	public void GC_Sweep_Steps(MsgReader reader)
	{
		GC_Sweep_Steps_Msg msg = new GC_Sweep_Steps_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			// A sweep reply with error feedback is decoded but not passed on.
			ClimbGCHandler.GC_Sweep_Steps(msg);
		}
	}

	public void GC_Reset_Climb(MsgReader reader)
	{
		GC_Reset_Climb_Msg msg = new GC_Reset_Climb_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			// Only a false result from ShowGCMessageError lets the reset reach ClimbGCHandler.
			ClimbGCHandler.GC_Reset_Climb(msg);
		}
	}

	public void GC_Select_Att(MsgReader reader)
	{
		GC_Select_Att_Msg msg = new GC_Select_Att_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			ClimbGCHandler.GC_Select_Att(msg);
		}
	}

	public void GC_Dekaron_HiddenPass(MsgReader reader)
	{
		GC_Dekaron_HiddenPass_Msg msg = new GC_Dekaron_HiddenPass_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			// The hidden pass and normal pass replies use separate message classes and handler
			// methods.
			ClimbGCHandler.GC_Dekaron_HiddenPass(msg);
		}
	}

	public void GC_Dekaron_Pass(MsgReader reader)
	{
		GC_Dekaron_Pass_Msg msg = new GC_Dekaron_Pass_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			// Same check as the hidden pass: an error result stops the reply here.
			ClimbGCHandler.GC_Dekaron_Pass(msg);
		}
	}

	public void GC_Pass_Reward(MsgReader reader)
	{
		GC_Pass_Reward_Msg msg = new GC_Pass_Reward_Msg();
		msg.Read(reader);
		// Each reader builds a new message object, so nothing carries over from the previous
		// reply.
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			ClimbGCHandler.GC_Pass_Reward(msg);
		}
	}
}
