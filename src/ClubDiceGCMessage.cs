
/// <summary>
/// Receives the ClubDice replies: registers each reply ID of NetMessageType with its reader, reads the
/// message and hands it to ClubDiceGCHandler unless its feedback reports an error.
/// </summary>
public class ClubDiceGCMessage : GCMessage
{
	/// <summary>
	/// Seven Register calls, one per dice reply ID, each bound to the reader method of the same
	/// name below.
	/// </summary>
	protected override void CollectObservers()
	{
		this.Register(NetMessageType.GC_Club_Enter_Dice, new SocketCallbackFunc(GC_Club_Enter_Dice));
		this.Register(NetMessageType.GC_Club_Dice_Best, new SocketCallbackFunc(GC_Club_Dice_Best));
		this.Register(NetMessageType.GC_Club_Start_Dice, new SocketCallbackFunc(GC_Club_Start_Dice));
		this.Register(NetMessageType.GC_Club_Change_Dice, new SocketCallbackFunc(GC_Club_Change_Dice));
		this.Register(NetMessageType.GC_Club_Accounts_Dice, new SocketCallbackFunc(GC_Club_Accounts_Dice));
		this.Register(NetMessageType.GC_Club_Dice_Rank, new SocketCallbackFunc(GC_Club_Dice_Rank));
		this.Register(NetMessageType.GC_Club_Show_Image, new SocketCallbackFunc(GC_Club_Show_Image));
	}

	/// <summary>
	/// Same flow as every reader here: a fresh message is filled by Read before its feedback exists
	/// to test, and only a false from MUtils.ShowGCMessageError lets ClubDiceGCHandler see it.
	/// </summary>
	public void GC_Club_Enter_Dice(MsgReader reader)
	{
		GC_Club_Enter_Dice_Msg msg = new GC_Club_Enter_Dice_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			// This is reached only when the feedback reports no error, and the handler gets the
			// filled message object itself.
			ClubDiceGCHandler.GC_Club_Enter_Dice(msg);
		}
	}

	public void GC_Club_Dice_Best(MsgReader reader)
	{
		GC_Club_Dice_Best_Msg msg = new GC_Club_Dice_Best_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			ClubDiceGCHandler.GC_Club_Dice_Best(msg);
		}
	}

	/// <summary>
	/// Start_Dice and Change_Dice replies use distinct message classes and handler methods, so
	/// changing one layout leaves the other untouched.
	/// </summary>
	public void GC_Club_Start_Dice(MsgReader reader)
	{
		GC_Club_Start_Dice_Msg msg = new GC_Club_Start_Dice_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			ClubDiceGCHandler.GC_Club_Start_Dice(msg);
		}
	}

	public void GC_Club_Change_Dice(MsgReader reader)
	{
		GC_Club_Change_Dice_Msg msg = new GC_Club_Change_Dice_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			ClubDiceGCHandler.GC_Club_Change_Dice(msg);
		}
	}

	public void GC_Club_Accounts_Dice(MsgReader reader)
	{
		GC_Club_Accounts_Dice_Msg msg = new GC_Club_Accounts_Dice_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			ClubDiceGCHandler.GC_Club_Accounts_Dice(msg);
		}
	}

	/// <summary>
	/// The rank reply is read like the rest; a reply with an error is consumed here and never
	/// reaches ClubDiceGCHandler.
	/// </summary>
	public void GC_Club_Dice_Rank(MsgReader reader)
	{
		GC_Club_Dice_Rank_Msg msg = new GC_Club_Dice_Rank_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			ClubDiceGCHandler.GC_Club_Dice_Rank(msg);
		}
	}

	/// <summary>
	/// This is the last registered reply. A new dice reply needs both a Register line in
	/// CollectObservers and a reader method shaped like this one.
	/// </summary>
	public void GC_Club_Show_Image(MsgReader reader)
	{
		GC_Club_Show_Image_Msg msg = new GC_Club_Show_Image_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			ClubDiceGCHandler.GC_Club_Show_Image(msg);
		}
	}
}
