
/// <summary>
/// Request message IDs named in the code. Each module has its own block of 100 IDs; a request's
/// reply (P_GC_MessageID) is the request ID plus one.
/// </summary>
public enum P_CG_MessageID
{
	// system, 122xx (the heartbeat request 12200 is a background request, see NetService.noWaitingMsgs)
	GET_SYSTEM_TIME = 12200,
	CLIENT_2_BACK = 12202,
	CLIENT_SDK_EXIT = 12204,
	GET_EQUIPMENT_ORNAMENTS = 12206,
	WORLD_OUTCHANNEL = 12208,
	ACTIVATE_KEY = 12212,
	CLIENT_OPEN_PANLE = 12214,
	// tasks, 120xx
	OPEN_TASK_PANEL = 12000,
	COMMIT_TASK = 12002,
	OPEN_TASK_REWARD = 12008,
	OPEN_INTEGRATION_REWARD = 12010,
	// team server, 145xx
	OPEN_LEVEL_ACTIVITY = 14500,
	SHOW_TEAMSERVER = 14502,
	INTO_TEAMMATCH = 14504,
	PREPARE_TEAMMATCH = 14506,
	BAN_ON_MATCH = 14508,
	INVITE_TEAM = 14510,
	QUICK_JOIN_TEAM = 14512,
	CHECK_FIGHT = 14514,
	// vip, 213xx
	SHOW_VIPDAILYGIFT = 21300,
	DRAW_VIPDAILYGIFT = 21302,
	// turntable, 214xx
	SHOW_TURNTABLE = 21400,
	PLAY_TURNTABLE = 21402,
}
