/*
 * Keeps CompetitionbettingTemplateVO rows in a static dictionary keyed by ID; Init builds it from
 * the array CreateArray allocated, and the static methods query it through the shared instance.
 */
using UnityEngine;
using System.Collections.Generic;

public class CompetitionbettingTemplateVODataCenter : StaticDataCenterBase
{
	public CompetitionbettingTemplateVO[] array;
	public static CompetitionbettingTemplateVODataCenter instance;
	private static Dictionary<int, CompetitionbettingTemplateVO> dict;
	public override object[] CreateArray(int arrayNum)
	{
		array = new CompetitionbettingTemplateVO[arrayNum];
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
		// This object becomes the one that later rebuilds use.
		instance = this;
		if (dict == null)
		{
			dict = new Dictionary<int, CompetitionbettingTemplateVO>();
		}
		else
		{
			dict.Clear();
		}
		for (int counter = 0; counter < array.Length; counter++)
		{
			CompetitionbettingTemplateVO dataVO = array[counter];
			// For IDs 7, 7, only the first row is indexed and one error is logged.
			if (dict.ContainsKey(dataVO.ID))
			{
				Debug.LogError("CompetitionbettingTemplateVO 出现重复的ID " + dataVO.ID);
				continue;
			}
			dict.Add(dataVO.ID, dataVO);
		}
	}
	public static CompetitionbettingTemplateVO GetTemplateVO(int id, bool must = true)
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
		// Passing must false lets callers probe for optional ids without error logs.
		if (must)
			Debug.LogError("Id=" + id + " isn't found in CompetitionbettingTemplateVO");
		return null;
	}
	public static bool CheckHasID(int id)
	{
		if (instance == null) return false;
		// Only reads the current index and never calls Init.
		if (dict == null)
			return false;
		else if (dict.ContainsKey(id))
			return true;
		else
			return false;
	}
	public static void AddTemplateVO(int id, CompetitionbettingTemplateVO dataVO)
	{
		if (dict == null && instance != null) instance.Init();
		if (dict != null && !CheckHasID(id))
		{
			// An id already present is left untouched rather than replaced.
			dict.Add(id, dataVO);
		}
	}
}
