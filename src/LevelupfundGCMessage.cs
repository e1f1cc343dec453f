
/// <summary>
/// Receives the Levelupfund replies: registers each reply ID of NetMessageType with its reader, reads the
/// message and hands it to LevelupfundGCHandler unless its feedback reports an error.
/// </summary>
public class LevelupfundGCMessage : GCMessage
{
	protected override void CollectObservers()
	{
		this.Register(NetMessageType.GC_Show_LevelUpFund, new SocketCallbackFunc(GC_Show_LevelUpFund));
		this.Register(NetMessageType.GC_Active_LevelUpFund, new SocketCallbackFunc(GC_Active_LevelUpFund));
		this.Register(NetMessageType.GC_Award_LevelUpFund, new SocketCallbackFunc(GC_Award_LevelUpFund));
	}

	public void GC_Show_LevelUpFund(MsgReader reader)
	{
		GC_Show_LevelUpFund_Msg msg = new GC_Show_LevelUpFund_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			LevelupfundGCHandler.GC_Show_LevelUpFund(msg);
		}
	}

	public void GC_Active_LevelUpFund(MsgReader reader)
	{
		GC_Active_LevelUpFund_Msg msg = new GC_Active_LevelUpFund_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			LevelupfundGCHandler.GC_Active_LevelUpFund(msg);
		}
	}

	public void GC_Award_LevelUpFund(MsgReader reader)
	{
		GC_Award_LevelUpFund_Msg msg = new GC_Award_LevelUpFund_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			LevelupfundGCHandler.GC_Award_LevelUpFund(msg);
		}
	}
}
