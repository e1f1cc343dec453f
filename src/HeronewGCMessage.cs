
/// <summary>
/// Receives the Heronew replies: registers each reply ID of NetMessageType with its reader, reads the
/// message and hands it to HeronewGCHandler unless its feedback reports an error.
/// </summary>
public class HeronewGCMessage : GCMessage
{
	/// <summary>
	/// Each reply ID is paired with the same-named reader method below, and that method forwards to
	/// the same-named HeronewGCHandler method. A new reply therefore needs a line here, a reader
	/// and a handler.
	/// </summary>
	protected override void CollectObservers()
	{
		this.Register(NetMessageType.GC_HeroFragment_ShowList, new SocketCallbackFunc(GC_HeroFragment_ShowList));
		this.Register(NetMessageType.GC_HeroDetailedList_Show, new SocketCallbackFunc(GC_HeroDetailedList_Show));
		this.Register(NetMessageType.GC_HeroDecomposeList, new SocketCallbackFunc(GC_HeroDecomposeList));
		this.Register(NetMessageType.GC_HeroSkill_Show, new SocketCallbackFunc(GC_HeroSkill_Show));
		this.Register(NetMessageType.GC_Update_HeroFragment_Info, new SocketCallbackFunc(GC_Update_HeroFragment_Info));
		this.Register(NetMessageType.GC_Convert_HeroFragment, new SocketCallbackFunc(GC_Convert_HeroFragment));
		this.Register(NetMessageType.GC_Change_Hero, new SocketCallbackFunc(GC_Change_Hero));
		this.Register(NetMessageType.GC_Exchange_Hero_Index, new SocketCallbackFunc(GC_Exchange_Hero_Index));
		this.Register(NetMessageType.GC_Awaken_Hero_Show_Reward, new SocketCallbackFunc(GC_Awaken_Hero_Show_Reward));
		this.Register(NetMessageType.GC_Awaken_Hero, new SocketCallbackFunc(GC_Awaken_Hero));
		this.Register(NetMessageType.GC_Show_Skin_Data, new SocketCallbackFunc(GC_Show_Skin_Data));
		this.Register(NetMessageType.GC_Wear_Skin, new SocketCallbackFunc(GC_Wear_Skin));
		this.Register(NetMessageType.GC_Open_Hero_Index, new SocketCallbackFunc(GC_Open_Hero_Index));
		this.Register(NetMessageType.GC_Hero_Up_Star, new SocketCallbackFunc(GC_Hero_Up_Star));
		this.Register(NetMessageType.GC_Lock_Hero, new SocketCallbackFunc(GC_Lock_Hero));
		this.Register(NetMessageType.GC_Preview_HeroDetail, new SocketCallbackFunc(GC_Preview_HeroDetail));
		this.Register(NetMessageType.GC_Show_Obtain_HeroIds, new SocketCallbackFunc(GC_Show_Obtain_HeroIds));
		this.Register(NetMessageType.GC_Sell_Herofragment, new SocketCallbackFunc(GC_Sell_Herofragment));
	}

	/// <summary>
	/// Every reader builds a fresh message object and lets it consume its own fields from reader.
	/// Feedback is checked only after the whole read, so the reader has moved past the full message
	/// whether or not the handler runs.
	/// </summary>
	public void GC_HeroFragment_ShowList(MsgReader reader)
	{
		GC_HeroFragment_ShowList_Msg msg = new GC_HeroFragment_ShowList_Msg();
		msg.Read(reader);
		// Only a false result forwards the message; on true the parsed message is dropped here and
		// no handler sees it.
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			HeronewGCHandler.GC_HeroFragment_ShowList(msg);
		}
	}

	public void GC_HeroDetailedList_Show(MsgReader reader)
	{
		GC_HeroDetailedList_Show_Msg msg = new GC_HeroDetailedList_Show_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			HeronewGCHandler.GC_HeroDetailedList_Show(msg);
		}
	}

	/// <summary>
	/// Same read, check and forward steps as the two readers above; only the message type and the
	/// handler differ.
	/// </summary>
	public void GC_HeroDecomposeList(MsgReader reader)
	{
		GC_HeroDecomposeList_Msg msg = new GC_HeroDecomposeList_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			HeronewGCHandler.GC_HeroDecomposeList(msg);
		}
	}

	public void GC_HeroSkill_Show(MsgReader reader)
	{
		GC_HeroSkill_Show_Msg msg = new GC_HeroSkill_Show_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			HeronewGCHandler.GC_HeroSkill_Show(msg);
		}
	}

	public void GC_Update_HeroFragment_Info(MsgReader reader)
	{
		GC_Update_HeroFragment_Info_Msg msg = new GC_Update_HeroFragment_Info_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			HeronewGCHandler.GC_Update_HeroFragment_Info(msg);
		}
	}

	/// <summary>
	/// The handler gets the message only on success, so any state it updates stays as it was after
	/// an error reply.
	/// </summary>
	public void GC_Convert_HeroFragment(MsgReader reader)
	{
		GC_Convert_HeroFragment_Msg msg = new GC_Convert_HeroFragment_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			HeronewGCHandler.GC_Convert_HeroFragment(msg);
		}
	}

	public void GC_Change_Hero(MsgReader reader)
	{
		GC_Change_Hero_Msg msg = new GC_Change_Hero_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			HeronewGCHandler.GC_Change_Hero(msg);
		}
	}

	/// <summary>
	/// Reads its own message type, which has a different field layout from GC_Change_Hero, and
	/// routes to a different handler.
	/// </summary>
	public void GC_Exchange_Hero_Index(MsgReader reader)
	{
		GC_Exchange_Hero_Index_Msg msg = new GC_Exchange_Hero_Index_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			HeronewGCHandler.GC_Exchange_Hero_Index(msg);
		}
	}

	/// <summary>
	/// The reward preview reply and the GC_Awaken_Hero reply below have separate IDs, message types
	/// and handlers, so each can arrive and be handled on its own.
	/// </summary>
	public void GC_Awaken_Hero_Show_Reward(MsgReader reader)
	{
		GC_Awaken_Hero_Show_Reward_Msg msg = new GC_Awaken_Hero_Show_Reward_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			HeronewGCHandler.GC_Awaken_Hero_Show_Reward(msg);
		}
	}

	public void GC_Awaken_Hero(MsgReader reader)
	{
		GC_Awaken_Hero_Msg msg = new GC_Awaken_Hero_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			HeronewGCHandler.GC_Awaken_Hero(msg);
		}
	}

	public void GC_Show_Skin_Data(MsgReader reader)
	{
		GC_Show_Skin_Data_Msg msg = new GC_Show_Skin_Data_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			HeronewGCHandler.GC_Show_Skin_Data(msg);
		}
	}

	/// <summary>
	/// Follows the same pattern as GC_Show_Skin_Data above but reads its own message type.
	/// </summary>
	public void GC_Wear_Skin(MsgReader reader)
	{
		GC_Wear_Skin_Msg msg = new GC_Wear_Skin_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			HeronewGCHandler.GC_Wear_Skin(msg);
		}
	}

	public void GC_Open_Hero_Index(MsgReader reader)
	{
		GC_Open_Hero_Index_Msg msg = new GC_Open_Hero_Index_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			HeronewGCHandler.GC_Open_Hero_Index(msg);
		}
	}

	public void GC_Hero_Up_Star(MsgReader reader)
	{
		GC_Hero_Up_Star_Msg msg = new GC_Hero_Up_Star_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			HeronewGCHandler.GC_Hero_Up_Star(msg);
		}
	}

	/// <summary>
	/// The message object is local, so nothing from an earlier reply carries over into this read.
	/// </summary>
	public void GC_Lock_Hero(MsgReader reader)
	{
		GC_Lock_Hero_Msg msg = new GC_Lock_Hero_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			HeronewGCHandler.GC_Lock_Hero(msg);
		}
	}

	public void GC_Preview_HeroDetail(MsgReader reader)
	{
		GC_Preview_HeroDetail_Msg msg = new GC_Preview_HeroDetail_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			HeronewGCHandler.GC_Preview_HeroDetail(msg);
		}
	}

	public void GC_Show_Obtain_HeroIds(MsgReader reader)
	{
		GC_Show_Obtain_HeroIds_Msg msg = new GC_Show_Obtain_HeroIds_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			HeronewGCHandler.GC_Show_Obtain_HeroIds(msg);
		}
	}

	/// <summary>
	/// This is the last registered reply. A reply type added to CollectObservers without a reader
	/// here cannot compile, because Register takes this method as its callback.
	/// </summary>
	public void GC_Sell_Herofragment(MsgReader reader)
	{
		GC_Sell_Herofragment_Msg msg = new GC_Sell_Herofragment_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			HeronewGCHandler.GC_Sell_Herofragment(msg);
		}
	}
}
