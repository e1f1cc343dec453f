
/// <summary>
/// Reply message IDs under the names the newer receivers use; the values are those of NetMessageType.
/// </summary>
public enum P_GC_MessageID
{
	/// <summary>
	/// Each member takes its number from the NetMessageType constant it names, so a receiver
	/// registered under either name reacts to the same ID. Changing that constant changes the
	/// member too.
	/// </summary>
	SHOW_SPECIALPRICESHOP = NetMessageType.GC_Show_SpecialPriceShop,
	BUY_SPECIALPRICESHOP = NetMessageType.GC_Buy_SpecialPriceShop,
	SYSTEM_REWARD = NetMessageType.GC_Sys_Reward,
	SYSTEM_TIME = NetMessageType.GC_System_Time,
	USER_UNUSUAL = NetMessageType.GC_User_Unusual,
	BACK_2_CLIENT = NetMessageType.GC_Sys_Backstage,
	/// <summary>
	/// Some members keep a GC_ prefix and others do not; only the value matters when a reply is
	/// matched.
	/// </summary>
	GC_SDK_EXIT = NetMessageType.GC_Sys_Exit,
	GC_EQUIPMENT_ORNAMENTS = NetMessageType.GC_Get_Equipment_Ornaments,
	ACTIVATE_KEY_RESULT = NetMessageType.GC_Key,
	GC_WORLD_OUTCHANNEL = NetMessageType.GC_Send_WorldOut,
	/// <summary>
	/// Two reply IDs, GC_WORLD_OUTCHANNEL and GC_WORLD_CONTENT, sit beside the single
	/// WORLD_OUTCHANNEL request in P_CG_MessageID, so requests and replies do not pair one to one.
	/// </summary>
	GC_WORLD_CONTENT = NetMessageType.GC_WorldOut_Content,
	GC_TASK_ALLTASKLIST = NetMessageType.GC_Task_AllTaskList,
	GC_TASK_REWARDLIST = NetMessageType.GC_Task_RewardList,
	GC_DAILYTASK_LIST = NetMessageType.GC_DailyTask_List,
	GC_DAILYTASK_INTEGRATION = NetMessageType.GC_DailyTask_Integration,
	GC_DAILYTASK_INFO = NetMessageType.GC_DailyTask_Info,
	/// <summary>
	/// The daily task reward replies reuse the NetMessageType names of the matching requests with a
	/// GC_ prefix instead of CG_.
	/// </summary>
	GC_DAILYTASK_REWARD = NetMessageType.GC_TaskDaily_Reward,
	GC_DAILYTASK_INTEGRATION_REWARD = NetMessageType.GC_TaskDaily_IntegrationReward,
	GC_SHOW_VIPDAILYGIFT = NetMessageType.GC_Show_VipDailyGift,
	GC_DRAW_VIPDAILYGIFT = NetMessageType.GC_Draw_VipDailyGift,
	GC_SHOW_TURNTABLE = NetMessageType.GC_Show_TurnTable,
	GC_PLAY_TURNTABLE = NetMessageType.GC_Play_TurnTable,
	GC_SHOW_TEAMSERVER = NetMessageType.GC_Show_Team_Data,
	GC_INTO_TEAMMATCH = NetMessageType.GC_Match_Team,
	GC_PREPARE_TEAMMATCH = NetMessageType.GC_Prepare_Team,
	GC_BAN_ON_MATCH = NetMessageType.GC_Set_Ban_On_Match,
	GC_INVITE_TEAM = NetMessageType.GC_Invite_Team,
	GC_QUICK_JOIN_TEAM = NetMessageType.GC_Quick_Join_Team,
	/// <summary>
	/// GC_FIGHT_RESULT has no request member in P_CG_MessageID.
	/// </summary>
	GC_FIGHT_RESULT = NetMessageType.GC_Fight_Result,
	GC_SHOW_OPEN_LEVEL = NetMessageType.GC_Show_Open_Level,
	CHECK_FIGHT_RESULT = NetMessageType.GC_Check_Fight,
}
