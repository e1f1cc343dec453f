
/// <summary>
/// Receives the MonthCard replies: registers each reply ID of NetMessageType with its reader, reads the
/// message and hands it to MonthCardGCHandler unless its feedback reports an error.
/// </summary>
public class MonthCardGCMessage : GCMessage
{
	protected override void CollectObservers()
	{
		this.Register(NetMessageType.GC_Show_MonthCard_Info, new SocketCallbackFunc(GC_Show_MonthCard_Info));
		this.Register(NetMessageType.GC_Update_MonthCard_Info, new SocketCallbackFunc(GC_Update_MonthCard_Info));
	}

	public void GC_Show_MonthCard_Info(MsgReader reader)
	{
		GC_Show_MonthCard_Info_Msg msg = new GC_Show_MonthCard_Info_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			MonthCardGCHandler.GC_Show_MonthCard_Info(msg);
		}
	}

	public void GC_Update_MonthCard_Info(MsgReader reader)
	{
		GC_Update_MonthCard_Info_Msg msg = new GC_Update_MonthCard_Info_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			MonthCardGCHandler.GC_Update_MonthCard_Info(msg);
		}
	}
}
