using System.Collections.Generic;

/// <summary>
/// The daily competition as the contest replies describe it: the stage and round it is in
/// (GC_Get_ContestStatus), the main screen's info (GC_Get_MainContestInfo), the player's sign-up,
/// bets and buff, the knockout brackets and the day's winner. Each reply is kept as it came and
/// passed on to the competition screens under its Competition_* data type.
/// </summary>
public class CompetitionDataCenter
{
	public static GC_Get_ContestStatus_Msg contestStatus;
	public static GC_Get_MainContestInfo_Msg mainMsg;
	public static GC_Select_Buff_Msg buffDataMsg;
	public static GC_TopOne_Info_Msg topOneMsg;
	public static GC_Get_SelfScheduleInfo_Msg myBattleInfoToday;
	public static GC_Get_SelfContest_Msg myYestordayData;
	public static List<ContestRoleInfo> top3RoleInfoList = new List<ContestRoleInfo>();
	public static List<ContestBattleInfo> CurKnockoutResoult = new List<ContestBattleInfo>();
	public static List<ContestBattleInfo> histroyEliminateInfoList = new List<ContestBattleInfo>();
	public static List<ContestRoleInfo> betRoleInfoList = new List<ContestRoleInfo>();
	/// <summary>Bets placed today, as each GC_Contest_Betting confirmed them.</summary>
	/// <summary>Bets used today.</summary>
	public static int bettingCount;
	/// <summary>The last bet reply was a success (feedback 1000).</summary>
	public static bool BetRoleSuccess;
	public static bool HasSignUp;
	/// <summary>The team group the sign-up request names.</summary>
	public static int signupIndex;
	public static bool isMeetCondition;
	/// <summary>Set while a competition battle record is replayed; the result screen returns to the competition panel.</summary>
	public static bool isInPvpRecordShow;
	/// <summary>The competition panel tab the replay returns to.</summary>
	public static int reviewbackTab;
	/// <summary>The panel was asked for before any competition data had arrived.</summary>
	public static bool isOpenningPanel;

	private static long statusReceivedAt;

	public static EmCompetitionStatus Status
	{
		get { return contestStatus == null ? EmCompetitionStatus.NONE : (EmCompetitionStatus)contestStatus.status; }
	}

	public static int RoundNum
	{
		get { return contestStatus == null ? 0 : contestStatus.round; }
	}

	/// <summary>
	/// Title of the current contest state, looked up under "Competition_Status_" plus the status
	/// number, with the round filled into {0}.
	/// </summary>
	public static string GetCurFightstateDes()
	{
		return string.Format(StormLocalization.Get("Competition_Status_" + (int)Status), RoundNum);
	}

	/// <summary>Both the main info and the status have arrived.</summary>
	public static bool HasDataInfo()
	{
		return mainMsg != null && contestStatus != null;
	}

	public static void ReceiveStatusData(GC_Get_ContestStatus_Msg msg)
	{
		contestStatus = msg;
		statusReceivedAt = SystemDataCenter.GetServerTime();
		DynamicDataCenter.ReceiveData(EmDataType.Competition_Status, msg);
		OpenAskedPanel();
	}

	/// <summary>
	/// Opens the panel asked for before the data had come (isOpenningPanel) once both the main info
	/// and the status are in, on the betting page for a signed-up player outside settlement and
	/// betting buff, as the openers do when the data is there.
	/// </summary>
	static void OpenAskedPanel()
	{
		if (!isOpenningPanel || !HasDataInfo())
			return;
		isOpenningPanel = false;
		int pageIndex = HasSignUp && Status != EmCompetitionStatus.CONTEST_STATUS_BEGIN_SETTLEMENT && Status != EmCompetitionStatus.CONTEST_STATUS_BETTING_BUFF ? 1 : 0;
		UIPanelManagerLocal.instance.OpenPanel(UIPanelDefine.CompetitionPanel, pageIndex);
	}

	/// <summary>Milliseconds left in the current stage, counted down from when the status arrived.</summary>
	public static long GetCountDownTime()
	{
		if (contestStatus == null)
			return 0;
		long left = contestStatus.countDownTime - (SystemDataCenter.GetServerTime() - statusReceivedAt);
		return left > 0 ? left : 0;
	}

	public static void SetMainCompetitionInfo(GC_Get_MainContestInfo_Msg msg)
	{
		mainMsg = msg;
		HasSignUp = msg.isSignup == 1;
		DynamicDataCenter.ReceiveData(EmDataType.Competition_SignState, msg);
		OpenAskedPanel();
	}

	public static void ReceiveSignUpState(GC_ContestSignup_Msg msg)
	{
		HasSignUp = msg.feedback == 1000;
		DynamicDataCenter.ReceiveData(EmDataType.Competition_SignState, msg);
	}

	public static void SetTop3RoleInfo(GC_Get_HistroyHigh_Msg msg)
	{
		top3RoleInfoList = msg.top3RoleInfoList;
		DynamicDataCenter.ReceiveData(EmDataType.Competition_YesterdayTop3, msg);
	}

	public static void ReceiveKnockoutResoult(GC_Get_Eliminate_Msg msg)
	{
		CurKnockoutResoult = msg.eliminateInfoList;
		DynamicDataCenter.ReceiveData(EmDataType.Competition_TodayKnockout, msg);
	}

	public static void SetHistroyEliminateInfoList(GC_Get_LastContest_Msg msg)
	{
		histroyEliminateInfoList = msg.histroyEliminateInfoList;
		DynamicDataCenter.ReceiveData(EmDataType.Competition_HistoryKnockout, msg);
	}

	public static void SetMyBattleInfoToday(GC_Get_SelfScheduleInfo_Msg msg)
	{
		myBattleInfoToday = msg;
		DynamicDataCenter.ReceiveData(EmDataType.Competition_MyBattleData, msg);
	}

	public static void SetMyYestordayData(GC_Get_SelfContest_Msg msg)
	{
		myYestordayData = msg;
		DynamicDataCenter.ReceiveData(EmDataType.Competition_MyHistory, msg);
	}

	public static void ReceiveBettingList(GC_Get_SignupRoleList_Msg msg)
	{
		betRoleInfoList = msg.signupRoleInfo;
		bettingCount = msg.bettingCount;
		DynamicDataCenter.ReceiveData(EmDataType.Competition_BetRoleInfo, msg);
	}

	public static void ReceiveBettingState(GC_Contest_Betting_Msg msg)
	{
		BetRoleSuccess = msg.feedback == 1000;
		if (BetRoleSuccess)
		{
			bettingCount = msg.bettingCount;
		}
		DynamicDataCenter.ReceiveData(EmDataType.Competition_BetStatus, msg);
	}

	/// <summary>What the player has bet on one role, from the role's bets in the signup list (as its
	/// row shows them; a bet asks for the list again): bet type 2 in diamonds, type 1 in coins.</summary>
	public static void GetMyBetOnOneRole(long roleKey, out int diamond, out int coin)
	{
		diamond = 0;
		coin = 0;
		foreach (ContestRoleInfo role in betRoleInfoList)
		{
			if (role.roleKey != roleKey)
				continue;
			foreach (ContestBetting bet in role.betting)
			{
				if (bet.bettype == (int)CompetitionBetItemCtrl.BetType.ADVANCE_BET)
					diamond += bet.bettingCount;
				else if (bet.bettype == (int)CompetitionBetItemCtrl.BetType.COMMON_BET)
					coin += bet.bettingCount;
			}
		}
	}

	public static void ReceiveBuffData(GC_Select_Buff_Msg msg)
	{
		buffDataMsg = msg;
		DynamicDataCenter.ReceiveData(EmDataType.Competition_Buff, msg);
	}

	/// <summary>
	/// Tip text of a buff, in the wording of the buff page: "+" for library 1, "-" otherwise, and
	/// buffId shown divided by 100. Empty when the buff has no template.
	/// </summary>
	public static string GetBuffTips(int buffID)
	{
		CompetitionBuffTemplateVO vo = CompetitionBuffTemplateVODataCenter.GetTemplateVO(buffID, true);
		if (vo == null)
			return string.Empty;
		return string.Format(StormLocalization.Get(CompetitionBuffPanel.buffContentLocalLiztion),
			vo.libraryId == 1 ? "+" : "-", (vo.buffId / 100.0).ToString("F2"));
	}

	public static void ReceiveTopOneData(GC_TopOne_Info_Msg msg)
	{
		topOneMsg = msg;
	}

	/// <summary>The player is one of the eight in today's knockout bracket.</summary>
	public static bool AmIInTop8()
	{
		long myKey = RoleDataCenter.roleInfoData.roleInfoBean.roleKey;
		foreach (ContestBattleInfo battle in CurKnockoutResoult)
		{
			foreach (ContestRoleInfo role in battle.contestRoleList)
			{
				if (role.roleKey == myKey)
					return true;
			}
		}
		return false;
	}
}
