
/// <summary>
/// Receives the Mall replies: registers each reply ID of NetMessageType with its reader, reads the
/// message and hands it to MallGCHandler unless its feedback reports an error.
/// </summary>
public class MallGCMessage : GCMessage
{
	protected override void CollectObservers()
	{
		this.Register(NetMessageType.GC_Show_Mall_List, new SocketCallbackFunc(GC_Show_Mall_List));
		this.Register(NetMessageType.GC_Buy_Mall, new SocketCallbackFunc(GC_Buy_Mall));
	}

	public void GC_Show_Mall_List(MsgReader reader)
	{
		GC_Show_Mall_List_Msg msg = new GC_Show_Mall_List_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			MallGCHandler.GC_Show_Mall_List(msg);
		}
	}

	public void GC_Buy_Mall(MsgReader reader)
	{
		GC_Buy_Mall_Msg msg = new GC_Buy_Mall_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			MallGCHandler.GC_Buy_Mall(msg);
		}
	}
}
