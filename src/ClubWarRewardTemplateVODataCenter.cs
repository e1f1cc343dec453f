/*
 * Keeps ClubWarRewardTemplateVO rows keyed by rewardID; Init indexes the array from CreateArray
 * into a static dictionary that all the static lookup and insert methods share.
 */
using UnityEngine;
using System.Collections.Generic;

public class ClubWarRewardTemplateVODataCenter : StaticDataCenterBase
{
	public ClubWarRewardTemplateVO[] array;
	public static ClubWarRewardTemplateVODataCenter instance;
	private static Dictionary<int, ClubWarRewardTemplateVO> dict;
	public override object[] CreateArray(int arrayNum)
	{
		array = new ClubWarRewardTemplateVO[arrayNum];
		return array;
	}
	/// <summary>
	/// The index is rebuilt on the next GetTemplateVO or AddTemplateVO while instance is set.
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
			dict = new Dictionary<int, ClubWarRewardTemplateVO>();
		}
		else
		{
			dict.Clear();
		}
		for (int counter = 0; counter < array.Length; counter++)
		{
			ClubWarRewardTemplateVO dataVO = array[counter];
			// For rewardIDs 10, 20, 10, the third row is logged and skipped.
			if (dict.ContainsKey(dataVO.rewardID))
			{
				Debug.LogError("ClubWarRewardTemplateVO 出现重复的ID " + dataVO.rewardID);
				continue;
			}
			dict.Add(dataVO.rewardID, dataVO);
		}
	}
	public static ClubWarRewardTemplateVO GetTemplateVO(int id, bool must = true)
	{
		if (instance == null)
		{
			return null;
		}
		// The rebuild runs on the shared instance, using its array.
		if (dict == null) instance.Init();
		if (dict.ContainsKey(id))
		{
			return dict[id];
		}
		if (must)
			Debug.LogError("Id=" + id + " isn't found in ClubWarRewardTemplateVO");
		return null;
	}
	public static bool CheckHasID(int id)
	{
		if (instance == null) return false;
		// Unlike GetTemplateVO, this does not rebuild a dropped index.
		if (dict == null)
			return false;
		else if (dict.ContainsKey(id))
			return true;
		else
			return false;
	}
	public static void AddTemplateVO(int id, ClubWarRewardTemplateVO dataVO)
	{
		if (dict == null && instance != null) instance.Init();
		// Extra rows live only in the dictionary, not in array, and a later Init removes them.
		if (dict != null && !CheckHasID(id))
		{
			dict.Add(id, dataVO);
		}
	}
}
