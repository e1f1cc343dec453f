
/// <summary>
/// Receives the Rank replies: registers each reply ID of NetMessageType with its reader, reads the
/// message and hands it to RankGCHandler unless its feedback reports an error.
/// </summary>
public class RankGCMessage : GCMessage
{
	/// <summary>
	/// Pairs each of the five reply IDs with the method below of the same name; every reader
	/// follows the same three steps.
	/// </summary>
	protected override void CollectObservers()
	{
		this.Register(NetMessageType.GC_Show_Rank, new SocketCallbackFunc(GC_Show_Rank));
		this.Register(NetMessageType.GC_HeroShow_Rank, new SocketCallbackFunc(GC_HeroShow_Rank));
		this.Register(NetMessageType.GC_EquipOrnamentsShow_Rank, new SocketCallbackFunc(GC_EquipOrnamentsShow_Rank));
		this.Register(NetMessageType.GC_ElisitcopyKillBossShow_Rank, new SocketCallbackFunc(GC_ElisitcopyKillBossShow_Rank));
		this.Register(NetMessageType.GC_Self_Rank, new SocketCallbackFunc(GC_Self_Rank));
	}

	/// <summary>
	/// Builds a fresh message each time and reads every field of it from reader before checking
	/// feedback, so the whole reply is consumed from reader even when it is not passed on.
	/// </summary>
	public void GC_Show_Rank(MsgReader reader)
	{
		GC_Show_Rank_Msg msg = new GC_Show_Rank_Msg();
		msg.Read(reader);
		// When ShowGCMessageError returns true, the method ends here and RankGCHandler is not
		// called; the other four readers keep the same rule.
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			RankGCHandler.GC_Show_Rank(msg);
		}
	}

	public void GC_HeroShow_Rank(MsgReader reader)
	{
		GC_HeroShow_Rank_Msg msg = new GC_HeroShow_Rank_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			RankGCHandler.GC_HeroShow_Rank(msg);
		}
	}

	public void GC_EquipOrnamentsShow_Rank(MsgReader reader)
	{
		GC_EquipOrnamentsShow_Rank_Msg msg = new GC_EquipOrnamentsShow_Rank_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			RankGCHandler.GC_EquipOrnamentsShow_Rank(msg);
		}
	}

	public void GC_ElisitcopyKillBossShow_Rank(MsgReader reader)
	{
		GC_ElisitcopyKillBossShow_Rank_Msg msg = new GC_ElisitcopyKillBossShow_Rank_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			RankGCHandler.GC_ElisitcopyKillBossShow_Rank(msg);
		}
	}

	public void GC_Self_Rank(MsgReader reader)
	{
		GC_Self_Rank_Msg msg = new GC_Self_Rank_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			RankGCHandler.GC_Self_Rank(msg);
		}
	}
}
