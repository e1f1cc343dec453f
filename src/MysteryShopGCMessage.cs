
/// <summary>
/// Receives the MysteryShop replies: registers each reply ID of NetMessageType with its reader, reads the
/// message and hands it to MysteryShopGCHandler unless its feedback reports an error.
/// </summary>
public class MysteryShopGCMessage : GCMessage
{
	protected override void CollectObservers()
	{
		this.Register(NetMessageType.GC_Show_MysteryShop, new SocketCallbackFunc(GC_Show_MysteryShop));
		this.Register(NetMessageType.GC_MysteryShop_List, new SocketCallbackFunc(GC_MysteryShop_List));
		this.Register(NetMessageType.GC_Buy_MysteryShop, new SocketCallbackFunc(GC_Buy_MysteryShop));
	}

	public void GC_Show_MysteryShop(MsgReader reader)
	{
		GC_Show_MysteryShop_Msg msg = new GC_Show_MysteryShop_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			MysteryShopGCHandler.GC_Show_MysteryShop(msg);
		}
	}

	public void GC_MysteryShop_List(MsgReader reader)
	{
		GC_MysteryShop_List_Msg msg = new GC_MysteryShop_List_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			MysteryShopGCHandler.GC_MysteryShop_List(msg);
		}
	}

	public void GC_Buy_MysteryShop(MsgReader reader)
	{
		GC_Buy_MysteryShop_Msg msg = new GC_Buy_MysteryShop_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			MysteryShopGCHandler.GC_Buy_MysteryShop(msg);
		}
	}
}
