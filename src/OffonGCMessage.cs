
/// <summary>
/// Receives the Offon replies: registers each reply ID of NetMessageType with its reader, reads the
/// message and hands it to OffonGCHandler unless its feedback reports an error.
/// </summary>
public class OffonGCMessage : GCMessage
{
	protected override void CollectObservers()
	{
		this.Register(NetMessageType.GC_Offon, new SocketCallbackFunc(GC_Offon));
		this.Register(NetMessageType.GC_Update_Offon, new SocketCallbackFunc(GC_Update_Offon));
	}

	public void GC_Offon(MsgReader reader)
	{
		GC_Offon_Msg msg = new GC_Offon_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			OffonGCHandler.GC_Offon(msg);
		}
	}

	public void GC_Update_Offon(MsgReader reader)
	{
		GC_Update_Offon_Msg msg = new GC_Update_Offon_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			OffonGCHandler.GC_Update_Offon(msg);
		}
	}
}
