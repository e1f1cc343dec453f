/*
 * Static in-memory cache of battle-field progress for normal, elite and nightmare content, filled
 * from server messages and read by UI and other data centers. Set methods replace a whole cache
 * from a full message, Update methods merge single entries by id, and most of them then call
 * DynamicDataCenter.ReceiveData so listeners refresh, sometimes followed by a RedPointManager
 * check. Normal progress is kept per level in battleFieldLevelInfoList, keyed by levelId = waveId
 * / 100. Elite and nightmare progress is kept in flat wave lists. Missing level data is requested
 * through IsExistLevelInfo, and the reply arrives in SetBattleFieldLevelInfo, which also starts
 * the first battle if StartFirstBattle asked for it earlier.
 */
using System.Collections.Generic;
using UnityEngine;

public class BattleFieldDataCenter
{
	/// <summary>
	/// Highest wave slot inside one level. Wave ids are built as levelId * 100 + slot, so slots
	/// 1..20 are scanned by the star and open-wave lookups.
	/// </summary>
	public const int NORMAL_WAVE_MAX = 20;
	/// <summary>
	/// Wave slots (waveId % 100) at or above this value are left out of normal star totals, and
	/// UpdateWaveInfo does not create a level for them.
	/// </summary>
	public const int ELITE_WAVE_ID = 51;
	public const int NIGHTMARE_WAVE_ID = 61;
	public const int AWARD_WAVE_ID = 71;

    public static int CurPVPCheckWaveID = 0;

	/// <summary>
	/// Reset to null by RemoveAllDatas. Nothing else in this class assigns it.
	/// </summary>
	public static GC_War_End_Msg battleJieSuanMsg = null;

	/// <summary>
	/// Per-level normal progress, keyed by levelId. UpdateWaveInfo, GetWaveStateInfo and
	/// SetWaveStateInfo can add entries or waves to it on their own, not only the server reply.
	/// </summary>
	public static Dictionary<int, GC_War_Info_Msg> battleFieldLevelInfoList = new Dictionary<int, GC_War_Info_Msg>();
	public static List<WaveLevelInfo> normalBattleInfoList = new List<WaveLevelInfo>();
	public static List<WaveInfo> eliteBattleFieldList = new List<WaveInfo>();
	public static List<WaveInfo> nightmareBattleFieldList = new List<WaveInfo>();

	public static List<EliteWaveGiftInfo> eliteWaveGiftList = new List<EliteWaveGiftInfo>();
	public static List<EliteWaveGiftInfo> nightmareWaveGiftList = new List<EliteWaveGiftInfo>();
	public static List<WarFirstKillInfo> eliteFirstKillList = new List<WarFirstKillInfo>();
	public static List<WarFirstKillInfo> nightmareFirstKillList = new List<WarFirstKillInfo>();
	/// <summary>
	/// Written only by UpdateWaveInfo, and only when an already cached wave gains stars; it keeps
	/// the wave id and the star gain.
	/// </summary>
	public static int getMoreStarWaveID = 0;
	public static int getMoreStarNum = 0;
	/// <summary>
	/// Written through UpdateMaxFightCountInfo from the full-info messages, one id/count pair per
	/// difficulty.
	/// </summary>
	public static int maxFightNormalWaveId = 0;
	public static int fightNormalNum = 0;
	public static int maxFightEliteWaveId = 0;
	public static int fightEliteNum = 0;
	public static int maxFightNightmareWaveId = 0;
	public static int fightNightmareNum = 0;
	public static int unlockedMaxWaveId;
	public static List<int> starRewardGotIds;

	/// <summary>
	/// Set by StartFirstBattle while level 101 is still being fetched; SetBattleFieldLevelInfo
	/// consumes and clears it.
	/// </summary>
	private static bool isStartFirstBattle = false;

    /// <summary>
    /// Clears the cached progress and pending requests so a new session starts empty, then drops
    /// the registered data and callbacks for the level-info type.
    /// </summary>
    static public void RemoveAllDatas()
    {
        BattleFieldDataCenter.CurPVPCheckWaveID = 0;
	    battleJieSuanMsg = null;

        Debug.Log("Clear GC_War_End!");

        battleFieldLevelInfoList.Clear();
        normalBattleInfoList.Clear();
        eliteBattleFieldList.Clear();
        nightmareBattleFieldList.Clear();
        requiringLevelList.Clear();
        isStartFirstBattle = false;
        eliteWaveGiftList.Clear();
        nightmareWaveGiftList.Clear();
        eliteFirstKillList.Clear();
        nightmareFirstKillList.Clear();

        maxFightNormalWaveId = 0;
        fightNormalNum = 0;
        maxFightEliteWaveId = 0;
        fightEliteNum = 0;
        maxFightNightmareWaveId = 0;
        fightNightmareNum = 0;

        DynamicDataCenter.RemoveDataAndRelatedCallBack(EmDataType.BATTLE_FIELD_LEVEL_INFO);
    }

    static public void SetNormalBattleInfo(GC_War_Level_Msg msg)
	{
		// Keeps the message's own list object, so later UpdateNormalBattleInfo calls edit that
		// same list.
		normalBattleInfoList = msg.WaveInfoList;
		DynamicDataCenter.ReceiveData(EmDataType.BATTLE_FIELD_LEVEL_INFO);
	}

	static public void UpdateNormalBattleInfo(WaveLevelInfo newInfo)
	{
		bool isContain = false;
		// Linear search by levelId. A match only has its star field overwritten; an unknown level
		// is appended as the given object.
		foreach (WaveLevelInfo info in normalBattleInfoList)
		{
			if (info.levelId == newInfo.levelId)
			{
				info.levelStar = newInfo.levelStar;
				isContain = true;
				break;
			}
		}
		if (!isContain)
		{
			normalBattleInfoList.Add(newInfo);
		}
		DynamicDataCenter.ReceiveData(EmDataType.BATTLE_FIELD_LEVEL_INFO);
	}

	static public void SetBattleFieldLevelInfo(GC_War_Info_Msg msg)
	{
        // The reply ends any outstanding request, so IsExistLevelInfo may ask for this level again
        // later if the entry is removed.
        requiringLevelList.Remove(msg.LevelId);

        // The indexer overwrites any earlier entry for the same level instead of throwing as Add
        // would.
        battleFieldLevelInfoList[msg.LevelId] = msg;

		//第一次进入战场立刻开始第一场
		if (isStartFirstBattle && msg.LevelId == 101)
		{
			FirstBattle();
			isStartFirstBattle = false;
		}

		UpdateMaxFightCountInfo(false, false, msg.maxWaveId, msg.fightNum);
		DynamicDataCenter.ReceiveData(EmDataType.BATTLE_FIELD_WAR_INFO);
        RedPointManager.BattleFieldCanGetStar();
    }

    static public void UpdateNormalFirstKillInfo(WarFirstKillInfo msg)
    {
        // Normal first-kill records live inside the level entry, found from waveId / 100; for
        // example wave 10105 belongs to level 101. If that level is not cached, the record is
        // dropped.
        int levelId = msg.waveId / 100;
        if (battleFieldLevelInfoList.ContainsKey(levelId))
        {
            GC_War_Info_Msg info = battleFieldLevelInfoList[levelId];
            for (int i = 0; i < info.warFirstKillInfoList.Count; i++)
            {
                // An existing record only gets its roleName replaced. The passed object is added
                // only when no record has the same waveId.
                if (msg.waveId == info.warFirstKillInfoList[i].waveId)
                {
                    info.warFirstKillInfoList[i].roleName = msg.roleName;
                    return;
                }
            }
            info.warFirstKillInfoList.Add(msg);
        }
    }

	static public void SetEliteBattleInfo(GC_War_Xtreme_Info_Msg msg)
	{
		// All three elite lists are taken by reference from the message, replacing whatever was
		// cached before.
		eliteBattleFieldList = msg.WaveInfoList;
		RedPointManager.GetInstance().BattleWaveSpacialCanFight();
		eliteWaveGiftList = msg.eliteWaveGiftList;
		eliteFirstKillList = msg.warFirstKillInfoList;
		// isElite true selects the elite counters in UpdateMaxFightCountInfo.
		UpdateMaxFightCountInfo(true,false,msg.maxWaveId,msg.fightNum);
		DynamicDataCenter.ReceiveData(EmDataType.BATTLE_FIELD_LEVEL_INFO);
	}

	static public void UpdateEliteBattleInfo(List<WaveInfo> specialInfo)
	{
		// An empty cache adopts the incoming list as is. Otherwise each wave is merged by id, so
		// waves missing from the update are kept.
		if (eliteBattleFieldList.Count > 0)
		{
			foreach (WaveInfo info in specialInfo)
			{
				UpdateSpecialBattleWaveInfoSingle(info);
			}
		}
		else
		{
			eliteBattleFieldList = specialInfo;
		}
		DynamicDataCenter.ReceiveData(EmDataType.BATTLE_FIELD_LEVEL_INFO);
		RedPointManager.GetInstance().BattleWaveSpacialCanFight();
	}

	/// <summary>
	/// Despite the generic name, this works only on the elite list: it replaces the entry with the
	/// same waveId or appends a new one.
	/// </summary>
	static public void UpdateSpecialBattleWaveInfoSingle(WaveInfo specialInfo)
	{
		bool isContain = false;
		for (int i = 0; i < eliteBattleFieldList.Count; i++)
		{
			if (eliteBattleFieldList[i].waveId == specialInfo.waveId)
			{
				eliteBattleFieldList[i] = specialInfo;
				isContain = true;
				break;
			}
		}
		if (!isContain)
		{
			eliteBattleFieldList.Add(specialInfo);
		}
	}

	/// <summary>
	/// Merges gifts by chapterId even when the cache is empty, unlike the nightmare version, which
	/// adopts the incoming list in that case.
	/// </summary>
	static public void UpdateEliteWaveGiftInfo(List<EliteWaveGiftInfo> msg)
	{
		foreach (var item in msg)
		{
			bool isContain = false;
			for (int i = 0; i < eliteWaveGiftList.Count; i++)
			{
				if (eliteWaveGiftList[i].chapterId == item.chapterId)
				{
					eliteWaveGiftList[i] = item;
					isContain = true;
					break;
				}
			}
			if (!isContain)
			{
				eliteWaveGiftList.Add(item);
			}
		}

		DynamicDataCenter.ReceiveData(EmDataType.BATTLE_FIELD_LEVEL_INFO);
	}

	/// <summary>
	/// Replace-or-append by waveId. No ReceiveData call follows, so listeners are not told about
	/// the change.
	/// </summary>
	static public void UpdateEliteFirstKillInfo(WarFirstKillInfo msg)
	{
		bool isContain = false;
		for (int i = 0; i < eliteFirstKillList.Count; i++)
		{
			if (eliteFirstKillList[i].waveId == msg.waveId)
			{
				eliteFirstKillList[i] = msg;
				isContain = true;
				break;
			}
		}
		if (!isContain)
		{
			eliteFirstKillList.Add(msg);
		}
	}

	static public void SetNightmareBattleInfo(GC_War_HardWave_Info_Msg msg)
	{
		nightmareBattleFieldList = msg.WaveInfoList;
		nightmareWaveGiftList = msg.hardWaveGiftList;
		nightmareFirstKillList = msg.warFirstKillInfoList;
		// isNightmare is only checked when isElite is false, so this writes the nightmare
		// counters.
		UpdateMaxFightCountInfo(false,true, msg.maxWaveId, msg.fightNum);
		DynamicDataCenter.ReceiveData(EmDataType.BATTLE_FIELD_LEVEL_INFO);
		RedPointManager.GetInstance().BattleWaveNightmareCanFight();
	}
	static public void UpdateNightmareBattleInfo(List<WaveInfo> specialInfo)
	{
		if (nightmareBattleFieldList.Count > 0)
		{
			foreach (WaveInfo info in specialInfo)
			{
				UpdateNightmareBattleWaveInfoSingle(info);
			}
		}
		else
		{
			nightmareBattleFieldList = specialInfo;
		}
		DynamicDataCenter.ReceiveData(EmDataType.BATTLE_FIELD_LEVEL_INFO);
		RedPointManager.GetInstance().BattleWaveNightmareCanFight();
	}

	static public void UpdateNightmareBattleWaveInfoSingle(WaveInfo specialInfo)
	{
		bool isContain = false;
		for (int i = 0; i < nightmareBattleFieldList.Count; i++)
		{
			if (nightmareBattleFieldList[i].waveId == specialInfo.waveId)
			{
				nightmareBattleFieldList[i] = specialInfo;
				isContain = true;
				break;
			}
		}
		if (!isContain)
		{
			nightmareBattleFieldList.Add(specialInfo);
		}
	}

	static public void UpdateNightmareWaveGiftInfo(List<EliteWaveGiftInfo> msg)
	{
		// Same rule as the elite wave updates: adopt the list when empty, otherwise replace or
		// append per chapterId.
		if (nightmareWaveGiftList.Count > 0)
		{
			foreach (var item in msg)
			{
				bool isContain = false;
				for (int i = 0; i < nightmareWaveGiftList.Count; i++)
				{
					if (nightmareWaveGiftList[i].chapterId == item.chapterId)
					{
						nightmareWaveGiftList[i] = item;
						isContain = true;
						break;
					}
				}
				if (!isContain)
				{
					nightmareWaveGiftList.Add(item);
				}
			}
		}
		else
		{
			nightmareWaveGiftList = msg;
		}
			
		DynamicDataCenter.ReceiveData(EmDataType.BATTLE_FIELD_LEVEL_INFO);
	}

	/// <summary>
	/// Replace-or-append by waveId. As with the elite version, no notification is sent.
	/// </summary>
	static public void UpdateNightmareFirstKillInfo(WarFirstKillInfo msg)
	{
		bool isContain = false;
		for (int i = 0; i < nightmareFirstKillList.Count; i++)
		{
			if (nightmareFirstKillList[i].waveId == msg.waveId)
			{
				nightmareFirstKillList[i] = msg;
				isContain = true;
				break;
			}
		}
		if (!isContain)
		{
			nightmareFirstKillList.Add(msg);
		}
	}

	static public void UpdateNightmareStationInfo(GC_Update_StationedInfo_Msg msg)
	{
		// Nothing is cached here; the message is passed along to listeners of the station-info
		// type.
		DynamicDataCenter.ReceiveData(EmDataType.BATTLE_STATION_INFO, msg);
	}

	static public void UpdateNightmareStationGetReward(GC_QuickIncome_StationedInfo_Msg msg)
	{
		// Only replaces waves already in the nightmare list. Waves the cache does not hold are
		// ignored, not added.
		foreach (WaveInfo info in msg.WaveInfoList)
		{
			for (int i = 0,max = nightmareBattleFieldList.Count;i<max; i++)
			{
				if (info.waveId == nightmareBattleFieldList[i].waveId)
				{
					nightmareBattleFieldList[i] = info;
					break;
				}
			}
		}
		DynamicDataCenter.ReceiveData(EmDataType.BATTLE_STATION_GETREWARD);
	}

	/// <summary>
	/// Picks exactly one pair of counters. Elite wins if both flags are set, and normal is used
	/// when neither is set.
	/// </summary>
	static public void UpdateMaxFightCountInfo(bool isElite,bool isNightmare,int waveID,int fightcount)
	{
		if (isElite)
		{
			maxFightEliteWaveId = waveID;
			fightEliteNum = fightcount;
		}
		else if (isNightmare)
		{
			maxFightNightmareWaveId = waveID;
			fightNightmareNum = fightcount;
		}
		else
		{
			maxFightNormalWaveId = waveID;
			fightNormalNum = fightcount;
		}
	}

	static public void OnWaveReseted(WaveInfo msg, bool showTipText = true)
	{
        if (showTipText)
        {
            // The tip is shown before the template lookup, so it appears even if the wave id has
            // no template.
            UIPopTipsManager.PopText(StormLocalization.Get("FB_ResetOK"));
        }
        BattleNormalSetVO levelmsg = StaticDataCenter.GetBattleNormalTemplate(msg.waveId);
		if (levelmsg != null)
		{
			// Elite resets replace the list entry, which moves it to the end. This is done only if
			// the wave is already cached. Removing inside the foreach is followed at once by
			// break, so the enumerator is not advanced after the list changes.
			if (EnumCollection.IsElite(levelmsg))
			{
				foreach (WaveInfo wave in eliteBattleFieldList)
				{
					if (wave.waveId == msg.waveId)
					{
						eliteBattleFieldList.Remove(wave);
						eliteBattleFieldList.Add(msg);
						break;
					}
				}
			}
			else
			{
				// Non-elite resets copy four fields into the cached wave object in place, leaving
				// its other fields and its position unchanged. Nightmare templates fall into this
				// branch too.
				GC_War_Info_Msg temp;
				if (battleFieldLevelInfoList.TryGetValue(levelmsg.levelID, out temp))
				{
					foreach (WaveInfo wave in temp.WaveInfoList)
					{
						if (wave.waveId == msg.waveId)
						{
							wave.num = msg.num;
							wave.resetTimes = msg.resetTimes;
							wave.star = msg.star;
							wave.isPvp = msg.isPvp;
							break;
						}
					}
				}
			}
		}

		DynamicDataCenter.ReceiveData(EmDataType.BATTLE_FIELD_LEVEL_INFO);
        RedPointManager.BattleFieldCanGetStar();
	}


	/// <summary>
	/// Passes the message straight to listeners of the hero-in type; nothing is stored.
	/// </summary>
	static public void ReceiveGCWarHeroIn(GC_War_Hero_In_Msg msg)
	{
		DynamicDataCenter.ReceiveData(EmDataType.POST_HERO_IN, msg);
	}

	static public void UpdateLevelStarAlreadyGetStateInfo(GC_War_getReward_Msg msg)
	{
		// Marks the claimed gift as already received. If no gift with that id is cached, a new
		// gift is added with that state, so the claim is recorded either way.
		if (battleFieldLevelInfoList.ContainsKey(msg.LevelId))
		{
			GC_War_Info_Msg info = battleFieldLevelInfoList[msg.LevelId];
			bool isExsit = false;
			foreach (var item in info.GiftInfoList)
			{
				if (item.giftId == msg.rewardId)
				{
					item.state = (int)EmAwardState.ALREADY_GET;
					isExsit = true;
				}
			}
			if (!isExsit)
			{
				GiftInfo gift = new GiftInfo();
				gift.giftId = msg.rewardId;
				gift.state = (int)EmAwardState.ALREADY_GET;
				info.GiftInfoList.Add(gift);
			}

			BattleLevelInfoVO levelMsg = StaticDataCenter.GetBattleLevelInfoTemplate(msg.LevelId);

			// The reward panel is built only outside a battle and only when the level template
			// exists. The star state above is updated in both cases.
			if (levelMsg != null && !Main.IsInBattle())
			{
				string itemString = null;
				switch ((StarAwardLevel)msg.rewardId)
				{
					case StarAwardLevel.Level1:
						itemString = levelMsg.starGift1;
						break;
					case StarAwardLevel.Level2:
						itemString = levelMsg.starGift2;
						break;
					case StarAwardLevel.Level3:
						itemString = levelMsg.starGift3;
						break;
				}
				// The chosen gift string is split on '|' into entries. Each entry is split on ','
				// and its first three integers are passed to NewItem in order, so an entry with
				// fewer than three fields throws.
				var lines = itemString.Split(new char[] { '|' }, System.StringSplitOptions.RemoveEmptyEntries);
				CommonRewardPanel.Clear();
				for (int i = 0; i < lines.Length; i++)
				{
					var items = lines[i].Split(new char[] { ',' }, System.StringSplitOptions.RemoveEmptyEntries);
					CommonRewardPanel.NewItem(int.Parse(items[0]), int.Parse(items[1]), int.Parse(items[2]));
				}
                CommonRewardPanel.ShowList();
			}
		}
		

		DynamicDataCenter.ReceiveData(EmDataType.BATTLE_FIELD_LEVEL_INFO);
        RedPointManager.BattleFieldCanGetStar();
	}

	/// <summary>
	/// Returns 0 both for an unknown level and for a level with no stars, so callers cannot tell
	/// these apart.
	/// </summary>
	static public int GetNormalLevelStar(int levelID)
	{
		 foreach (WaveLevelInfo info in normalBattleInfoList)
		 {
			 if (info.levelId == levelID)
				 return info.levelStar;
		 }
		return 0;
	}

    /// <summary>
    /// Counts the template waves leveID*100+1, +2 and so on, stopping at the first missing one or
    /// after 20, and gives each 3 stars. For example, templates for 10101..10108 and none for 10109
    /// give 8 * 3 = 24.
    /// </summary>
    static public int GetNormalLevelTotalStar(int leveID)
    {
        int totalStar = 0;
        for (int i = 1; i <= NORMAL_WAVE_MAX; ++i)
        {
            BattleNormalSetVO waveTmpl = BattleNormalSetVODataCenter.GetTemplateVO(leveID * 100 + i, false);
            if (waveTmpl != null)
            {
                totalStar += 3;
            }
            else
            {
                break;
            }
        }
        return totalStar;
    }

	static public int GetEliteLevelStar(int waveID)
	{
		for (int i = 0; i < eliteBattleFieldList.Count; i++)
		{
			if (eliteBattleFieldList[i].waveId == waveID)
				return eliteBattleFieldList[i].star;
		}
		return 0;
	}

	/// <summary>
	/// Returns the cached elite object itself, so changes made by the caller go straight into the
	/// cache.
	/// </summary>
	static public WaveInfo GetSpecialBattleWaveInfoByID(int waveid)
	{
		for (int i = 0; i < eliteBattleFieldList.Count; i++)
		{
			if (eliteBattleFieldList[i].waveId == waveid)
			{
				return eliteBattleFieldList[i];
			}
		}
		return null;
	}

	static public int GetNightmareLevelStar(int waveID)
	{
		for (int i = 0; i < nightmareBattleFieldList.Count; i++)
		{
			if (nightmareBattleFieldList[i].waveId == waveID)
				return nightmareBattleFieldList[i].star;
		}
		return 0;
	}

	// 判断此英雄是否在里界滚雪球中
	static public bool IsThisHeroInNightmareStationByHeroKey(long heroKey)
	{
		foreach (WaveInfo info in nightmareBattleFieldList)
		{
			if (heroKey == info.stationedHeroKey)
			{
				return true;
			}
		}
		return false;
	}

	static public bool IsThisHeroInNightmareStationByHeroData(HeroData data)
	{
		// A null hero, including one that GetHeroDataByHeroId did not find, is treated as not
		// stationed.
		if (data == null)
			return false;
		return IsThisHeroInNightmareStationByHeroKey(data.heroServerData.key);
	}

	static public bool IsThisHeroInNightmareStationByHeroID(int heroID)
	{
		return IsThisHeroInNightmareStationByHeroData(HeroDataCenter.GetHeroDataByHeroId(heroID));
	}

	static public EliteWaveGiftInfo GetEliteWaveGiftInfo(int chapterID)
	{
		foreach (EliteWaveGiftInfo info in eliteWaveGiftList)
		{
			if (info.chapterId == chapterID)
			{
				return info;
			}
		}
		return null;
	}

	static public EliteWaveGiftInfo GetNightmareWaveGiftInfo(int chapterID)
	{
		foreach (EliteWaveGiftInfo info in nightmareWaveGiftList)
		{
			if (info.chapterId == chapterID)
			{
				return info;
			}
		}
		return null;
	}

	/// <summary>
	/// Sums levelStar over every entry in normalBattleInfoList, across all chapters.
	/// </summary>
	static public int GetNormalStarTotalNumber()
	{
		int star = 0;
		for (int i = 0; i < normalBattleInfoList.Count; i++)
		{
			star = star + normalBattleInfoList[i].levelStar;
		}
		return star;
	}

	static public int GetNormalStarTotalNumberByChapterID(int chapterID)
	{
		int star = 0;
		for (int i = 0; i < normalBattleInfoList.Count; i++)
		{
			// Normal chapters come from levelId / 100; for example level 203 belongs to chapter 2.
			if ((normalBattleInfoList[i].levelId / 100) == chapterID)
			{
				star = star + normalBattleInfoList[i].levelStar;
			}
		}
		return star;
	}

	static public int GetEliteStarTotalNumberByChapterID(int chapterID)
	{
		int star = 0;
		for (int i = 0; i < eliteBattleFieldList.Count; i++)
		{
			// Elite entries hold wave ids, so the chapter is waveId / 10000; for example wave
			// 20305 belongs to chapter 2, the same chapter that its level 203 would give.
			if ((eliteBattleFieldList[i].waveId / 10000) == chapterID)
			{
				star = star + eliteBattleFieldList[i].star;
			}
		}
		return star;
	}

	static public WaveInfo GetNightmareBattleWaveInfoByID(int waveid)
	{
		for (int i = 0; i < nightmareBattleFieldList.Count; i++)
		{
			if (nightmareBattleFieldList[i].waveId == waveid)
			{
				return nightmareBattleFieldList[i];
			}
		}
		return null;
	}

	static public int GetNightmareStarTotalNumberByChapterID(int chapterID)
	{
		int star = 0;
		for (int i = 0; i < nightmareBattleFieldList.Count; i++)
		{
			if ((nightmareBattleFieldList[i].waveId / 10000) == chapterID)
			{
				star = star + nightmareBattleFieldList[i].star;
			}
		}
		return star;
	}

	static public int GetNormalStarTotalNumberByLevelID(int levelID)
	{
		int star = 0;
		if (battleFieldLevelInfoList.ContainsKey(levelID))
		{
			GC_War_Info_Msg msg = battleFieldLevelInfoList[levelID];
			for (int i = 0; i < msg.WaveInfoList.Count; i++)
			{
                // Only slots below 51 count. In a level holding waves 10101 with 3 stars and 10151
                // with 2 stars, the result is 3.
                if (msg.WaveInfoList[i].waveId % 100 < ELITE_WAVE_ID) //积分里要排除特殊的章节
				{
					star = star + msg.WaveInfoList[i].star;
				}
			}
		}
		return star;
	}

	static public BattleChapterTemplateVO GetBattleChapterTemplateVO(int chapterID, bool isElite)
	{
		// The bool overload maps elite to levelType 1 and anything else to 2. Any other type value
		// needs the int overload below.
		int levelType = isElite ? 1 : 2;
		foreach (BattleChapterTemplateVO vo in BattleChapterTemplateVODataCenter.instance.array)
		{
			if (vo.levelType == levelType && vo.levelID == chapterID)
			{
				return vo;
			}
		}
		return null;
	}

    static public BattleChapterTemplateVO GetBattleChapterTemplateVO(int chapterID, int type)
    {
        foreach (BattleChapterTemplateVO vo in BattleChapterTemplateVODataCenter.instance.array)
        {
            if (vo.levelType == type && vo.levelID == chapterID)
            {
                return vo;
            }
        }
        return null;
    }

	/// <summary>
	/// Starts at once when level 101 is cached. Otherwise IsExistLevelInfo sends the request and
	/// the flag defers the start until SetBattleFieldLevelInfo receives that level.
	/// </summary>
	static public void StartFirstBattle()
	{
        if (IsExistLevelInfo(101))
        {
            FirstBattle();
        }
        else
        {
            isStartFirstBattle = true;
        }
	}

	static private void FirstBattle()
	{
		// Wave 10101 is level 101, slot 1 under the waveId = levelId * 100 + slot rule.
		WarCGMessage.CG_War_Start(0, 10101, 1);
	}

	/// <summary>
	/// Recomputes which star gifts may be claimed. Stars are summed only over waves whose template
	/// is normal, and gifts 1..3 move from CAN_NOT_GET to CAN_GET once the sum reaches their
	/// threshold. For example, 12 stars with thresholds 10/20/30 unlock only gift 1. States are
	/// never moved back, and gifts that are already received are left alone.
	/// </summary>
	static public void UpdateLevelStarCanGetStateInfo(GC_War_Info_Msg info)
	{
		int star = 0;
		foreach (WaveInfo waveInfo in info.WaveInfoList)
		{
			if (waveInfo != null)
			{
				BattleNormalSetVO waveTmpl = BattleNormalSetVODataCenter.GetTemplateVO(waveInfo.waveId, false);
				if (waveTmpl != null && EnumCollection.IsNormal(waveTmpl))
				{
					star += waveInfo.star;
				}
			}
		}
		// Assumes a template exists for every cached level; it is read without a null check.
		BattleLevelInfoVO levelMsg = StaticDataCenter.GetBattleLevelInfoTemplate(info.LevelId);
		for (int i = 0; i < info.GiftInfoList.Count; i++)
		{
			switch ((StarAwardLevel)info.GiftInfoList[i].giftId)
			{
				case StarAwardLevel.Level1:
					if (star >= levelMsg.levelGiftSet1 && info.GiftInfoList[i].state == (int)EmAwardState.CAN_NOT_GET)
					{
						info.GiftInfoList[i].state = (int)EmAwardState.CAN_GET;
					}
					break;
				case StarAwardLevel.Level2:
					if (star >= levelMsg.levelGiftSet2 && info.GiftInfoList[i].state == (int)EmAwardState.CAN_NOT_GET)
					{
						info.GiftInfoList[i].state = (int)EmAwardState.CAN_GET;
					}
					break;
				case StarAwardLevel.Level3:
					if (star >= levelMsg.levelGiftSet3 && info.GiftInfoList[i].state == (int)EmAwardState.CAN_NOT_GET)
					{
						info.GiftInfoList[i].state = (int)EmAwardState.CAN_GET;
					}
					break;
			}
		}
		DynamicDataCenter.ReceiveData(EmDataType.BATTLE_FIELD_LEVEL_INFO);
		RedPointManager.BattleFieldCanGetStar();
	}

    /// <summary>
    /// Applies the result of a finished battle to the normal cache, creating the level entry and
    /// wave entry when needed.
    /// </summary>
    static public void UpdateWaveInfo(GC_War_End_Msg msg)
	{
        int levelid = msg.waveId / 100;
		GC_War_Info_Msg info = null;
		WaveInfo wave = null;
		bool haveLevelInfo = false;

		if (battleFieldLevelInfoList.TryGetValue(levelid, out info))
		{
			for (int i = 0; i < info.WaveInfoList.Count; i++)
			{
				if (info.WaveInfoList[i].waveId == msg.waveId)
				{
					wave = info.WaveInfoList[i];
					haveLevelInfo = true;
					break;
				}
			}
		}

        // A special slot (51 or above) whose level is not cached only triggers a refresh; no level
        // entry is created for it.
        if (info == null && msg.waveId % 100 >= ELITE_WAVE_ID)
        {
            DynamicDataCenter.ReceiveData(EmDataType.BATTLE_FIELD_LEVEL_INFO);
            return;
        }
        else if(info == null)
        {
            
            // A new level starts with gifts 1..3 all in CAN_NOT_GET, matching the three
            // StarAwardLevel cases used elsewhere.
            info = new GC_War_Info_Msg();
            info.LevelId = levelid;
            for (int i = 1; i < 4; i++)
            {
                GiftInfo gift = new GiftInfo();
                gift.giftId = i;
                gift.state = (int)EmAwardState.CAN_NOT_GET;
                info.GiftInfoList.Add(gift);
            }
            battleFieldLevelInfoList.Add(levelid, info);
            Debug.Log("Create new level info " + levelid);
        }
        
        if (wave == null)
        {
            wave = new WaveInfo();
            wave.waveId = msg.waveId;
            info.WaveInfoList.Add(wave);
            Debug.Log("Create new wave data " + msg.waveId);
        }

		// The star gain is recorded only for a wave that was cached before. For example, a cached
		// wave with 1 star and a result of 3 stars stores a gain of 2. A newly created wave
		// records nothing.
		if (haveLevelInfo && msg.star > wave.star )
		{
			getMoreStarWaveID = msg.waveId;
			getMoreStarNum = msg.star - wave.star;
			Debug.LogFormat("Get more star: {0}, {1}", getMoreStarWaveID, getMoreStarNum);
		}

        // The play count is always taken from the server, but stars only go up, so a worse replay
        // keeps the best star count.
        wave.num = msg.num;
		if (msg.star > wave.star)
		{
			wave.star = msg.star;
		}
		// Gift states are recomputed only when the wave was already cached, so a wave created just
		// above does not unlock gifts here.
		if (haveLevelInfo)
		{
			UpdateLevelStarCanGetStateInfo(info);
		}
		DynamicDataCenter.ReceiveData(EmDataType.BATTLE_FIELD_LEVEL_INFO);
        RedPointManager.BattleFieldCanGetStar();
    }

	/// <summary>
	/// Returns null when the level is not cached. Unlike IsExistLevelInfo, it never sends a
	/// request.
	/// </summary>
	static public GC_War_Info_Msg GetLevelInfo(int levelId)
	{
		if (battleFieldLevelInfoList.ContainsKey(levelId))
		{
			return battleFieldLevelInfoList[levelId];
		}
		return null;
	}

	/// <summary>
	/// Replaces the normal or elite hero position list of a cached level with the given entries. If
	/// the level is not cached, the call does nothing.
	/// </summary>
	static public void SetLevelInfo( int levelId, List<HeroXYInfo> infoList , bool isElite = false )
	{
		if (battleFieldLevelInfoList.ContainsKey(levelId))
		{
			GC_War_Info_Msg currentInfo = battleFieldLevelInfoList[levelId];
			if (isElite)
			{
				currentInfo.eliteHeroXYInfoList.Clear();
			}
			else
			{
				currentInfo.HeroXYInfoList.Clear();
			}

			foreach ( var value in infoList )
			{
				if (isElite)
				{
					currentInfo.eliteHeroXYInfoList.Add(value);
				}
				else
				{
					currentInfo.HeroXYInfoList.Add(value);
				}
			}
		}
	}

    /// <summary>
    /// Levels whose info request has been sent and not yet answered. It stops IsExistLevelInfo from
    /// sending the same request twice.
    /// </summary>
    private static List<int> requiringLevelList = new List<int>(8);

    /// <summary>
    /// Returns true only when the data is already cached. Otherwise the first call sends
    /// CG_War_Info and records the level, and repeated calls return false without sending again
    /// until SetBattleFieldLevelInfo clears the entry.
    /// </summary>
    static public bool IsExistLevelInfo(int levelID)
    {
        if (battleFieldLevelInfoList.ContainsKey(levelID))
        {
            return true;
        }

        for(int i = 0; i < requiringLevelList.Count; ++i)
        {
            if (requiringLevelList[i] == levelID)
            {
                return false;
            }
        }

        WarCGMessage.CG_War_Info(levelID);
        requiringLevelList.Add(levelID);
        return false;
    }


    /// <summary>
    /// For a cached level, an unknown wave is created empty and added to the cache before it is
    /// returned, so this lookup can grow the list. For a level that is not cached it returns null.
    /// </summary>
    static public WaveInfo GetWaveStateInfo(int levelid, int waveID)
    {
        GC_War_Info_Msg info = null;
        if (battleFieldLevelInfoList.TryGetValue(levelid, out info))
        {
            for (int i = 0; i < info.WaveInfoList.Count; i++)
            {
                if (waveID == info.WaveInfoList[i].waveId)
                {
                    return info.WaveInfoList[i];
                }
            }
            WaveInfo wi = new WaveInfo();
            wi.waveId = waveID;
            info.WaveInfoList.Add(wi);
            return wi;
        }
        return null;
    }

	[UsedImplicitly]
	static public void SetWaveStateInfo( int levelid , int weveid, WaveInfo info )
	{
		if (!battleFieldLevelInfoList.ContainsKey(levelid))
		{
            battleFieldLevelInfoList.Add(levelid, new GC_War_Info_Msg());
		}
		if (battleFieldLevelInfoList[levelid].WaveInfoList == null)
		{
			battleFieldLevelInfoList[levelid].WaveInfoList = new List<WaveInfo>();
		}
		WaveInfo wave = null;
		if (battleFieldLevelInfoList.ContainsKey(levelid))
		{
			for (int w = 0; w < battleFieldLevelInfoList[levelid].WaveInfoList.Count; w++)
			{
				if (weveid == battleFieldLevelInfoList[levelid].WaveInfoList[w].waveId)
				{
					wave = battleFieldLevelInfoList[levelid].WaveInfoList[w];
					break;
				}
			}
		}
		if (wave != null)
		{
			int waveIndex = battleFieldLevelInfoList[levelid].WaveInfoList.IndexOf(wave);
			battleFieldLevelInfoList[levelid].WaveInfoList[waveIndex] = info;
		}
		else
		{
			battleFieldLevelInfoList[levelid].WaveInfoList.Add(info);
		}
	}

	/// <summary>
	/// The flags pick the source: elite first, then nightmare, and otherwise the first-kill list
	/// inside the normal level entry found from waveid / 100.
	/// </summary>
	static public WarFirstKillInfo GetFirstKillInfoByWaveID(int waveid, bool iselite, bool isnightmare)
	{
		if (iselite)
		{
			foreach (WarFirstKillInfo info in eliteFirstKillList)
			{
				if (info.waveId == waveid)
				{
					return info;
				}
			}
		}
		else if (isnightmare)
		{
			foreach (WarFirstKillInfo info in nightmareFirstKillList)
			{
				if (info.waveId == waveid)
				{
					return info;
				}
			}
		}
		else
		{
			int levelid = waveid / 100;
			if (battleFieldLevelInfoList.ContainsKey(levelid))
			{
				GC_War_Info_Msg info = battleFieldLevelInfoList[levelid];
				for (int i = 0; i < info.warFirstKillInfoList.Count; i++)
				{
					if (waveid == info.warFirstKillInfoList[i].waveId)
					{
						return info.warFirstKillInfoList[i];
					}
				}
			}
		}
		return null;
	}

    /// <summary>
    /// Returns how many attempts are left for a wave. Elite and nightmare use a shared daily pool:
    /// the constant plus bought times minus used times. A template of none of the three kinds gives
    /// 0.
    /// </summary>
    static public int GetWaveRemainTimes(BattleNormalSetVO waveTmpl, int defaultValue)
    {
        int totalTimes = waveTmpl.rePlayTimes;
        int remainTimes = 0;
        int waveID = waveTmpl.waveID;
        if (EnumCollection.IsNormal(waveTmpl))
        {
            // For a reached normal wave, remaining = rePlayTimes - num played; for example 5 - 2 =
            // 3. If the level is not cached, GetWaveStateInfo returns null and the result stays 0.
            if (waveID <= RoleDataCenter.roleInfoData.roleWarBean.maxWave)
            {
                WaveInfo waveState = GetWaveStateInfo(waveTmpl.levelID, waveID);

                if (waveState != null)
                {
                    remainTimes = totalTimes - waveState.num;
                }
                    
            }
            else
            {
                // A normal wave beyond the role's max wave uses the caller's default, and a
                // negative default stands for the full rePlayTimes.
                remainTimes = defaultValue < 0 ? totalTimes : defaultValue;
            }
        }
        else if (EnumCollection.IsElite(waveTmpl))
        {
            totalTimes = StaticDataCenter.GetConstVO().eliteBattle;
            remainTimes = totalTimes + RoleDataCenter.roleInfoData.roleWarBean.eleteWaveBuyTimes - RoleDataCenter.roleInfoData.roleWarBean.eliteWaveUseTimes;
        }
        else if (EnumCollection.IsNightmare(waveTmpl))
        {
            totalTimes = StaticDataCenter.GetConstVO().hardBattle;
            remainTimes = totalTimes + RoleDataCenter.roleInfoData.roleWarBean.hardWaveBuyTimes - RoleDataCenter.roleInfoData.roleWarBean.hardWaveUseTimes;
        }

        return remainTimes;
    }

    /// <summary>
    /// Scans downward from levelID*100+20 and returns the first wave id whose template has
    /// xtremeWave &gt; 0. For level 101 the scan starts at 10120. The loop runs down to 1, so ids
    /// below this level are checked too, and 0 means none was found.
    /// </summary>
    static public int GetEliteWaveOpenWave(int levelID)
    {
        for (int i = levelID * 100 + NORMAL_WAVE_MAX;i>=1;--i)
        {
            BattleNormalSetVO tempVO = BattleNormalSetVODataCenter.GetTemplateVO(i,false);
            if (tempVO != null && tempVO.xtremeWave > 0)
                return i;
        }
        return 0;
    }

	/// <summary>
	/// Returns false if the wave's flag is already saved. Otherwise it schedules the flag to be
	/// saved after the given time and returns true. Each call made while the flag is unset adds
	/// another schedule.
	/// </summary>
	static public bool StartScanWave(int waveId,long time)
	{
		if (PlayerPreferEntries.hasScanWave(waveId))
			return false;
		TimerSchedule.GetInstance().AddSchedule("StartScanWave",() => 
		{
			PlayerPreferEntries.setScanWave(waveId, true);
		}
		,time,false);
		return true;
	}

	/// <summary>
	/// Collects the level ids whose levelID / 100 equals the chapter, in template array order.
	/// </summary>
	static public int[] GetLevelByChapterID(int chapterID)
	{
        List<int> ldatas = new List<int>();

        BattleLevelInfoVO[] strdatas = BattleLevelInfoVODataCenter.instance.array;
        for (int i = 0; i < strdatas.Length; ++i)
        {
            if (strdatas[i].levelID /100 == chapterID)
            {
                ldatas.Add(strdatas[i].levelID);
            }
        }
		return ldatas.ToArray();
	}

	/// <summary>
	/// Gives 3 stars to every wave template tagged with this chapter. Unlike
	/// GetNormalLevelTotalStar, it uses the template's chapter field and has no 20-slot limit.
	/// </summary>
	static public int GetTotalChapterStarNum(int chapterID )
	{
		int totalNum = 0;

        BattleNormalSetVO[] waveTemList = BattleNormalSetVODataCenter.instance.array;
        for (int i = 0; i < waveTemList.Length; ++i)
        {
            if (waveTemList[i].chapter == chapterID)
            {
                totalNum += 3;
            }
        }

		return totalNum;
	}
}
