/// <summary>
/// Receives the server's daily-instance replies and hands each one to WarDailyGCHandler.
/// CollectObservers pairs each opcode with the method that reads it. That method builds its message
/// object, fills it with Read from the MsgReader, and calls the handler only when
/// MUtils.ShowGCMessageError returns false for the message's feedback, so a reported error skips
/// the handler. Five opcodes are one above a request opcode in WarDailyCGMessage, for example 13700
/// to 13701. 13627 has no such request there.
/// </summary>
public class WarDailyGCMessage : GCMessage
{
	protected override void CollectObservers()
	{
		Register(13701, GC_WarDaily_ChallengeTimes);
		Register(13703, GC_WarDaily_Challenge);
		Register(13707, GC_WarDaily_Hero_In);
		Register(13709, GC_WarDaily_Show_Hero);
		Register(13627, GC_Update_WarDailyPvp);
		Register(13711, GC_WarDaily_Info);
	}

	public void GC_WarDaily_ChallengeTimes(MsgReader reader)
	{
		GC_WarDaily_ChallengeTimes_Msg msg = new GC_WarDaily_ChallengeTimes_Msg();
		msg.Read(reader);
		if (!MUtils.ShowGCMessageError(msg.feedback))
		{
			WarDailyGCHandler.GC_WarDaily_ChallengeTimes(msg);
		}
	}

	public void GC_WarDaily_Challenge(MsgReader reader)
	{
		GC_WarDaily_Challenge_Msg msg = new GC_WarDaily_Challenge_Msg();
		msg.Read(reader);
		if (!MUtils.ShowGCMessageError(msg.feedback))
		{
			WarDailyGCHandler.GC_WarDaily_Challenge(msg);
		}
	}

	public void GC_WarDaily_Hero_In(MsgReader reader)
	{
		GC_WarDaily_Hero_In_Msg msg = new GC_WarDaily_Hero_In_Msg();
		msg.Read(reader);
		if (!MUtils.ShowGCMessageError(msg.feedback))
		{
			WarDailyGCHandler.GC_WarDaily_Hero_In(msg);
		}
	}

	public void GC_WarDaily_Show_Hero(MsgReader reader)
	{
		GC_WarDaily_Show_Hero_Msg msg = new GC_WarDaily_Show_Hero_Msg();
		msg.Read(reader);
		if (!MUtils.ShowGCMessageError(msg.feedback))
		{
			WarDailyGCHandler.GC_WarDaily_Show_Hero(msg);
		}
	}

	public void GC_Update_WarDailyPvp(MsgReader reader)
	{
		GC_Update_WarDailyPvp_Msg msg = new GC_Update_WarDailyPvp_Msg();
		msg.Read(reader);
		if (!MUtils.ShowGCMessageError(msg.feedback))
		{
			WarDailyGCHandler.GC_Update_WarDailyPvp(msg);
		}
	}

	public void GC_WarDaily_Info(MsgReader reader)
	{
		GC_WarDaily_Info_Msg msg = new GC_WarDaily_Info_Msg();
		msg.Read(reader);
		if (!MUtils.ShowGCMessageError(msg.feedback))
		{
			WarDailyGCHandler.GC_WarDaily_Info(msg);
		}
	}
}
