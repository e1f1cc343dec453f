
/// <summary>
/// Receives the Ornament replies: registers each reply ID of NetMessageType with its reader, reads the
/// message and hands it to OrnamentGCHandler unless its feedback reports an error.
/// </summary>
public class OrnamentGCMessage : GCMessage
{
	/// <summary>
	/// Each of the eleven reply IDs maps to the method of the same name below. A reply ID left out
	/// of this list gets no reader here, and the OrnamentGCHandler method for it is never reached.
	/// </summary>
	protected override void CollectObservers()
	{
		this.Register(NetMessageType.GC_Get_OrnamentsChipInfo_List, new SocketCallbackFunc(GC_Get_OrnamentsChipInfo_List));
		this.Register(NetMessageType.GC_Get_OrnamentsInfo_List, new SocketCallbackFunc(GC_Get_OrnamentsInfo_List));
		this.Register(NetMessageType.GC_UpDate_OrnamentsChipInfo_List, new SocketCallbackFunc(GC_UpDate_OrnamentsChipInfo_List));
		this.Register(NetMessageType.GC_UpDate_OrnamentsInfo_List, new SocketCallbackFunc(GC_UpDate_OrnamentsInfo_List));
		this.Register(NetMessageType.GC_Dress_Ornaments, new SocketCallbackFunc(GC_Dress_Ornaments));
		this.Register(NetMessageType.GC_Unsnatch_Ornaments, new SocketCallbackFunc(GC_Unsnatch_Ornaments));
		this.Register(NetMessageType.GC_Streng_Ornaments, new SocketCallbackFunc(GC_Streng_Ornaments));
		this.Register(NetMessageType.GC_Refine_Ornaments, new SocketCallbackFunc(GC_Refine_Ornaments));
		this.Register(NetMessageType.GC_Compose_Ornaments, new SocketCallbackFunc(GC_Compose_Ornaments));
		this.Register(NetMessageType.GC_Grab_RoleInfoList, new SocketCallbackFunc(GC_Grab_RoleInfoList));
		this.Register(NetMessageType.GC_Grab_Result, new SocketCallbackFunc(GC_Grab_Result));
	}

	public void GC_Get_OrnamentsChipInfo_List(MsgReader reader)
	{
		// Each reply gets a new message object, so no field carries over from an earlier reply.
		GC_Get_OrnamentsChipInfo_List_Msg msg = new GC_Get_OrnamentsChipInfo_List_Msg();
		// Read has to run before the check below, because feedback is one of the fields it fills
		// from the stream.
		msg.Read(reader);
		// When ShowGCMessageError returns true, the handler is skipped, so nothing the handler
		// would update changes for that reply.
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			OrnamentGCHandler.GC_Get_OrnamentsChipInfo_List(msg);
		}
	}

	public void GC_Get_OrnamentsInfo_List(MsgReader reader)
	{
		GC_Get_OrnamentsInfo_List_Msg msg = new GC_Get_OrnamentsInfo_List_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			// Same shape as the chip list above: read the whole message, then pass it on only if
			// feedback reports no error.
			OrnamentGCHandler.GC_Get_OrnamentsInfo_List(msg);
		}
	}

	public void GC_UpDate_OrnamentsChipInfo_List(MsgReader reader)
	{
		GC_UpDate_OrnamentsChipInfo_List_Msg msg = new GC_UpDate_OrnamentsChipInfo_List_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			// An update reply whose feedback reports an error is dropped, so the handler's chip
			// data stays as it was.
			OrnamentGCHandler.GC_UpDate_OrnamentsChipInfo_List(msg);
		}
	}

	public void GC_UpDate_OrnamentsInfo_List(MsgReader reader)
	{
		GC_UpDate_OrnamentsInfo_List_Msg msg = new GC_UpDate_OrnamentsInfo_List_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			OrnamentGCHandler.GC_UpDate_OrnamentsInfo_List(msg);
		}
	}

	public void GC_Dress_Ornaments(MsgReader reader)
	{
		GC_Dress_Ornaments_Msg msg = new GC_Dress_Ornaments_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			// Its name pairs with the CG_Dress_Ornaments sender, but nothing here matches a reply
			// to a request; the handler gets every successful message.
			OrnamentGCHandler.GC_Dress_Ornaments(msg);
		}
	}

	public void GC_Unsnatch_Ornaments(MsgReader reader)
	{
		GC_Unsnatch_Ornaments_Msg msg = new GC_Unsnatch_Ornaments_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			OrnamentGCHandler.GC_Unsnatch_Ornaments(msg);
		}
	}

	public void GC_Streng_Ornaments(MsgReader reader)
	{
		GC_Streng_Ornaments_Msg msg = new GC_Streng_Ornaments_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			// The read layout comes from GC_Streng_Ornaments_Msg, not from the count-prefixed key
			// list that CG_Streng_Ornaments writes.
			OrnamentGCHandler.GC_Streng_Ornaments(msg);
		}
	}

	public void GC_Refine_Ornaments(MsgReader reader)
	{
		GC_Refine_Ornaments_Msg msg = new GC_Refine_Ornaments_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			OrnamentGCHandler.GC_Refine_Ornaments(msg);
		}
	}

	public void GC_Compose_Ornaments(MsgReader reader)
	{
		GC_Compose_Ornaments_Msg msg = new GC_Compose_Ornaments_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			// This reply is registered and handled like the others, although OrnamentCGMessage has
			// no compose sender.
			OrnamentGCHandler.GC_Compose_Ornaments(msg);
		}
	}

	public void GC_Grab_RoleInfoList(MsgReader reader)
	{
		GC_Grab_RoleInfoList_Msg msg = new GC_Grab_RoleInfoList_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			OrnamentGCHandler.GC_Grab_RoleInfoList(msg);
		}
	}

	public void GC_Grab_Result(MsgReader reader)
	{
		GC_Grab_Result_Msg msg = new GC_Grab_Result_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			// A grab result is forwarded only when its feedback reports no error.
			OrnamentGCHandler.GC_Grab_Result(msg);
		}
	}
}
