/*
 * Builds a static table that maps LvID to the GrowupLvTemplateVO rows held in array, and offers
 * lookup, a membership test and insertion over it. Init binds instance and fills the table, and
 * Clear nulls it. After Clear, GetTemplateVO and AddTemplateVO rebuild the table from instance,
 * while CheckHasID returns false until then.
 */
using System.Collections.Generic;
using UnityEngine;

public class GrowupLvTemplateVODataCenter : StaticDataCenterBase
{
	public GrowupLvTemplateVO[] array;

	public static GrowupLvTemplateVODataCenter instance;

	/// <summary>
	/// Shared by all objects of this class; it is null before the first Init and after each Clear.
	/// </summary>
	private static Dictionary<int, GrowupLvTemplateVO> dict;

	public override object[] CreateArray(int arrayNum)
	{
		this.array = new GrowupLvTemplateVO[arrayNum];
		return this.array;
	}

	public override void Clear()
	{
		if (GrowupLvTemplateVODataCenter.dict != null)
		{
			GrowupLvTemplateVODataCenter.dict.Clear();
			GrowupLvTemplateVODataCenter.dict = null;
		}
	}

	public override void Init()
	{
		GrowupLvTemplateVODataCenter.instance = this;
		if (GrowupLvTemplateVODataCenter.dict == null)
		{
			GrowupLvTemplateVODataCenter.dict = new Dictionary<int, GrowupLvTemplateVO>();
		}
		else
		{
			GrowupLvTemplateVODataCenter.dict.Clear();
		}
		foreach (GrowupLvTemplateVO growupLvTemplateVO in this.array)
		{
			// Keys come from LvID, so lookups here take LvID values.
			if (GrowupLvTemplateVODataCenter.dict.ContainsKey(growupLvTemplateVO.LvID))
			{
				Debug.LogError("GrowupLvTemplateVO 出现重复的ID " + growupLvTemplateVO.LvID);
			}
			else
			{
				GrowupLvTemplateVODataCenter.dict.Add(growupLvTemplateVO.LvID, growupLvTemplateVO);
			}
		}
	}

	public static GrowupLvTemplateVO GetTemplateVO(int id, bool must = true)
	{
		if (GrowupLvTemplateVODataCenter.instance == null)
		{
			return null;
		}
		if (GrowupLvTemplateVODataCenter.dict == null)
		{
			GrowupLvTemplateVODataCenter.instance.Init();
		}
		if (GrowupLvTemplateVODataCenter.dict.ContainsKey(id))
		{
			return GrowupLvTemplateVODataCenter.dict[id];
		}
		// Example: GetTemplateVO(99, false) with no row 99 returns null quietly. GetTemplateVO(99)
		// also returns null, but logs an error.
		if (must)
		{
			Debug.LogError("Id=" + id + " isn't found in GrowupLvTemplateVO");
		}
		return null;
	}

	public static bool CheckHasID(int id)
	{
		if (GrowupLvTemplateVODataCenter.instance == null)
		{
			return false;
		}
		if (GrowupLvTemplateVODataCenter.dict == null)
		{
			return false;
		}
		if (GrowupLvTemplateVODataCenter.dict.ContainsKey(id))
		{
			return true;
		}
		return false;
	}

	public static void AddTemplateVO(int id, GrowupLvTemplateVO dataVO)
	{
		if (GrowupLvTemplateVODataCenter.dict == null && GrowupLvTemplateVODataCenter.instance != null)
		{
			GrowupLvTemplateVODataCenter.instance.Init();
		}
		// Returning before Add keeps an existing LvID row in place rather than replacing it.
		if (GrowupLvTemplateVODataCenter.dict == null || GrowupLvTemplateVODataCenter.CheckHasID(id))
		{
			return;
		}
		GrowupLvTemplateVODataCenter.dict.Add(id, dataVO);
	}
}
