/*
 * Provides CompetitionBuffTemplateVO rows by ID: CreateArray allocates the array, Init indexes it
 * into a static dictionary and sets the shared instance, and the static methods read or extend
 * that dictionary.
 */
using UnityEngine;
using System.Collections.Generic;

public class CompetitionBuffTemplateVODataCenter : StaticDataCenterBase
{
	public CompetitionBuffTemplateVO[] array;
	public static CompetitionBuffTemplateVODataCenter instance;
	private static Dictionary<int, CompetitionBuffTemplateVO> dict;
	/// <summary>
	/// The array is returned as object[] itself, so writes into it fill this table.
	/// </summary>
	public override object[] CreateArray(int arrayNum)
	{
		array = new CompetitionBuffTemplateVO[arrayNum];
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
		instance = this;
		// The dictionary is reused on a rebuild, so earlier entries, including added ones, are
		// cleared.
		if (dict == null)
		{
			dict = new Dictionary<int, CompetitionBuffTemplateVO>();
		}
		else
		{
			dict.Clear();
		}
		for (int counter = 0; counter < array.Length; counter++)
		{
			CompetitionBuffTemplateVO dataVO = array[counter];
			if (dict.ContainsKey(dataVO.ID))
			{
				Debug.LogError("CompetitionBuffTemplateVO 出现重复的ID " + dataVO.ID);
				continue;
			}
			dict.Add(dataVO.ID, dataVO);
		}
	}
	public static CompetitionBuffTemplateVO GetTemplateVO(int id, bool must = true)
	{
		if (instance == null)
		{
			return null;
		}
		// Restores the index after Clear.
		if (dict == null) instance.Init();
		if (dict.ContainsKey(id))
		{
			return dict[id];
		}
		if (must)
			Debug.LogError("Id=" + id + " isn't found in CompetitionBuffTemplateVO");
		return null;
	}
	public static bool CheckHasID(int id)
	{
		if (instance == null) return false;
		// Returns false rather than rebuilding when the index is gone.
		if (dict == null)
			return false;
		else if (dict.ContainsKey(id))
			return true;
		else
			return false;
	}
	public static void AddTemplateVO(int id, CompetitionBuffTemplateVO dataVO)
	{
		// Init runs only if an instance exists; otherwise nothing is added.
		if (dict == null && instance != null) instance.Init();
		if (dict != null && !CheckHasID(id))
		{
			dict.Add(id, dataVO);
		}
	}
}
