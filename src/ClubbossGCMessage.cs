
/// <summary>
/// Receives the Clubboss replies: registers each reply ID of NetMessageType with its reader, reads the
/// message and hands it to ClubbossGCHandler unless its feedback reports an error.
/// </summary>
public class ClubbossGCMessage : GCMessage
{
	/// <summary>
	/// Eleven reply IDs are bound, each to the method of the same name below.
	/// GC_ClubBoss_battle_reward has no matching sender in ClubbossCGMessage.
	/// </summary>
	protected override void CollectObservers()
	{
		this.Register(NetMessageType.GC_Get_Club_BossInfo, new SocketCallbackFunc(GC_Get_Club_BossInfo));
		this.Register(NetMessageType.GC_Get_Club_BossRanking, new SocketCallbackFunc(GC_Get_Club_BossRanking));
		this.Register(NetMessageType.GC_ClubBoss_Buy_BattleCount, new SocketCallbackFunc(GC_ClubBoss_Buy_BattleCount));
		this.Register(NetMessageType.GC_ClubBoss_battle, new SocketCallbackFunc(GC_ClubBoss_battle));
		this.Register(NetMessageType.GC_ClubBoss_battle_reward, new SocketCallbackFunc(GC_ClubBoss_battle_reward));
		this.Register(NetMessageType.GC_ClubBoss_Show_BagInfo_List, new SocketCallbackFunc(GC_ClubBoss_Show_BagInfo_List));
		this.Register(NetMessageType.GC_ClubBoss_Send_Item, new SocketCallbackFunc(GC_ClubBoss_Send_Item));
		this.Register(NetMessageType.GC_ClubBoss_Lv_Reward_List, new SocketCallbackFunc(GC_ClubBoss_Lv_Reward_List));
		this.Register(NetMessageType.GC_Get_ClubBoss_Lv_Reward, new SocketCallbackFunc(GC_Get_ClubBoss_Lv_Reward));
		this.Register(NetMessageType.GC_Show_Club_Boss_Rank, new SocketCallbackFunc(GC_Show_Club_Boss_Rank));
		this.Register(NetMessageType.GC_Club_Boss_reset, new SocketCallbackFunc(GC_Club_Boss_reset));
	}

	/// <summary>
	/// Every handler follows the same path. It creates a fresh message object per reply, and Read
	/// consumes the reader in the message's field order. ClubbossGCHandler is called only when
	/// ShowGCMessageError returns false, so on an error reply the handler sees nothing and the data
	/// just read is dropped.
	/// </summary>
	public void GC_Get_Club_BossInfo(MsgReader reader)
	{
		GC_Get_Club_BossInfo_Msg msg = new GC_Get_Club_BossInfo_Msg();
		// Read must come before the feedback check, since feedback is one of the fields it fills.
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			ClubbossGCHandler.GC_Get_Club_BossInfo(msg);
		}
	}

	public void GC_Get_Club_BossRanking(MsgReader reader)
	{
		// Because the message is created per call, nothing is kept between two replies of the same
		// ID.
		GC_Get_Club_BossRanking_Msg msg = new GC_Get_Club_BossRanking_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			ClubbossGCHandler.GC_Get_Club_BossRanking(msg);
		}
	}

	public void GC_ClubBoss_Buy_BattleCount(MsgReader reader)
	{
		GC_ClubBoss_Buy_BattleCount_Msg msg = new GC_ClubBoss_Buy_BattleCount_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			ClubbossGCHandler.GC_ClubBoss_Buy_BattleCount(msg);
		}
	}

	public void GC_ClubBoss_battle(MsgReader reader)
	{
		GC_ClubBoss_battle_Msg msg = new GC_ClubBoss_battle_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			// The battle result and its reward are separate replies, GC_ClubBoss_battle and
			// GC_ClubBoss_battle_reward. Each is checked and passed on by itself.
			ClubbossGCHandler.GC_ClubBoss_battle(msg);
		}
	}

	public void GC_ClubBoss_battle_reward(MsgReader reader)
	{
		GC_ClubBoss_battle_reward_Msg msg = new GC_ClubBoss_battle_reward_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			ClubbossGCHandler.GC_ClubBoss_battle_reward(msg);
		}
	}

	public void GC_ClubBoss_Show_BagInfo_List(MsgReader reader)
	{
		GC_ClubBoss_Show_BagInfo_List_Msg msg = new GC_ClubBoss_Show_BagInfo_List_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			ClubbossGCHandler.GC_ClubBoss_Show_BagInfo_List(msg);
		}
	}

	public void GC_ClubBoss_Send_Item(MsgReader reader)
	{
		GC_ClubBoss_Send_Item_Msg msg = new GC_ClubBoss_Send_Item_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			ClubbossGCHandler.GC_ClubBoss_Send_Item(msg);
		}
	}

	public void GC_ClubBoss_Lv_Reward_List(MsgReader reader)
	{
		GC_ClubBoss_Lv_Reward_List_Msg msg = new GC_ClubBoss_Lv_Reward_List_Msg();
		msg.Read(reader);
		// The level reward list and the claim of one level reward (GC_Get_ClubBoss_Lv_Reward
		// below) are separate replies, each with its own message class and handler.
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			ClubbossGCHandler.GC_ClubBoss_Lv_Reward_List(msg);
		}
	}

	public void GC_Get_ClubBoss_Lv_Reward(MsgReader reader)
	{
		GC_Get_ClubBoss_Lv_Reward_Msg msg = new GC_Get_ClubBoss_Lv_Reward_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			ClubbossGCHandler.GC_Get_ClubBoss_Lv_Reward(msg);
		}
	}

	public void GC_Show_Club_Boss_Rank(MsgReader reader)
	{
		GC_Show_Club_Boss_Rank_Msg msg = new GC_Show_Club_Boss_Rank_Msg();
		msg.Read(reader);
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			ClubbossGCHandler.GC_Show_Club_Boss_Rank(msg);
		}
	}

	public void GC_Club_Boss_reset(MsgReader reader)
	{
		GC_Club_Boss_reset_Msg msg = new GC_Club_Boss_reset_Msg();
		msg.Read(reader);
		// The reset reply goes through the same check, and a rejected reset leaves
		// ClubbossGCHandler.GC_Club_Boss_reset uncalled.
		if (MUtils.ShowGCMessageError(msg.feedback) == false)
		{
			ClubbossGCHandler.GC_Club_Boss_reset(msg);
		}
	}
}
