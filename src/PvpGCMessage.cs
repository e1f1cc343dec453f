
/// <summary>
/// Receives the Pvp replies: registers each reply ID of NetMessageType with its reader, reads the
/// message and hands it to PvpGCHandler unless its feedback reports an error.
/// </summary>
public class PvpGCMessage : GCMessage
{
	protected override void CollectObservers()
	{
		this.Register(NetMessageType.GC_PVP_Battle, new SocketCallbackFunc(GC_PVP_Battle));
	}

	public void GC_PVP_Battle(MsgReader reader)
	{
		GC_PVP_Battle_Msg msg = new GC_PVP_Battle_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			PvpGCHandler.GC_PVP_Battle(msg);
		}
	}
}
