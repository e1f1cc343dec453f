/*
 * Looks up ClubLogTemplateVO rows by logID: Init copies the array into a static dictionary,
 * GetTemplateVO reads it and rebuilds it if Clear removed it, and AddTemplateVO inserts extra rows
 * at run time.
 */
using UnityEngine;
using System.Collections.Generic;

public class ClubLogTemplateVODataCenter : StaticDataCenterBase
{
	public ClubLogTemplateVO[] array;
	public static ClubLogTemplateVODataCenter instance;
	private static Dictionary<int, ClubLogTemplateVO> dict;
	public override object[] CreateArray(int arrayNum)
	{
		array = new ClubLogTemplateVO[arrayNum];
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
			dict = new Dictionary<int, ClubLogTemplateVO>();
		}
		else
		{
			dict.Clear();
		}
		// An empty array leaves an empty index, so every lookup misses.
		for (int counter = 0; counter < array.Length; counter++)
		{
			ClubLogTemplateVO dataVO = array[counter];
			if (dict.ContainsKey(dataVO.logID))
			{
				Debug.LogError("ClubLogTemplateVO 出现重复的ID " + dataVO.logID);
				continue;
			}
			dict.Add(dataVO.logID, dataVO);
		}
	}
	public static ClubLogTemplateVO GetTemplateVO(int id, bool must = true)
	{
		// This stays null until some instance has run Init.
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
			Debug.LogError("Id=" + id + " isn't found in ClubLogTemplateVO");
		return null;
	}
	public static bool CheckHasID(int id)
	{
		if (instance == null) return false;
		// Reports only what the current index holds and does not rebuild it.
		if (dict == null)
			return false;
		else if (dict.ContainsKey(id))
			return true;
		else
			return false;
	}
	public static void AddTemplateVO(int id, ClubLogTemplateVO dataVO)
	{
		// Init is called only when an instance exists, so with none the row is not added.
		if (dict == null && instance != null) instance.Init();
		if (dict != null && !CheckHasID(id))
		{
			dict.Add(id, dataVO);
		}
	}
}
