/// <summary>
/// Routes arena and role-hero server messages to ArenaDataCenter, PvpDataCenter and
/// OtherPlayerDataCenter. After arena data or formation changes, it pings DynamicDataCenter with
/// ARENA_DATA and no payload so dependents refresh.
/// </summary>
public class ArenaGCHandler
{
	public static void GC_Show_Arena(GC_Show_Arena_Msg msg)
	{
		ArenaDataCenter.OnArenaDataReceived(msg);
		DynamicDataCenter.ReceiveData(EmDataType.ARENA_DATA);
        RedPointManager.GetInstance().PvpHaveStrongHero();
	}

	public static void GC_Update_ArenaLoseCdTime(GC_Update_ArenaLoseCdTime_Msg msg)
	{
	}

	public static void GC_Show_RoleHero(GC_Show_RoleHero_Msg msg)
	{
		PvpDataCenter.ShowRoleHero(msg);
		OtherPlayerDataCenter.OnOthersRoleInfoReceived(msg);
		// The owned-heroes panel opens only in the club state with a selected member. A role-hero
		// reply received elsewhere only updates data.
		if (Main.curState == GameState.GS_CLUB && ClubDataCenter.curSelectedShowDetailMember != null)
		{
			UIPanelManagerLocal.instance.OpenPanel("Club/ClubRoleOwnHeroPanel");
		}
	}

	public static void GC_Select_RoleHero(GC_Select_RoleHero_Msg msg)
	{
		OtherPlayerDataCenter.OnOthersHeroAttributeDataReceived(msg);
	}

	public static void GC_Arena_Embattle_Hero(GC_Arena_Embattle_Hero_Msg msg)
	{
		ArenaDataCenter.OnMyFormationDataReceived(msg);
		DynamicDataCenter.ReceiveData(EmDataType.ARENA_DATA);
	}

	public static void GC_Arena_History(GC_Arena_History_Msg msg)
	{
		ArenaDataCenter.OnRecordBroken(msg);
	}

	public static void GC_Arena_Worship(GC_Arena_Worship_Msg msg)
	{
		// Only a feedback value of 1000 shows tips. The gold tip appears only when gold is
		// positive; for example, gold 50 appends 50 to the localized text.
		if (msg.feedback == 1000)
		{
			UIPopTipsManager.PopText(StormLocalization.Get("Arena_WarshipSuccess"), true, "ffffff");
			if (msg.gold > 0)
			{
				UIPopTipsManager.PopText(StormLocalization.Get("OrnamentResult_GetGold") + msg.gold, true, "ffffff");
			}
		}
	}

	public static void GC_Arena_Apply(GC_Arena_Apply_Msg msg)
	{
	}

	public static void GC_Arena_Enter_New(GC_Arena_Enter_New_Msg msg)
	{
	}

	public static void GC_Arena_Not_Apply(GC_Arena_Not_Apply_Msg msg)
	{
	}
}
