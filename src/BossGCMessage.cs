/*
 * Sends boss requests and dispatches boss replies. BossCGMessage covers the list, current-boss,
 * ranking and battle requests. BossGCMessage registers six reply ids and forwards each parsed
 * message to BossGCHandler unless MUtils.ShowGCMessageError reports its feedback. The ranking
 * request takes a single ranktype, while role and club rankings are registered under the separate
 * ids 10311 and 10312.
 */
using UnityEngine;

public class BossCGMessage : CGMessage
{
	//请求Boss总列表 (10300)
	public static void CG_Get_BossList(bool needWait = true)
	{
		msgWriter = ObtainWriter (10300);
		msgWriter.writeShort (0);
		msgWriter.SendPackage (needWait);
	}
	
	//请求当前Boss (10309)
	public static void CG_Get_CrrBoss(bool needWait = true)
	{
		msgWriter = ObtainWriter (10309);
		msgWriter.writeShort (0);
		msgWriter.SendPackage (needWait);
	}
	
	//请求排行榜 (10302)
	public static void CG_Get_BossRanking(int ranktype, bool needWait = true)
	{
		msgWriter = ObtainWriter (10302);
		// ranktype is written as a plain int, and no value is checked on the client side before
		// sending.
		msgWriter.writeInt (ranktype);
		msgWriter.writeShort (0);
		msgWriter.SendPackage (needWait);
	}
	
	//Boss战斗 (10304)
	public static void CG_Boss_battle(int bossId, bool needWait = true)
	{
		msgWriter = ObtainWriter (10304);
		// bossId is the only field of the battle request.
		msgWriter.writeInt (bossId);
		msgWriter.writeShort (0);
		msgWriter.SendPackage (needWait);
	}
}

public class BossGCMessage : GCMessage
{	
	protected override void CollectObservers ()
	{
		Register(10301, GC_Get_BossList);
		Register(10310, GC_Get_CrrBoss);
		Register(10311, GC_Get_BossRoleRanking);
		Register(10312, GC_Get_BossClubRanking);
		// The battle request 10304 pairs with 10305, and 10306 is registered as a separate reward
		// reply with its own message type.
		Register(10305, GC_Boss_battle);
		Register(10306, GC_Boss_battle_reward);
	}

	//Boss列表 (10301)
	public void GC_Get_BossList(MsgReader reader)
	{
		GC_Get_BossList_Msg msg = new GC_Get_BossList_Msg ();
		msg.Read (reader);
		
		if (MUtils.ShowGCMessageError (msg.feedback))
			return;
		
		BossGCHandler.GC_Get_BossList (msg);
	}

	//当前Boss信息 (10310)
	public void GC_Get_CrrBoss(MsgReader reader)
	{
		GC_Get_CrrBoss_Msg msg = new GC_Get_CrrBoss_Msg ();
		msg.Read (reader);
		
		if (MUtils.ShowGCMessageError (msg.feedback))
			return;
		
		BossGCHandler.GC_Get_CrrBoss (msg);
	}
	
	//排行榜 (10311)
	public void GC_Get_BossRoleRanking(MsgReader reader)
	{
		GC_Get_BossRoleRanking_Msg msg = new GC_Get_BossRoleRanking_Msg ();
		msg.Read (reader);
		
		if (MUtils.ShowGCMessageError (msg.feedback))
			return;
		
		BossGCHandler.GC_Get_BossRoleRanking (msg);
	}
	
	//公会排行榜 (10312)
	public void GC_Get_BossClubRanking(MsgReader reader)
	{
		GC_Get_BossClubRanking_Msg msg = new GC_Get_BossClubRanking_Msg ();
		msg.Read (reader);
		
		if (MUtils.ShowGCMessageError (msg.feedback))
			return;
		
		BossGCHandler.GC_Get_BossClubRanking (msg);
	}
	
	//Boss战斗结果 (10305)
	public void GC_Boss_battle(MsgReader reader)
	{
		GC_Boss_battle_Msg msg = new GC_Boss_battle_Msg ();
		msg.Read (reader);
		
		if (MUtils.ShowGCMessageError (msg.feedback))
			return;
		
		BossGCHandler.GC_Boss_battle (msg);
	}

	//Boss战斗奖励 (10306)
	public void GC_Boss_battle_reward(MsgReader reader)
	{
		GC_Boss_battle_reward_Msg msg = new GC_Boss_battle_reward_Msg ();
		msg.Read (reader);
		
		if (MUtils.ShowGCMessageError (msg.feedback))
			return;
		BossGCHandler.GC_Boss_battle_reward (msg);
	}
}
