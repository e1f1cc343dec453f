using System.Collections.Generic;

/// <summary>
/// Daily instances: which kinds are open today (GC_WarDaily_Info), the attempts left per kind
/// (SubCustomsCountData from GC_WarDaily_ChallengeTimes), what each wave has been passed with, the
/// instance being played and the heroes shown on it.
/// </summary>
public class DailyInstanceDataCenter
{
	public static GC_WarDaily_Info_Msg openStatus;
	public static GC_WarDaily_Show_Hero_Msg warDailyShowHeroMsg;
	/// <summary>The instance chosen for the next fight or sweep.</summary>
	public static DailyInstanceTemplateVO curInstance;
	/// <summary>The chosen instance's stage within its kind, as the sweep result shows it.</summary>
	public static int stage;
	public static List<HeroXYInfo> warDailyAllFormationList = new List<HeroXYInfo>();

	private static Dictionary<int, SubCustomsCountData> subCustomsCounts = new Dictionary<int, SubCustomsCountData>();
	private static List<WarDailyPvp> warDailyWaveInfoList = new List<WarDailyPvp>();

	/// <summary>The daily instance panel, opened before the open kinds were known, is shown again with them.</summary>
	public static void ReceiveOpenStatus(GC_WarDaily_Info_Msg msg)
	{
		openStatus = msg;
		UIDailyInstancePanel panel = UIPanelManagerLocal.instance.TryGetPanel(UIPanelDefine.DailyInstance) as UIDailyInstancePanel;
		if (panel != null && panel.isUIActive)
		{
			panel.RefreshPanel();
		}
	}

	/// <summary>The counts arrive one kind at a time and are kept per kind (customsId).</summary>
	public static void ReceiveChallegeTimes(GC_WarDaily_ChallengeTimes_Msg msg)
	{
		subCustomsCounts[msg.SubCustoms.customsId] = msg.SubCustoms;
		DynamicDataCenter.ReceiveData(EmDataType.DAILY_INSTANCE_CHALLEGE_TIME, msg);
	}

	/// <summary>The counts of one kind; a kind not heard of yet has nothing left.</summary>
	public static SubCustomsCountData GetSubCustomsCountData(int instanceType)
	{
		SubCustomsCountData data;
		if (subCustomsCounts.TryGetValue(instanceType, out data))
		{
			return data;
		}
		data = new SubCustomsCountData();
		data.customsId = instanceType;
		return data;
	}

	/// <summary>Attempts a day for the role's VIP level (VIP rows start at 1 for level 0).</summary>
	public static int DailyInstanceAllTimes(int instanceType)
	{
		VipPrivilegeTemplateVO vo = VipPrivilegeTemplateVODataCenter.GetTemplateVO(RoleDataCenter.roleInfoData.roleInfoBean.vipLv + 1, true);
		return vo == null ? 0 : vo.dailyInstance;
	}

	public static void ReceiveWarDailyWaveInfoList(GC_WarDaily_ChallengeTimes_Msg msg)
	{
		warDailyWaveInfoList = msg.WaveInfoList;
	}

	/// <summary>One wave's record replaces the one kept for the same wave, or is added.</summary>
	public static void UpdateWarDailyWaveInfoList(GC_Update_WarDailyPvp_Msg msg)
	{
		WarDailyPvp update = msg.WaveInfoList;
		for (int i = 0; i < warDailyWaveInfoList.Count; i++)
		{
			if (warDailyWaveInfoList[i].waveId == update.waveId)
			{
				warDailyWaveInfoList[i] = update;
				return;
			}
		}
		warDailyWaveInfoList.Add(update);
	}

	public static WarDailyPvp GetWarDailyWaveInfo(int waveId)
	{
		foreach (WarDailyPvp info in warDailyWaveInfoList)
		{
			if (info.waveId == waveId)
			{
				return info;
			}
		}
		return null;
	}

	public static void SetInstance(DailyInstanceTemplateVO instance)
	{
		curInstance = instance;
	}

	/// <summary>
	/// Takes the line-up saved for the daily instances ("DailyInstanceTag") as the placed heroes,
	/// positions 1-based in saved order, and hands it to the server for this kind unless loadOnly.
	/// </summary>
	public static void LoadXYHeroFromPlayerprefs(int instanceType, bool loadOnly = false)
	{
		warDailyAllFormationList = new List<HeroXYInfo>();
		long[] heroKeys = CommonFormation.LoadFormation("DailyInstanceTag");
		if (heroKeys != null)
		{
			for (int i = 0; i < heroKeys.Length; i++)
			{
				HeroXYInfo xyInfo = new HeroXYInfo();
				xyInfo.key = heroKeys[i];
				xyInfo.coordId = i + 1;
				warDailyAllFormationList.Add(xyInfo);
			}
		}
		if (!loadOnly)
		{
			WarDailyCGMessage.CG_WarDaily_Hero_In(instanceType, warDailyAllFormationList);
		}
	}

	public static int GetCurrentInstanceType()
	{
		return curInstance == null ? 0 : curInstance.instanceType;
	}

	public static void RecevieChallege(GC_WarDaily_Challenge_Msg msg)
	{
		DynamicDataCenter.ReceiveData(EmDataType.DAILY_INSTANCE_CHALLEGE, msg);
	}

	public static void ReceiveHeroIn(GC_WarDaily_Hero_In_Msg msg)
	{
		DynamicDataCenter.ReceiveData(EmDataType.DAILY_INSTANCE_HERO_IN, msg);
	}

	public static void ReceiveShowHero(GC_WarDaily_Show_Hero_Msg msg)
	{
		warDailyShowHeroMsg = msg;
		DynamicDataCenter.ReceiveData(EmDataType.DAILY_INSTANCE_SHOW_HERO, msg);
	}
}
