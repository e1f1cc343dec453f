
/// <summary>
/// Receives the Pet replies: registers each reply ID of NetMessageType with its reader, reads the
/// message and hands it to PetGCHandler unless its feedback reports an error.
/// </summary>
public class PetGCMessage : GCMessage
{
	protected override void CollectObservers()
	{
		this.Register(NetMessageType.GC_Show_Pet_Info, new SocketCallbackFunc(GC_Show_Pet_Info));
		this.Register(NetMessageType.GC_Pet_Up, new SocketCallbackFunc(GC_Pet_Up));
		this.Register(NetMessageType.GC_Pet_Change_Dress, new SocketCallbackFunc(GC_Pet_Change_Dress));
		this.Register(NetMessageType.GC_Pet_Unlock_Dress, new SocketCallbackFunc(GC_Pet_Unlock_Dress));
	}

	public void GC_Show_Pet_Info(MsgReader reader)
	{
		GC_Show_Pet_Info_Msg msg = new GC_Show_Pet_Info_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			PetGCHandler.GC_Show_Pet_Info(msg);
		}
	}

	public void GC_Pet_Up(MsgReader reader)
	{
		GC_Pet_Up_Msg msg = new GC_Pet_Up_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			PetGCHandler.GC_Pet_Up(msg);
		}
	}

	public void GC_Pet_Change_Dress(MsgReader reader)
	{
		GC_Pet_Change_Dress_Msg msg = new GC_Pet_Change_Dress_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			PetGCHandler.GC_Pet_Change_Dress(msg);
		}
	}

	public void GC_Pet_Unlock_Dress(MsgReader reader)
	{
		GC_Pet_Unlock_Dress_Msg msg = new GC_Pet_Unlock_Dress_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			PetGCHandler.GC_Pet_Unlock_Dress(msg);
		}
	}
}
