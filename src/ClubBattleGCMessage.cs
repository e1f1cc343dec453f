
/// <summary>
/// Receives the ClubBattle replies: registers each reply ID of NetMessageType with its reader, reads the
/// message and hands it to ClubBattleGCHandler unless its feedback reports an error.
/// </summary>
public class ClubBattleGCMessage : GCMessage
{
	/// <summary>
	/// Each of the fifteen Register calls binds one reply ID to the reader method of the same name
	/// below, wrapped as a SocketCallbackFunc that receives a MsgReader for that reply.
	/// </summary>
	protected override void CollectObservers()
	{
		this.Register(NetMessageType.GC_Club_Enter_Battle, new SocketCallbackFunc(GC_Club_Enter_Battle));
		this.Register(NetMessageType.GC_Club_Pvp_Rank, new SocketCallbackFunc(GC_Club_Pvp_Rank));
		this.Register(NetMessageType.GC_Club_BuyChallenge_Info, new SocketCallbackFunc(GC_Club_BuyChallenge_Info));
		this.Register(NetMessageType.GC_Club_Level_Info, new SocketCallbackFunc(GC_Club_Level_Info));
		this.Register(NetMessageType.GC_Club_Battle_Inspire, new SocketCallbackFunc(GC_Club_Battle_Inspire));
		this.Register(NetMessageType.GC_Club_Battle_InspireList, new SocketCallbackFunc(GC_Club_Battle_InspireList));
		this.Register(NetMessageType.GC_Club_HeroHelpList_Show, new SocketCallbackFunc(GC_Club_HeroHelpList_Show));
		this.Register(NetMessageType.GC_Club_Help_Hero, new SocketCallbackFunc(GC_Club_Help_Hero));
		this.Register(NetMessageType.GC_Club_Help_Hero_Update, new SocketCallbackFunc(GC_Club_Help_Hero_Update));
		this.Register(NetMessageType.GC_Club_Help_Hero_Delete, new SocketCallbackFunc(GC_Club_Help_Hero_Delete));
		this.Register(NetMessageType.GC_Club_Battle_Status, new SocketCallbackFunc(GC_Club_Battle_Status));
		this.Register(NetMessageType.GC_Club_Battle_Rank, new SocketCallbackFunc(GC_Club_Battle_Rank));
		this.Register(NetMessageType.GC_Club_Battle_HeroIn, new SocketCallbackFunc(GC_Club_Battle_HeroIn));
		this.Register(NetMessageType.GC_Club_Battle_Challenge, new SocketCallbackFunc(GC_Club_Battle_Challenge));
		// A reader method below with no Register line here has no reply ID bound to it. Adding a
		// reply takes a line here, a reader method and a ClubBattleGCHandler method.
		this.Register(NetMessageType.GC_Club_Battle_FirstKill, new SocketCallbackFunc(GC_Club_Battle_FirstKill));
	}

	/// <summary>
	/// The whole message is read before feedback is tested, because feedback is one of its fields
	/// and holds nothing until Read fills it. A reply with an error is still read out of the
	/// reader, but it stops at the test.
	/// </summary>
	public void GC_Club_Enter_Battle(MsgReader reader)
	{
		// A new object is made for each reply, so no field left from an earlier reply can carry
		// into this one.
		GC_Club_Enter_Battle_Msg msg = new GC_Club_Enter_Battle_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			// The handler receives the filled message object, not the reader, so it works from
			// fields and never from raw bytes.
			ClubBattleGCHandler.GC_Club_Enter_Battle(msg);
		}
	}

	/// <summary>
	/// This has the same shape as the reader above. Only the message class and the handler method
	/// change, and both must belong to the same reply ID.
	/// </summary>
	public void GC_Club_Pvp_Rank(MsgReader reader)
	{
		GC_Club_Pvp_Rank_Msg msg = new GC_Club_Pvp_Rank_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			ClubBattleGCHandler.GC_Club_Pvp_Rank(msg);
		}
	}

	/// <summary>
	/// Read consumes exactly the fields of GC_Club_BuyChallenge_Info_Msg, so a change to that
	/// class's layout changes what this method takes from the reader.
	/// </summary>
	public void GC_Club_BuyChallenge_Info(MsgReader reader)
	{
		GC_Club_BuyChallenge_Info_Msg msg = new GC_Club_BuyChallenge_Info_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			ClubBattleGCHandler.GC_Club_BuyChallenge_Info(msg);
		}
	}

	public void GC_Club_Level_Info(MsgReader reader)
	{
		GC_Club_Level_Info_Msg msg = new GC_Club_Level_Info_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			ClubBattleGCHandler.GC_Club_Level_Info(msg);
		}
	}

	/// <summary>
	/// Inspire and InspireList are separate IDs with separate message classes, so each layout is
	/// read on its own.
	/// </summary>
	public void GC_Club_Battle_Inspire(MsgReader reader)
	{
		GC_Club_Battle_Inspire_Msg msg = new GC_Club_Battle_Inspire_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			ClubBattleGCHandler.GC_Club_Battle_Inspire(msg);
		}
	}

	public void GC_Club_Battle_InspireList(MsgReader reader)
	{
		GC_Club_Battle_InspireList_Msg msg = new GC_Club_Battle_InspireList_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			ClubBattleGCHandler.GC_Club_Battle_InspireList(msg);
		}
	}

	public void GC_Club_HeroHelpList_Show(MsgReader reader)
	{
		GC_Club_HeroHelpList_Show_Msg msg = new GC_Club_HeroHelpList_Show_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			ClubBattleGCHandler.GC_Club_HeroHelpList_Show(msg);
		}
	}

	/// <summary>
	/// Help_Hero, Help_Hero_Update and Help_Hero_Delete each keep their own message class and
	/// handler method, though the three bodies match.
	/// </summary>
	public void GC_Club_Help_Hero(MsgReader reader)
	{
		GC_Club_Help_Hero_Msg msg = new GC_Club_Help_Hero_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			ClubBattleGCHandler.GC_Club_Help_Hero(msg);
		}
	}

	public void GC_Club_Help_Hero_Update(MsgReader reader)
	{
		GC_Club_Help_Hero_Update_Msg msg = new GC_Club_Help_Hero_Update_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			ClubBattleGCHandler.GC_Club_Help_Hero_Update(msg);
		}
	}

	public void GC_Club_Help_Hero_Delete(MsgReader reader)
	{
		GC_Club_Help_Hero_Delete_Msg msg = new GC_Club_Help_Hero_Delete_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			ClubBattleGCHandler.GC_Club_Help_Hero_Delete(msg);
		}
	}

	public void GC_Club_Battle_Status(MsgReader reader)
	{
		GC_Club_Battle_Status_Msg msg = new GC_Club_Battle_Status_Msg();
		msg.Read(reader);
		// A true result from ShowGCMessageError ends the method here, and
		// ClubBattleGCHandler.GC_Club_Battle_Status is not called for this reply.
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			ClubBattleGCHandler.GC_Club_Battle_Status(msg);
		}
	}

	public void GC_Club_Battle_Rank(MsgReader reader)
	{
		GC_Club_Battle_Rank_Msg msg = new GC_Club_Battle_Rank_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			ClubBattleGCHandler.GC_Club_Battle_Rank(msg);
		}
	}

	public void GC_Club_Battle_HeroIn(MsgReader reader)
	{
		GC_Club_Battle_HeroIn_Msg msg = new GC_Club_Battle_HeroIn_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			ClubBattleGCHandler.GC_Club_Battle_HeroIn(msg);
		}
	}

	public void GC_Club_Battle_Challenge(MsgReader reader)
	{
		GC_Club_Battle_Challenge_Msg msg = new GC_Club_Battle_Challenge_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			ClubBattleGCHandler.GC_Club_Battle_Challenge(msg);
		}
	}

	/// <summary>
	/// This is the last of the fifteen readers, matching the final Register call in
	/// CollectObservers.
	/// </summary>
	public void GC_Club_Battle_FirstKill(MsgReader reader)
	{
		GC_Club_Battle_FirstKill_Msg msg = new GC_Club_Battle_FirstKill_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			ClubBattleGCHandler.GC_Club_Battle_FirstKill(msg);
		}
	}
}
