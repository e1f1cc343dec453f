/*
 * Indexes ClubJobRewardTemplateVO rows by rewardID: CreateArray allocates the array, Init fills a
 * static dictionary from it, and the static methods query that dictionary, rebuilding it when
 * Clear has dropped it.
 */
using UnityEngine;
using System.Collections.Generic;

public class ClubJobRewardTemplateVODataCenter : StaticDataCenterBase
{
	public ClubJobRewardTemplateVO[] array;
	public static ClubJobRewardTemplateVODataCenter instance;
	private static Dictionary<int, ClubJobRewardTemplateVO> dict;
	public override object[] CreateArray(int arrayNum)
	{
		array = new ClubJobRewardTemplateVO[arrayNum];
		return array;
	}
	/// <summary>
	/// Only the index is dropped; array and instance stay, so a later GetTemplateVO can rebuild it.
	/// </summary>
	public override void Clear()
	{
		if (dict != null)
		{
			dict.Clear();
			dict = null;
		}
	}
	public override void Init()
	{
		instance = this;
		if (dict == null)
		{
			dict = new Dictionary<int, ClubJobRewardTemplateVO>();
		}
		else
		{
			dict.Clear();
		}
		for (int counter = 0; counter < array.Length; counter++)
		{
			ClubJobRewardTemplateVO dataVO = array[counter];
			// A repeated rewardID is logged and skipped, so the earlier row wins.
			if (dict.ContainsKey(dataVO.rewardID))
			{
				Debug.LogError("ClubJobRewardTemplateVO 出现重复的ID " + dataVO.rewardID);
				continue;
			}
			dict.Add(dataVO.rewardID, dataVO);
		}
	}
	public static ClubJobRewardTemplateVO GetTemplateVO(int id, bool must = true)
	{
		if (instance == null)
		{
			return null;
		}
		if (dict == null) instance.Init();
		if (dict.ContainsKey(id))
		{
			return dict[id];
		}
		// With must false, a miss returns null without logging.
		if (must)
			Debug.LogError("Id=" + id + " isn't found in ClubJobRewardTemplateVO");
		return null;
	}
	public static bool CheckHasID(int id)
	{
		// This never triggers a rebuild, so after Clear it returns false even for ids present in
		// the array.
		if (instance == null) return false;
		if (dict == null)
			return false;
		else if (dict.ContainsKey(id))
			return true;
		else
			return false;
	}
	public static void AddTemplateVO(int id, ClubJobRewardTemplateVO dataVO)
	{
		if (dict == null && instance != null) instance.Init();
		if (dict != null && !CheckHasID(id))
		{
			dict.Add(id, dataVO);
		}
	}
}
