
/// <summary>
/// Request message IDs under the names the newer senders use; the values are those of NetMessageType.
/// </summary>
public enum P_CG_MessageID
{
	/// <summary>
	/// Each member takes the number of the NetMessageType constant it names, so a message sent
	/// under either name carries the same ID. Renaming a member here changes no value on the wire.
	/// </summary>
	GET_SYSTEM_TIME = NetMessageType.CG_Sys_GetTime,
	CLIENT_2_BACK = NetMessageType.CG_Sys_Backstage,
	CLIENT_SDK_EXIT = NetMessageType.CG_Sys_Exit,
	GET_EQUIPMENT_ORNAMENTS = NetMessageType.CG_Get_Equipment_Ornaments,
	ACTIVATE_KEY = NetMessageType.CG_Key,
	CLIENT_OPEN_PANLE = NetMessageType.CG_OpenPanle,
	WORLD_OUTCHANNEL = NetMessageType.CG_Send_WorldOut,
	/// <summary>
	/// The three task requests sit together here; their numbers still come from NetMessageType, so
	/// their order in this list has no effect.
	/// </summary>
	OPEN_TASK_PANEL = NetMessageType.CG_Task_OpenTaskPanel,
	COMMIT_TASK = NetMessageType.CG_Task_CommitTask,
	OPEN_TASK_REWARD = NetMessageType.CG_TaskDaily_Reward,
	OPEN_INTEGRATION_REWARD = NetMessageType.CG_TaskDaily_IntegrationReward,
	SHOW_VIPDAILYGIFT = NetMessageType.CG_Show_VipDailyGift,
	DRAW_VIPDAILYGIFT = NetMessageType.CG_Draw_VipDailyGift,
	SHOW_TURNTABLE = NetMessageType.CG_Show_TurnTable,
	PLAY_TURNTABLE = NetMessageType.CG_Play_TurnTable,
	SHOW_TEAMSERVER = NetMessageType.CG_Show_Team_Data,
	INTO_TEAMMATCH = NetMessageType.CG_Match_Team,
	PREPARE_TEAMMATCH = NetMessageType.CG_Prepare_Team,
	/// <summary>
	/// The member names drop the CG_ prefix, which is why the names here do not match
	/// NetMessageType's.
	/// </summary>
	BAN_ON_MATCH = NetMessageType.CG_Set_Ban_On_Match,
	INVITE_TEAM = NetMessageType.CG_Invite_Team,
	QUICK_JOIN_TEAM = NetMessageType.CG_Quick_Join_Team,
	OPEN_LEVEL_ACTIVITY = NetMessageType.CG_Show_Open_Level,
	/// <summary>
	/// This is the request counterpart of CHECK_FIGHT_RESULT in P_GC_MessageID.
	/// </summary>
	CHECK_FIGHT = NetMessageType.CG_Check_Fight,
}
