/// <summary>
/// Forwards each club battle message to a matching ClubBattleDataCenter receiver. The messages
/// cover entering battle, PvP and battle rankings, challenge purchases, level info, inspire state,
/// helper heroes, battle status, hero entry, challenges and first kills. All state lives in
/// ClubBattleDataCenter, and these handlers keep none.
/// </summary>
public class ClubBattleGCHandler
{
	public static void GC_Club_Enter_Battle(GC_Club_Enter_Battle_Msg msg)
	{
		ClubBattleDataCenter.ReceiveEnterBattle(msg);
	}

	public static void GC_Club_Pvp_Rank(GC_Club_Pvp_Rank_Msg msg)
	{
		ClubBattleDataCenter.ReceivePvpRank(msg);
	}

	public static void GC_Club_BuyChallenge_Info(GC_Club_BuyChallenge_Info_Msg msg)
	{
		ClubBattleDataCenter.ReceiveBuyChallenge(msg);
	}

	public static void GC_Club_Level_Info(GC_Club_Level_Info_Msg msg)
	{
		ClubBattleDataCenter.ReceiveLevelInfo(msg);
	}

	public static void GC_Club_Battle_Inspire(GC_Club_Battle_Inspire_Msg msg)
	{
		// Inspire has two paths: the player's own inspire result and the full inspire list go to
		// separate receivers.
		ClubBattleDataCenter.ReceiveBattleMyInspire(msg);
	}

	public static void GC_Club_Battle_InspireList(GC_Club_Battle_InspireList_Msg msg)
	{
		ClubBattleDataCenter.ReceiveBattleInspire(msg);
	}

	public static void GC_Club_HeroHelpList_Show(GC_Club_HeroHelpList_Show_Msg msg)
	{
		ClubBattleDataCenter.ReceiveAllHeroInfo(msg);
	}

	public static void GC_Club_Help_Hero(GC_Club_Help_Hero_Msg msg)
	{
		// Some receivers take a single field instead of the whole message: the helper hero info
		// here, the deleted role key, and the battle status value.
		ClubBattleDataCenter.ReceiveMyHeroInfo(msg.clubHeroHelpInfo);
	}

	public static void GC_Club_Help_Hero_Update(GC_Club_Help_Hero_Update_Msg msg)
	{
		ClubBattleDataCenter.ReceiveHeroUpdate(msg);
	}

	public static void GC_Club_Help_Hero_Delete(GC_Club_Help_Hero_Delete_Msg msg)
	{
		ClubBattleDataCenter.ReceiveHeroDelete(msg.rolekey);
	}

	public static void GC_Club_Battle_Status(GC_Club_Battle_Status_Msg msg)
	{
		ClubBattleDataCenter.ReceiveBattleStatus(msg.status);
	}

	public static void GC_Club_Battle_Rank(GC_Club_Battle_Rank_Msg msg)
	{
		ClubBattleDataCenter.ReceiveBattleRank(msg);
	}

	public static void GC_Club_Battle_HeroIn(GC_Club_Battle_HeroIn_Msg msg)
	{
		ClubBattleDataCenter.ReceiveBattleHeroIn(msg);
	}

	public static void GC_Club_Battle_Challenge(GC_Club_Battle_Challenge_Msg msg)
	{
		ClubBattleDataCenter.ReceiveBattleChallenge(msg);
	}

	public static void GC_Club_Battle_FirstKill(GC_Club_Battle_FirstKill_Msg msg)
	{
		ClubBattleDataCenter.ReceiveFirstKill(msg);
	}
}
