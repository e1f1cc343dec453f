using System.Collections.Generic;

/// <summary>
/// The player's own role: base info, resources and battle progress as GC_Loading_Role delivered
/// them and the GC_Update_Role* messages replace them, the functions opened so far, strength and
/// energy, the heroes ever owned, and the flags the city and level screens pass between them.
/// </summary>
public class RoleDataCenter
{
	/// <summary>What the energy purchase panel is opened for.</summary>
	public enum ConsumEnergyType
	{
		Arena = 1,
	}

	/// <summary>The role as loaded: roleInfoBean, roleResBean and roleWarBean.</summary>
	public static GC_Loading_Role_Msg roleInfoData = new GC_Loading_Role_Msg();
	public static PhysicalInfo strengthEnergyInfo;

	/// <summary>Set by GC_FirstLogin; GC_Enter_Game reports it to the SDK and clears it.</summary>
	public static bool isNewUser;
	/// <summary>Set when the role's level goes up; the level-up notice clears it once shown.</summary>
	public static bool isShowLevelUpPanel;
	/// <summary>Set when a battle update raises maxWave; the level map plays its open effect and clears it.</summary>
	public static bool isNewNormalWaveOpened;
	/// <summary>Set when a battle update raises maxWaveEssence (a new special wave).</summary>
	public static bool isNewSpecialWaveOpened;
	public static bool isNewSpecialWaveOpenedNoticePlay;
	/// <summary>Set when the elite levels' function opens; the level map plays its open effect and clears it.</summary>
	public static bool isSpecialWaveFunctionOpened;
	/// <summary>The black market has goods (from its red point) and its function is open.</summary>
	public static bool isOpenBlackMarket;
	/// <summary>The server opened the black market at the end of a battle (GC_War_BlackMarketeer).</summary>
	public static bool isFightOverOpenBlackMarket;

	/// <summary>System broadcasts in arrival order; curPlaySystemBroadcastIndex is the next one to queue.</summary>
	public static List<Broadcast> systemBroadcastList = new List<Broadcast>();
	public static int curPlaySystemBroadcastIndex;
	/// <summary>Server time (ms) at which UpdateLouder asks for the system broadcasts; -1 when none is waiting.</summary>
	private static long louderRequestAt = -1;

	/// <summary>The heroes the role has set for PVE and for PVP, as GC_Role_PveHero / GC_Role_PvpHero sent them.</summary>
	public static List<RoleHeroBean> pveRoleHeroList = new List<RoleHeroBean>();
	public static List<RoleHeroBean> pvpRoleHeroList = new List<RoleHeroBean>();
	/// <summary>The last login-time (anti-addiction) reply.</summary>
	public static GC_Get_LoginTime_Msg wallowTimeMsg;

	private static long physicalRecoverFrom;
	private static long energyRecoverFrom;

	private static HashSet<int> openedFunctionIds = new HashSet<int>();
	private static List<int> owendHeroIds = new List<int>();

	public static void SetRoleInfo(GC_Loading_Role_Msg msg)
	{
		roleInfoData = msg;
		DynamicDataCenter.ReceiveData(EmDataType.PLAYERINFO, msg);
	}

	/// <summary>New base info; a higher level than before marks the level-up notice as due.</summary>
	public static void UpdataRoleBaseMsg(GC_Update_Role_Msg msg)
	{
		RoleInfoBean old = roleInfoData.roleInfoBean;
		if (old != null && msg.roleInfoBean.lv > old.lv)
		{
			isShowLevelUpPanel = true;
		}
		roleInfoData.roleInfoBean = msg.roleInfoBean;
		DynamicDataCenter.ReceiveData(EmDataType.PLAYERINFO, msg);
	}

	public static void UpdataRoleResourceMsg(GC_Update_RoleRes_Msg msg)
	{
		roleInfoData.roleResBean = msg.roleResBean;
		DynamicDataCenter.ReceiveData(EmDataType.PLAYERINFO, msg);
	}

	/// <summary>New battle progress; a higher maxWave or maxWaveEssence flags the newly opened wave.</summary>
	public static void UpdataRoleBattleMsg(GC_Update_RoleWar_Msg msg)
	{
		RoleWarBean old = roleInfoData.roleWarBean;
		if (old != null)
		{
			if (msg.roleWarBean.maxWave > old.maxWave)
			{
				isNewNormalWaveOpened = true;
			}
			if (msg.roleWarBean.maxWaveEssence > old.maxWaveEssence)
			{
				isNewSpecialWaveOpened = true;
				isNewSpecialWaveOpenedNoticePlay = true;
			}
		}
		roleInfoData.roleWarBean = msg.roleWarBean;
		DynamicDataCenter.ReceiveData(EmDataType.PLAYERINFO, msg);
	}

	public static int GetLevel()
	{
		return roleInfoData.roleInfoBean.lv;
	}

	public static void UpdateRoleName(string name)
	{
		roleInfoData.roleInfoBean.name = name;
		DynamicDataCenter.ReceiveData(EmDataType.PLAYERINFO);
	}

	/// <summary>The full list of opened functions, sent when entering the game; it replaces what was known.</summary>
	public static void OnOpenedFunctionDataReceived(GC_Load_OpenFunction_Msg msg)
	{
		openedFunctionIds.Clear();
		foreach (OpenFunctionBean bean in msg.openFunctionList)
		{
			openedFunctionIds.Add(bean.openFunctionId);
		}
	}

	/// <summary>Functions opened just now are added to those already open.</summary>
	public static void OnNewFunctionOpened(GC_Update_OpenFunction_Msg msg)
	{
		foreach (OpenFunctionBean bean in msg.openFunctionList)
		{
			openedFunctionIds.Add(bean.openFunctionId);
			if (bean.openFunctionId == (int)EmFunctionID.EmFuncBattleSpecial)
			{
				isSpecialWaveFunctionOpened = true;
			}
		}
		DynamicDataCenter.ReceiveData(EmDataType.NEW_FUNCTION_OPEN, msg);
	}

	public static bool IsFunctionOpened(int functionId)
	{
		return openedFunctionIds.Contains(functionId);
	}

	public static bool IsFunctionOpened(FUN_TYPE functionId)
	{
		return IsFunctionOpened((int)functionId);
	}

	public static bool IsFunctionOpened(EmFunctionID functionId)
	{
		return IsFunctionOpened((int)functionId);
	}

	/// <summary>
	/// True when the function is open; otherwise its "not open yet" tip (clickTips) pops up and the
	/// answer is false. bfly is passed to the tip as it is.
	/// </summary>
	public static bool IsFunctionOpenedAndShowTips(int functionId, bool bfly = true)
	{
		if (IsFunctionOpened(functionId))
		{
			return true;
		}
		NewFunctionTemplateVO vo = NewFunctionTemplateVODataCenter.GetTemplateVO(functionId, false);
		if (vo != null)
		{
			UIPopTipsManager.PopText(StormLocalization.Get(vo.clickTips), bfly);
		}
		return false;
	}

	public static bool IsFunctionOpenedAndShowTips(EmFunctionID functionId, bool bfly = true)
	{
		return IsFunctionOpenedAndShowTips((int)functionId, bfly);
	}

	/// <summary>
	/// When the server opened the black market at the end of a battle, its open tip is shown once,
	/// if the function is open and not switched off by GM.
	/// </summary>
	public static void CheckIsShowBlackMarket()
	{
		if (!isFightOverOpenBlackMarket)
		{
			return;
		}
		isFightOverOpenBlackMarket = false;
		if (IsFunctionOpened(FunctionOpenDefine.FunID_BlackMarket) && !FunctionOpenMgr.CheckFunctionOffByGM(FunctionOpenDefine.FunID_BlackMarket))
		{
			UIPanelManagerLocal.instance.OpenPanel(UIPanelDefine.BlackMarketOpenPromptPanel);
		}
	}

	/// <summary>A function's button is shown from its functionShowLv on, open or not.</summary>
	public static bool IsFunctionShowed(int functionId)
	{
		NewFunctionTemplateVO vo = NewFunctionTemplateVODataCenter.GetTemplateVO(functionId, false);
		return vo != null && GetLevel() >= vo.functionShowLv;
	}

	/// <summary>The privileges of the role's VIP level; rows start at 1 for VIP level 0.</summary>
	public static VipPrivilegeTemplateVO GetVipPrivilegeTemplateVo()
	{
		return VipPrivilegeTemplateVODataCenter.GetTemplateVO(roleInfoData.roleInfoBean.vipLv + 1, true);
	}

	/// <summary>
	/// Asks for the system broadcasts after delay ms (hornrequesttime when none is given); a
	/// request already waiting is replaced. reason only goes to the log.
	/// </summary>
	public static void RequestLouder(string reason, int delay = -1)
	{
		if (delay < 0)
		{
			delay = constantTemplateVODataCenter.GetTemplateVO(1, true).hornrequesttime;
		}
		TDDebug.LogXiaoLaba("RequestLouder: " + reason, DebugLevel.Info);
		louderRequestAt = SystemDataCenter.GetServerTime() + delay;
	}

	/// <summary>Runs every frame: sends the waiting broadcast request once its time has come.</summary>
	public static void UpdateLouder()
	{
		if (louderRequestAt < 0 || SystemDataCenter.GetServerTime() < louderRequestAt)
		{
			return;
		}
		louderRequestAt = -1;
		BroadcastCGMessage.CG_Get_SystemBroadcastList(false);
	}

	/// <summary>
	/// The account is bound now: the role no longer counts as a guest login, and the bound account
	/// is saved as the one to log in with next time.
	/// </summary>
	public static void OnBindAccountOK()
	{
		LevelManagerLogin.isYKLogin = false;
		LevelManagerLogin.SavePlayerPrefs();
	}

	public static void RefreshRolePveHero(GC_Role_PveHero_Msg msg)
	{
		pveRoleHeroList = msg.roleHeroList;
	}

	public static void RefreshRolePvpHero(GC_Role_PvpHero_Msg msg)
	{
		pvpRoleHeroList = msg.roleHeroList;
	}

	public static void UpdateWallonTime(GC_Get_LoginTime_Msg msg)
	{
		wallowTimeMsg = msg;
	}

	public static void UpdateRoleStrengthEnergyInfo(PhysicalInfo info)
	{
		strengthEnergyInfo = info;
		physicalRecoverFrom = energyRecoverFrom = SystemDataCenter.GetServerTime();
		DynamicDataCenter.ReceiveData(EmDataType.PLAYER_STRENGTH_ENERY, info);
	}

	/// <summary>
	/// Runs every frame: below the level's cap, strength and energy each come back one point every
	/// physicalRecoverTime / energyRecoverTime ms, counted from the last server update.
	/// </summary>
	public static void UpdateStrengthEnergy()
	{
		if (strengthEnergyInfo == null || roleInfoData.roleInfoBean == null)
		{
			return;
		}
		PlayerExpTemplateVO expVO = PlayerExpTemplateVODataCenter.GetTemplateVO(GetLevel(), false);
		constantTemplateVO constVO = constantTemplateVODataCenter.GetTemplateVO(1, false);
		if (expVO == null || constVO == null)
		{
			return;
		}
		long now = SystemDataCenter.GetServerTime();
		bool changed = Recover(ref strengthEnergyInfo.physical, expVO.physical, constVO.physicalRecoverTime, ref physicalRecoverFrom, now);
		changed |= Recover(ref strengthEnergyInfo.energy, expVO.energy, constVO.energyRecoverTime, ref energyRecoverFrom, now);
		if (changed)
		{
			DynamicDataCenter.ReceiveData(EmDataType.PLAYER_STRENGTH_ENERY, strengthEnergyInfo);
		}
	}

	private static bool Recover(ref int value, int cap, int interval, ref long from, long now)
	{
		if (value >= cap || interval <= 0)
		{
			from = now;
			return false;
		}
		long points = (now - from) / interval;
		if (points <= 0)
		{
			return false;
		}
		int gained = (int)System.Math.Min(points, cap - value);
		value += gained;
		from += gained * (long)interval;
		return true;
	}

	/// <summary>Hero ids ever owned, in the order they were first gained; new ones are appended.</summary>
	public static void OnReceiveOwendHeroMsg(GC_Show_Obtain_HeroIds_Msg msg)
	{
		foreach (int heroId in msg.heroIdList)
		{
			if (!owendHeroIds.Contains(heroId))
			{
				owendHeroIds.Add(heroId);
			}
		}
	}

	public static List<int> GetOwendHeroIds()
	{
		return owendHeroIds;
	}

	public static bool CheckHeroIsOwend(int heroId)
	{
		return owendHeroIds.Contains(heroId);
	}

	/// <summary>The order in which a hero was first gained, or -1 when it never was.</summary>
	public static int GetGetHeroIndex(int heroId)
	{
		return owendHeroIds.IndexOf(heroId);
	}

	public static void RemoveAllDatas()
	{
		roleInfoData = new GC_Loading_Role_Msg();
		strengthEnergyInfo = null;
		openedFunctionIds.Clear();
		owendHeroIds.Clear();
		systemBroadcastList.Clear();
		curPlaySystemBroadcastIndex = 0;
		louderRequestAt = -1;
		pveRoleHeroList = new List<RoleHeroBean>();
		pvpRoleHeroList = new List<RoleHeroBean>();
		wallowTimeMsg = null;
		isShowLevelUpPanel = false;
		isNewNormalWaveOpened = false;
		isNewSpecialWaveOpened = false;
		isNewSpecialWaveOpenedNoticePlay = false;
		isSpecialWaveFunctionOpened = false;
		isOpenBlackMarket = false;
		isFightOverOpenBlackMarket = false;
	}
}
