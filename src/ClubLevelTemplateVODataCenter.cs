/*
 * Keeps ClubLevelTemplateVO rows indexed by levelID in a static dictionary that Init builds from
 * the array CreateArray allocated; lookups go through the static instance set by Init.
 */
using UnityEngine;
using System.Collections.Generic;

public class ClubLevelTemplateVODataCenter : StaticDataCenterBase
{
	public ClubLevelTemplateVO[] array;
	public static ClubLevelTemplateVODataCenter instance;
	private static Dictionary<int, ClubLevelTemplateVO> dict;
	/// <summary>
	/// The returned array is the same object as the field, so whatever fills it fills this table.
	/// </summary>
	public override object[] CreateArray(int arrayNum)
	{
		array = new ClubLevelTemplateVO[arrayNum];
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
		// Because instance and dict are static, calling Init on another object replaces the table
		// with that object's array.
		instance = this;
		if (dict == null)
		{
			dict = new Dictionary<int, ClubLevelTemplateVO>();
		}
		else
		{
			dict.Clear();
		}
		for (int counter = 0; counter < array.Length; counter++)
		{
			ClubLevelTemplateVO dataVO = array[counter];
			if (dict.ContainsKey(dataVO.levelID))
			{
				Debug.LogError("ClubLevelTemplateVO 出现重复的ID " + dataVO.levelID);
				continue;
			}
			dict.Add(dataVO.levelID, dataVO);
		}
	}
	public static ClubLevelTemplateVO GetTemplateVO(int id, bool must = true)
	{
		if (instance == null)
		{
			return null;
		}
		// Rebuilds an index that Clear dropped.
		if (dict == null) instance.Init();
		if (dict.ContainsKey(id))
		{
			return dict[id];
		}
		if (must)
			Debug.LogError("Id=" + id + " isn't found in ClubLevelTemplateVO");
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
	public static void AddTemplateVO(int id, ClubLevelTemplateVO dataVO)
	{
		// This adds nothing before Init.
		if (dict == null && instance != null) instance.Init();
		// The row is keyed by the id argument, an existing id keeps its row, and a later Init
		// discards rows added here.
		if (dict != null && !CheckHasID(id))
		{
			dict.Add(id, dataVO);
		}
	}
}
