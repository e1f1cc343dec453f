
/// <summary>
/// Receives the Physical replies: registers each reply ID of NetMessageType with its reader, reads the
/// message and hands it to PhysicalGCHandler unless its feedback reports an error.
/// </summary>
public class PhysicalGCMessage : GCMessage
{
	protected override void CollectObservers()
	{
		// Each reply ID is bound to the reader method of the same name below, so a new Physical
		// reply needs both a Register line here and such a method.
		this.Register(NetMessageType.GC_Show_Physical, new SocketCallbackFunc(GC_Show_Physical));
		this.Register(NetMessageType.GC_Update_Physical, new SocketCallbackFunc(GC_Update_Physical));
		this.Register(NetMessageType.GC_Free_Add_Physical, new SocketCallbackFunc(GC_Free_Add_Physical));
		this.Register(NetMessageType.GC_Get_Count_Down, new SocketCallbackFunc(GC_Get_Count_Down));
	}

	public void GC_Show_Physical(MsgReader reader)
	{
		GC_Show_Physical_Msg msg = new GC_Show_Physical_Msg();
		// The check below reads msg.feedback, which Read fills, so Read always runs first.
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			PhysicalGCHandler.GC_Show_Physical(msg);
		}
	}

	public void GC_Update_Physical(MsgReader reader)
	{
		GC_Update_Physical_Msg msg = new GC_Update_Physical_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			PhysicalGCHandler.GC_Update_Physical(msg);
		}
	}

	public void GC_Free_Add_Physical(MsgReader reader)
	{
		GC_Free_Add_Physical_Msg msg = new GC_Free_Add_Physical_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			PhysicalGCHandler.GC_Free_Add_Physical(msg);
		}
	}

	/// <summary>
	/// Follows the same read, check and hand-off steps as the three readers above, with only the
	/// message class and handler method differing, so a change to that flow has to be made in all
	/// four.
	/// </summary>
	public void GC_Get_Count_Down(MsgReader reader)
	{
		GC_Get_Count_Down_Msg msg = new GC_Get_Count_Down_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			PhysicalGCHandler.GC_Get_Count_Down(msg);
		}
	}
}
