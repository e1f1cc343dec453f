/*
 * Holds CompetitionRankRewardTemplateVO rows keyed by ID; Init builds a static dictionary from the
 * array CreateArray allocated, and the static methods look up, test or add rows in it through the
 * last-initialized instance.
 */
using UnityEngine;
using System.Collections.Generic;

public class CompetitionRankRewardTemplateVODataCenter : StaticDataCenterBase
{
	public CompetitionRankRewardTemplateVO[] array;
	public static CompetitionRankRewardTemplateVODataCenter instance;
	private static Dictionary<int, CompetitionRankRewardTemplateVO> dict;
	public override object[] CreateArray(int arrayNum)
	{
		array = new CompetitionRankRewardTemplateVO[arrayNum];
		return array;
	}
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
		// Another object's Init would replace both the shared instance and the index.
		instance = this;
		if (dict == null)
		{
			dict = new Dictionary<int, CompetitionRankRewardTemplateVO>();
		}
		else
		{
			dict.Clear();
		}
		// An array of zero length yields an empty index, so by default every GetTemplateVO logs a
		// miss.
		for (int counter = 0; counter < array.Length; counter++)
		{
			CompetitionRankRewardTemplateVO dataVO = array[counter];
			if (dict.ContainsKey(dataVO.ID))
			{
				Debug.LogError("CompetitionRankRewardTemplateVO 出现重复的ID " + dataVO.ID);
				continue;
			}
			dict.Add(dataVO.ID, dataVO);
		}
	}
	public static CompetitionRankRewardTemplateVO GetTemplateVO(int id, bool must = true)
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
		if (must)
			Debug.LogError("Id=" + id + " isn't found in CompetitionRankRewardTemplateVO");
		return null;
	}
	public static bool CheckHasID(int id)
	{
		if (instance == null) return false;
		// Does not rebuild, so right after Clear it can disagree with GetTemplateVO.
		if (dict == null)
			return false;
		else if (dict.ContainsKey(id))
			return true;
		else
			return false;
	}
	public static void AddTemplateVO(int id, CompetitionRankRewardTemplateVO dataVO)
	{
		if (dict == null && instance != null) instance.Init();
		// The row is stored under the id argument; its own ID is not checked.
		if (dict != null && !CheckHasID(id))
		{
			dict.Add(id, dataVO);
		}
	}
}
