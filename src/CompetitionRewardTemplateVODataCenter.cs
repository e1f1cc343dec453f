/*
 * Indexes CompetitionRewardTemplateVO rows by comRewardID; the array from CreateArray feeds Init,
 * which fills the static dictionary that GetTemplateVO, CheckHasID and AddTemplateVO use.
 */
using UnityEngine;
using System.Collections.Generic;

public class CompetitionRewardTemplateVODataCenter : StaticDataCenterBase
{
	public CompetitionRewardTemplateVO[] array;
	public static CompetitionRewardTemplateVODataCenter instance;
	private static Dictionary<int, CompetitionRewardTemplateVO> dict;
	public override object[] CreateArray(int arrayNum)
	{
		array = new CompetitionRewardTemplateVO[arrayNum];
		return array;
	}
	/// <summary>
	/// Drops only the index; the next GetTemplateVO rebuilds it from the retained array.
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
			dict = new Dictionary<int, CompetitionRewardTemplateVO>();
		}
		else
		{
			dict.Clear();
		}
		for (int counter = 0; counter < array.Length; counter++)
		{
			CompetitionRewardTemplateVO dataVO = array[counter];
			// Rows sharing a comRewardID are logged, and only the first is indexed.
			if (dict.ContainsKey(dataVO.comRewardID))
			{
				Debug.LogError("CompetitionRewardTemplateVO 出现重复的ID " + dataVO.comRewardID);
				continue;
			}
			dict.Add(dataVO.comRewardID, dataVO);
		}
	}
	public static CompetitionRewardTemplateVO GetTemplateVO(int id, bool must = true)
	{
		if (instance == null)
		{
			return null;
		}
		// Rebuilds from the array alone; rows earlier inserted by AddTemplateVO are not restored.
		if (dict == null) instance.Init();
		if (dict.ContainsKey(id))
		{
			return dict[id];
		}
		if (must)
			Debug.LogError("Id=" + id + " isn't found in CompetitionRewardTemplateVO");
		return null;
	}
	public static bool CheckHasID(int id)
	{
		if (instance == null) return false;
		// Returns false before Init or after Clear.
		if (dict == null)
			return false;
		else if (dict.ContainsKey(id))
			return true;
		else
			return false;
	}
	public static void AddTemplateVO(int id, CompetitionRewardTemplateVO dataVO)
	{
		// A dropped index is rebuilt before the insert, as long as an instance exists.
		if (dict == null && instance != null) instance.Init();
		if (dict != null && !CheckHasID(id))
		{
			dict.Add(id, dataVO);
		}
	}
}
