/*
 * Indexes ClubTemplateVO rows by their clubLevel field, so GetTemplateVO and CheckHasID take a
 * level value as id; Init builds the static dictionary from the array, and lookups rebuild it
 * after Clear.
 */
using UnityEngine;
using System.Collections.Generic;

public class ClubTemplateVODataCenter : StaticDataCenterBase
{
	public ClubTemplateVO[] array;
	public static ClubTemplateVODataCenter instance;
	private static Dictionary<int, ClubTemplateVO> dict;
	/// <summary>
	/// Returns the field itself typed as object[], so writes into the returned array land in this
	/// table.
	/// </summary>
	public override object[] CreateArray(int arrayNum)
	{
		array = new ClubTemplateVO[arrayNum];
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
			dict = new Dictionary<int, ClubTemplateVO>();
		}
		else
		{
			dict.Clear();
		}
		for (int counter = 0; counter < array.Length; counter++)
		{
			ClubTemplateVO dataVO = array[counter];
			// Two rows with the same clubLevel cannot both be indexed; the first in array order
			// wins and the second is logged.
			if (dict.ContainsKey(dataVO.clubLevel))
			{
				Debug.LogError("ClubTemplateVO 出现重复的ID " + dataVO.clubLevel);
				continue;
			}
			dict.Add(dataVO.clubLevel, dataVO);
		}
	}
	public static ClubTemplateVO GetTemplateVO(int id, bool must = true)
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
			Debug.LogError("Id=" + id + " isn't found in ClubTemplateVO");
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
	public static void AddTemplateVO(int id, ClubTemplateVO dataVO)
	{
		// If no instance exists, the call does nothing.
		if (dict == null && instance != null) instance.Init();
		if (dict != null && !CheckHasID(id))
		{
			dict.Add(id, dataVO);
		}
	}
}
