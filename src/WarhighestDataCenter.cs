/*
 * Client store for a weekly multi-level challenge: the level list, the rank list, the player's
 * rank and score, per-level wave data and hero positions, and per-level hero rosters built from
 * the WarhighestHeroIDTemplateVO pool. Each setter replaces its data and fires a DynamicDataCenter
 * notification for its EmDataType so open UI can refresh. SetCurWeekonlist builds a roster for
 * every level. GetCurLevelHeroTowerList later reads the roster for curEnterLevelID, so that id
 * must name a level already received. RemoveAllDatas resets the list, rank and wave data and
 * unregisters the matching callbacks.
 */
using System.Collections.Generic;
using UnityEngine;

public class WarhighestDataCenter {
	/// <summary>
	/// Levels in server order; GetWarhighestLevelDataByIndex reads by position.
	/// </summary>
	private static List<WarhighestBean> warhighestList = new List<WarhighestBean>();
	public static List<WarhighestRankBean> warhighestRankList = new List<WarhighestRankBean>();
	public static int rank = 0;
	public static int totalScore = 0;
	public static bool isInwarhighestBattle = false;
	public static int curEnterLevelID = 0;
	public static WarhighestWaveBean curEnterWaveData;
	/// <summary>
	/// levelId to its wave list; replaced whole by UpdateWarhighestWaveList and patched per wave by
	/// UpdateWarhighestWaveData.
	/// </summary>
	private static Dictionary<int,List<WarhighestWaveBean>> warWaveinfoMap = new Dictionary<int, List<WarhighestWaveBean>>();
    /// <summary>
    /// levelId to hero placement info, filled from the same wave message.
    /// </summary>
    private static Dictionary<int,List<HeroXYInfo>> warLevelHeroPostMap = new Dictionary<int, List<HeroXYInfo>>();
	/// <summary>
	/// levelId to the roster SetHerolist built from that level's hero pool.
	/// </summary>
	public static Dictionary<int,List<HeroAttributeBean>> levelHeroDict = new Dictionary<int, List<HeroAttributeBean>>();
	public static void SetCurWeekonlist(List<WarhighestBean> warList)
	{
		// Stores the caller's list object itself, so later changes to it show here.
		warhighestList = warList;
		foreach(var bean in warList)
		{
			SetHerolist(bean.levelId,bean.heroId);
		}
		DynamicDataCenter.ReceiveData(EmDataType.WarHighestLevelDataList);
	}
	public static WarhighestBean GetWarhighestLevelDataByIndex(int levelIndex)
	{   
		// Returns null for an index at or past the end of the list.
		if(levelIndex < warhighestList.Count)
		{
			return warhighestList[levelIndex];
		}
		return null;
	}

	public static WarhighestBean GetWarhighestLevelDataByLevelID(int levelID)
    {
        for (int i = 0; i < warhighestList.Count; i++)
        {
            // The first level with a matching levelId wins.
            if(warhighestList[i].levelId == levelID)
            {
				return warhighestList[i];
            }
        }
		return null;
    }
    public static List<HeroXYInfo> GetHeroXYinfo(int levelID)
    {
        if (warLevelHeroPostMap.ContainsKey(levelID))
        {
            return warLevelHeroPostMap[levelID];
        }
        return null;
    }
	public static void UpdateWarhighestWaveList(GC_WarHighest_Wave_Msg msg)
	{
		// Both the waves and the hero positions of the level are replaced together from one
		// message.
		if(warWaveinfoMap.ContainsKey(msg.levelId))
		{
			warWaveinfoMap[msg.levelId] = msg.warhighestWaveList;
		}
        else
        {
            warWaveinfoMap.Add(msg.levelId,msg.warhighestWaveList);
        }
        if (warLevelHeroPostMap.ContainsKey(msg.levelId))
        {
            warLevelHeroPostMap[msg.levelId] = msg.heroXYInfoList;
        }
        else
        {
            warLevelHeroPostMap.Add(msg.levelId, msg.heroXYInfoList);
        }
		DynamicDataCenter.ReceiveData(EmDataType.WarHighestWaveDataList);
	}
	public static void UpdateWarhighestWaveData(GC_WarHighest_Wave_Update_Msg msg)
	{
        // Each updated wave replaces every stored wave with the same waveId in any level. For
        // example, an update for waveId 7 rewrites that entry wherever it appears.
        for (int i = 0; i < msg.warhighestWave.Count; i++)
        {
            foreach (var list in warWaveinfoMap.Values)
            {
                if (list.Count > 0)
                {
                    for (int k = 0; k < list.Count; k++)
                    {
                        if (list[k].waveId == msg.warhighestWave[i].waveId)
                        {
                            list[k] = msg.warhighestWave[i];
                        }
                    }
                }
            }
        }
		DynamicDataCenter.ReceiveData(EmDataType.WarHighestWaveDataList);
	}
	public static void SetWarhighestRankList(List<WarhighestRankBean> warhighestRank)
	{
		warhighestRankList = warhighestRank;
		DynamicDataCenter.ReceiveData(EmDataType.WarHighestRankInfo);
	}
	public static void SetMyRank(int myRank)
	{
		rank = myRank;
		DynamicDataCenter.ReceiveData(EmDataType.WarHighestMyRank);
	}
	public static void SetMyTotalScore(int myScore)
	{
		totalScore = myScore;
		DynamicDataCenter.ReceiveData(EmDataType.WarHighestMyScore);
	}
	/// <summary>
	/// When nothing has been received, seven placeholder beans are added to the stored list itself:
	/// bossId runs 1 to 7, and isOpen alternates 0, 1 from i &amp; 1. Later index lookups therefore
	/// see them too.
	/// </summary>
	public static List<WarhighestBean> GetCurweekend()
	{
		if(warhighestList.Count == 0)
		{
			Debug.Log("Create debug data");
			for (int i = 0; i < 7; i++)
			{
				WarhighestBean bean = new WarhighestBean();
				bean.bossId = i+1;
				bean.isOpen = i & 1;
				warhighestList.Add(bean);
			}	
		}
		return warhighestList;
	}
	public static List<WarhighestWaveBean> GetCurLevelWaveInfo(int levelID)
	{
        if (warWaveinfoMap.ContainsKey(levelID))
        {
            return warWaveinfoMap[levelID];
        }
        return null;
	}
	/// <summary>
	/// Creates up to eight heroes from the pool template, setting each bean's key to its hero id so
	/// GetHeroBean can match on it. A hero that cannot be created is logged and skipped, so the
	/// roster may be shorter. A missing pool stores an empty list for the level.
	/// </summary>
	private static void SetHerolist(int levelID,int heropoolID)
	{
		List<HeroAttributeBean> battleHeroVOList = new List<HeroAttributeBean>();
		WarhighestHeroIDTemplateVO tempData = WarhighestHeroIDTemplateVODataCenter.GetTemplateVO(heropoolID);
		if (tempData != null)
        {
			

            HeroAttributeBean bean1 = GuideHeroDatas.CreateHeroAttributeBeanFromTemplate(tempData.heroID1);
            if (bean1 == null)
			{
				Debug.LogError("通天副本英雄不存在 id=" + tempData.heroID1);
			}
			else
			{	
				bean1.key = tempData.heroID1;
				battleHeroVOList.Add(bean1);
			}
            HeroAttributeBean bean2 = GuideHeroDatas.CreateHeroAttributeBeanFromTemplate(tempData.heroID2);
			if (bean2 == null)
			{
				Debug.LogError("通天副本英雄不存在 id= " + tempData.heroID2);
			}
			else
			{	
				bean2.key = tempData.heroID2;
				battleHeroVOList.Add(bean2);
			}
            HeroAttributeBean bean3 = GuideHeroDatas.CreateHeroAttributeBeanFromTemplate(tempData.heroID3);
			if (bean3 == null)
			{
				Debug.LogError("通天副本英雄不存在 id= " + tempData.heroID3);
			}
			else
			{	
				bean3.key = tempData.heroID3;
				battleHeroVOList.Add(bean3);
			}
            HeroAttributeBean bean4 = GuideHeroDatas.CreateHeroAttributeBeanFromTemplate(tempData.heroID4);
			if (bean4 == null)
			{
				Debug.LogError("通天副本英雄不存在 id= " + tempData.heroID4);
			}
			else
			{	
				bean4.key = tempData.heroID4;
				battleHeroVOList.Add(bean4);
			}
            HeroAttributeBean bean5 = GuideHeroDatas.CreateHeroAttributeBeanFromTemplate(tempData.heroID5);
			if (bean5 == null)
			{
				Debug.LogError("通天副本英雄不存在 id= " + tempData.heroID5);
			}
			else
			{	
				bean5.key = tempData.heroID5;
				battleHeroVOList.Add(bean5);
			}
            HeroAttributeBean bean6 = GuideHeroDatas.CreateHeroAttributeBeanFromTemplate(tempData.heroID6);
			if (bean6 == null)
			{
				Debug.LogError("通天副本英雄不存在 id= " + tempData.heroID6);
			}
			else
			{	
				bean6.key = tempData.heroID6;
				battleHeroVOList.Add(bean6);
			}
            HeroAttributeBean bean7 = GuideHeroDatas.CreateHeroAttributeBeanFromTemplate(tempData.heroID7);
			if (bean7 == null)
			{
				Debug.LogError("通天副本英雄不存在 id= " + tempData.heroID7);
			}
			else
			{	
				bean7.key = tempData.heroID7;
				battleHeroVOList.Add(bean7);
			}
            HeroAttributeBean bean8 = GuideHeroDatas.CreateHeroAttributeBeanFromTemplate(tempData.heroID8);
			if (bean8 == null)
			{
				Debug.LogError("通天副本英雄不存在 id= " + tempData.heroID8);
			}
			else
			{	
				bean8.key = tempData.heroID8;
				battleHeroVOList.Add(bean8);
			}
			
        }
		if(levelHeroDict.ContainsKey(levelID))
		{
			levelHeroDict[levelID] =battleHeroVOList;
		}
		else
		{
			levelHeroDict.Add(levelID,battleHeroVOList);
		}
	}
	/// <summary>
	/// rolekey is compared with the hero id that SetHerolist placed in key.
	/// </summary>
	public static HeroAttributeBean GetHeroBean(long rolekey,int levelID)
	{
		List<HeroAttributeBean> list =GetHerolist(levelID);
		if(list != null && list.Count > 0)
		{
			for (int i = 0; i < list.Count; i++)
			{
				if(list[i].key == rolekey)
				return list[i];
			}
		}
		return null;
	}
	public static List<HeroAttributeBean> GetHerolist(int levelID)
	{
		if(levelHeroDict.ContainsKey(levelID))
		{
			return levelHeroDict[levelID];
		}
		return null;
	}
	public static List<TowerHeroData> GetCurLevelHeroTowerList()
	{
		List<TowerHeroData> heroList = new List<TowerHeroData>();
		// Needs a roster for curEnterLevelID. Each hero's key serves as both roleKey and xyKey.
		// Heroes without a HeroTemplateVO are skipped, and isFree is true only for heroes not
		// already on a tower.
		List<HeroAttributeBean> battleHeroVOList = GetHerolist(curEnterLevelID);
		foreach(var bean in battleHeroVOList)
		{ 
			TowerHeroData heroInfo = new TowerHeroData();
            heroInfo.roleKey = bean.key;
            heroInfo.xyKey = bean.key;
            heroInfo.isShouSha = false;
			heroInfo.heroTemp = HeroTemplateVODataCenter.GetTemplateVO((int)bean.heroId);
			if (heroInfo.heroTemp == null)
			{			
				continue;
			}
			heroInfo.heroName = StormLocalization.Get(heroInfo.heroTemp.nameType);
			heroInfo.heroBean = bean;
			if (LevelTowerHero.IsHeroOnTower(bean.key, (int)bean.heroId))
			{
                heroInfo.isFree = false;
			}
			else
			{	
				heroInfo.isFree = true;
			}
			heroList.Add(heroInfo);
		}
		return heroList;
	}

	public static GC_War_End_Msg warEndmsg = null;
	public static void ReceiveWarEnd(GC_War_End_Msg msg)
	{
		warEndmsg = msg;
		// The message is always stored, but the settlement panel opens only during the challenge's
		// PVE battle, with star forced to 3.
		if(Main.IsInWarHighestPveBattle())
		{
			warEndmsg.star = 3;
			UIPanelManagerLocal.instance.OpenPanel("Battle/FbJieSuanUIpanel",warEndmsg);
		}
	}
	public static void RemoveAllDatas()
	{
		warhighestList.Clear();
		warhighestRankList.Clear();  
		rank = 0;
		totalScore = 0;
		// Hero rosters, hero positions, curEnterLevelID and curEnterWaveData are left unchanged
		// here.
		isInwarhighestBattle = false;
		warWaveinfoMap.Clear();
		warEndmsg = null;
		DynamicDataCenter.RemoveDataAndRelatedCallBack(EmDataType.WarHighestRankInfo);
		DynamicDataCenter.RemoveDataAndRelatedCallBack(EmDataType.WarHighestMyRank);
		DynamicDataCenter.RemoveDataAndRelatedCallBack(EmDataType.WarHighestMyScore);
		DynamicDataCenter.RemoveDataAndRelatedCallBack(EmDataType.WarHighestLevelDataList);
		DynamicDataCenter.RemoveDataAndRelatedCallBack(EmDataType.WarHighestWaveDataList);
	}

}
