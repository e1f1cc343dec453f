
/// <summary>
/// Receives the Mammon replies: registers each reply ID of NetMessageType with its reader, reads the
/// message and hands it to MammonGCHandler unless its feedback reports an error.
/// </summary>
public class MammonGCMessage : GCMessage
{
	protected override void CollectObservers()
	{
		this.Register(NetMessageType.GC_Mammon_Betting, new SocketCallbackFunc(GC_Mammon_Betting));
		this.Register(NetMessageType.GC_Mammon_Broad, new SocketCallbackFunc(GC_Mammon_Broad));
		this.Register(NetMessageType.GC_Get_MammonInfo, new SocketCallbackFunc(GC_Get_MammonInfo));
	}

	public void GC_Mammon_Betting(MsgReader reader)
	{
		GC_Mammon_Betting_Msg msg = new GC_Mammon_Betting_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			MammonGCHandler.GC_Mammon_Betting(msg);
		}
	}

	public void GC_Mammon_Broad(MsgReader reader)
	{
		GC_Mammon_Broad_Msg msg = new GC_Mammon_Broad_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			MammonGCHandler.GC_Mammon_Broad(msg);
		}
	}

	public void GC_Get_MammonInfo(MsgReader reader)
	{
		GC_Get_MammonInfo_Msg msg = new GC_Get_MammonInfo_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			MammonGCHandler.GC_Get_MammonInfo(msg);
		}
	}
}
