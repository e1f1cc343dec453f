/*
 * Indexes CompetiveEntranceTemplateVO rows by ID: Init fills a static dictionary from the array
 * and records the shared instance, GetTemplateVO reads it and rebuilds it after Clear, CheckHasID
 * tests it without rebuilding, and AddTemplateVO adds absent ids.
 */
using UnityEngine;
using System.Collections.Generic;

public class CompetiveEntranceTemplateVODataCenter : StaticDataCenterBase
{
	public CompetiveEntranceTemplateVO[] array;
	public static CompetiveEntranceTemplateVODataCenter instance;
	private static Dictionary<int, CompetiveEntranceTemplateVO> dict;
	/// <summary>
	/// Returns the field itself as object[], so writes into the result fill this table.
	/// </summary>
	public override object[] CreateArray(int arrayNum)
	{
		array = new CompetiveEntranceTemplateVO[arrayNum];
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
		if (dict == null)
		{
			dict = new Dictionary<int, CompetiveEntranceTemplateVO>();
		}
		else
		{
			// Clearing the reused dictionary discards rows from any earlier build or insert.
			dict.Clear();
		}
		for (int counter = 0; counter < array.Length; counter++)
		{
			CompetiveEntranceTemplateVO dataVO = array[counter];
			if (dict.ContainsKey(dataVO.ID))
			{
				Debug.LogError("CompetiveEntranceTemplateVO 出现重复的ID " + dataVO.ID);
				continue;
			}
			dict.Add(dataVO.ID, dataVO);
		}
	}
	public static CompetiveEntranceTemplateVO GetTemplateVO(int id, bool must = true)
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
		// A miss is logged only when must is true.
		if (must)
			Debug.LogError("Id=" + id + " isn't found in CompetiveEntranceTemplateVO");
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
	public static void AddTemplateVO(int id, CompetiveEntranceTemplateVO dataVO)
	{
		if (dict == null && instance != null) instance.Init();
		if (dict != null && !CheckHasID(id))
		{
			// Added rows exist only in the dictionary and vanish on the next Init.
			dict.Add(id, dataVO);
		}
	}
}
