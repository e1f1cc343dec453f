/*
 * Looks up CompetitionConstantsTemplateVO rows by ID through a static dictionary that Init builds
 * from the array; Clear drops the dictionary, and GetTemplateVO or AddTemplateVO rebuilds it,
 * while CheckHasID does not.
 */
using UnityEngine;
using System.Collections.Generic;

public class CompetitionConstantsTemplateVODataCenter : StaticDataCenterBase
{
	public CompetitionConstantsTemplateVO[] array;
	public static CompetitionConstantsTemplateVODataCenter instance;
	private static Dictionary<int, CompetitionConstantsTemplateVO> dict;
	public override object[] CreateArray(int arrayNum)
	{
		array = new CompetitionConstantsTemplateVO[arrayNum];
		return array;
	}
	/// <summary>
	/// Instance and array survive, so the table can be rebuilt without reloading.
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
			dict = new Dictionary<int, CompetitionConstantsTemplateVO>();
		}
		else
		{
			dict.Clear();
		}
		for (int counter = 0; counter < array.Length; counter++)
		{
			CompetitionConstantsTemplateVO dataVO = array[counter];
			// With IDs 1, 2, 2, 3, the index holds three rows and one error is logged.
			if (dict.ContainsKey(dataVO.ID))
			{
				Debug.LogError("CompetitionConstantsTemplateVO 出现重复的ID " + dataVO.ID);
				continue;
			}
			dict.Add(dataVO.ID, dataVO);
		}
	}
	public static CompetitionConstantsTemplateVO GetTemplateVO(int id, bool must = true)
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
		// The miss is logged only when must is true; the result is null either way.
		if (must)
			Debug.LogError("Id=" + id + " isn't found in CompetitionConstantsTemplateVO");
		return null;
	}
	public static bool CheckHasID(int id)
	{
		if (instance == null) return false;
		if (dict == null)
			return false;
		else if (dict.ContainsKey(id))
			return true;
		else
			return false;
	}
	public static void AddTemplateVO(int id, CompetitionConstantsTemplateVO dataVO)
	{
		if (dict == null && instance != null) instance.Init();
		// This check keeps dict.Add from meeting a key already present.
		if (dict != null && !CheckHasID(id))
		{
			dict.Add(id, dataVO);
		}
	}
}
