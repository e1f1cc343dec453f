/*
 * Holds the ClubInspirePVPTemplateVO table: CreateArray sizes the array, Init indexes it by id
 * into a static dictionary, and the static methods read that dictionary through whichever instance
 * last ran Init.
 */
using UnityEngine;
using System.Collections.Generic;

public class ClubInspirePVPTemplateVODataCenter : StaticDataCenterBase
{
	public ClubInspirePVPTemplateVO[] array;
	public static ClubInspirePVPTemplateVODataCenter instance;
	private static Dictionary<int, ClubInspirePVPTemplateVO> dict;
	public override object[] CreateArray(int arrayNum)
	{
		array = new ClubInspirePVPTemplateVO[arrayNum];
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
	/// <summary>
	/// This rebuild drops rows added through AddTemplateVO. For ids 3, 8, 3, the first 3 and the 8
	/// are kept and one error is logged.
	/// </summary>
	public override void Init()
	{
		instance = this;
		if (dict == null)
		{
			dict = new Dictionary<int, ClubInspirePVPTemplateVO>();
		}
		else
		{
			dict.Clear();
		}
		for (int counter = 0; counter < array.Length; counter++)
		{
			ClubInspirePVPTemplateVO dataVO = array[counter];
			if (dict.ContainsKey(dataVO.id))
			{
				Debug.LogError("ClubInspirePVPTemplateVO 出现重复的ID " + dataVO.id);
				continue;
			}
			dict.Add(dataVO.id, dataVO);
		}
	}
	public static ClubInspirePVPTemplateVO GetTemplateVO(int id, bool must = true)
	{
		if (instance == null)
		{
			return null;
		}
		// After Clear, the first lookup rebuilds the index from the array.
		if (dict == null) instance.Init();
		if (dict.ContainsKey(id))
		{
			return dict[id];
		}
		if (must)
			Debug.LogError("Id=" + id + " isn't found in ClubInspirePVPTemplateVO");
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
	public static void AddTemplateVO(int id, ClubInspirePVPTemplateVO dataVO)
	{
		// Rows are added only after Init has run.
		if (dict == null && instance != null) instance.Init();
		// The row is keyed by the id argument rather than dataVO.id, and an id already present
		// keeps its row.
		if (dict != null && !CheckHasID(id))
		{
			dict.Add(id, dataVO);
		}
	}
}
