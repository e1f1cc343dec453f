/*
 * Maps ClubRobotNameTemplateVO rows by their ID field: CreateArray allocates storage, Init builds
 * a static dictionary over it and records this object as the shared instance, and the static
 * methods answer from that dictionary.
 */
using UnityEngine;
using System.Collections.Generic;

public class ClubRobotNameTemplateVODataCenter : StaticDataCenterBase
{
	public ClubRobotNameTemplateVO[] array;
	public static ClubRobotNameTemplateVODataCenter instance;
	private static Dictionary<int, ClubRobotNameTemplateVO> dict;
	public override object[] CreateArray(int arrayNum)
	{
		array = new ClubRobotNameTemplateVO[arrayNum];
		return array;
	}
	/// <summary>
	/// Leaves array and instance intact, so GetTemplateVO can rebuild the index on demand.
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
			dict = new Dictionary<int, ClubRobotNameTemplateVO>();
		}
		else
		{
			dict.Clear();
		}
		for (int counter = 0; counter < array.Length; counter++)
		{
			ClubRobotNameTemplateVO dataVO = array[counter];
			// Duplicates are logged and skipped; with IDs 4, 4, 9 the index holds two rows.
			if (dict.ContainsKey(dataVO.ID))
			{
				Debug.LogError("ClubRobotNameTemplateVO 出现重复的ID " + dataVO.ID);
				continue;
			}
			dict.Add(dataVO.ID, dataVO);
		}
	}
	public static ClubRobotNameTemplateVO GetTemplateVO(int id, bool must = true)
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
		// A miss logs an error unless must is false; null is returned either way.
		if (must)
			Debug.LogError("Id=" + id + " isn't found in ClubRobotNameTemplateVO");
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
	public static void AddTemplateVO(int id, ClubRobotNameTemplateVO dataVO)
	{
		if (dict == null && instance != null) instance.Init();
		if (dict != null && !CheckHasID(id))
		{
			// Reached only when CheckHasID reports the id absent.
			dict.Add(id, dataVO);
		}
	}
}
