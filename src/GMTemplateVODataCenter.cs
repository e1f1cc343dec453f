/*
 * Caches GMTemplateVO rows in a static id-to-row dictionary. Init fills it from array and sets
 * instance, and GetTemplateVO reads it, rebuilding it after Clear. CheckHasID tests membership
 * without rebuilding, and AddTemplateVO inserts extra rows under new ids.
 */
using System.Collections.Generic;
using UnityEngine;

public class GMTemplateVODataCenter : StaticDataCenterBase
{
	public GMTemplateVO[] array;

	/// <summary>
	/// Set by Init; the table is rebuilt from this object's array.
	/// </summary>
	public static GMTemplateVODataCenter instance;

	/// <summary>
	/// Static, so it outlives any one object and is shared by all of them.
	/// </summary>
	private static Dictionary<int, GMTemplateVO> dict;

	public override object[] CreateArray(int arrayNum)
	{
		this.array = new GMTemplateVO[arrayNum];
		return this.array;
	}

	public override void Clear()
	{
		if (GMTemplateVODataCenter.dict != null)
		{
			GMTemplateVODataCenter.dict.Clear();
			GMTemplateVODataCenter.dict = null;
		}
	}

	public override void Init()
	{
		GMTemplateVODataCenter.instance = this;
		if (GMTemplateVODataCenter.dict == null)
		{
			GMTemplateVODataCenter.dict = new Dictionary<int, GMTemplateVO>();
		}
		else
		{
			GMTemplateVODataCenter.dict.Clear();
		}
		foreach (GMTemplateVO gmtemplateVO in this.array)
		{
			if (GMTemplateVODataCenter.dict.ContainsKey(gmtemplateVO.ID))
			{
				// Later rows sharing an ID are left out of the table after this log.
				Debug.LogError("GMTemplateVO 出现重复的ID " + gmtemplateVO.ID);
			}
			else
			{
				GMTemplateVODataCenter.dict.Add(gmtemplateVO.ID, gmtemplateVO);
			}
		}
	}

	public static GMTemplateVO GetTemplateVO(int id, bool must = true)
	{
		if (GMTemplateVODataCenter.instance == null)
		{
			return null;
		}
		if (GMTemplateVODataCenter.dict == null)
		{
			GMTemplateVODataCenter.instance.Init();
		}
		if (GMTemplateVODataCenter.dict.ContainsKey(id))
		{
			return GMTemplateVODataCenter.dict[id];
		}
		if (must)
		{
			Debug.LogError("Id=" + id + " isn't found in GMTemplateVO");
		}
		return null;
	}

	public static bool CheckHasID(int id)
	{
		if (GMTemplateVODataCenter.instance == null)
		{
			return false;
		}
		if (GMTemplateVODataCenter.dict == null)
		{
			return false;
		}
		if (GMTemplateVODataCenter.dict.ContainsKey(id))
		{
			return true;
		}
		return false;
	}

	public static void AddTemplateVO(int id, GMTemplateVO dataVO)
	{
		// Ensures a table exists before the duplicate check, so the check sees the rows from array
		// rather than nothing.
		if (GMTemplateVODataCenter.dict == null && GMTemplateVODataCenter.instance != null)
		{
			GMTemplateVODataCenter.instance.Init();
		}
		if (GMTemplateVODataCenter.dict == null || GMTemplateVODataCenter.CheckHasID(id))
		{
			return;
		}
		GMTemplateVODataCenter.dict.Add(id, dataVO);
	}
}
