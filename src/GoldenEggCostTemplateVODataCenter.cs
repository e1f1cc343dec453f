/*
 * Loads GoldenEggCostTemplateVO rows into a static dictionary keyed by ID and answers lookups from
 * it. Init ties the static table to this object by setting instance, then rebuilds the table from
 * array. That link is what later lets GetTemplateVO and AddTemplateVO rebuild the table after
 * Clear.
 */
using System.Collections.Generic;
using UnityEngine;

public class GoldenEggCostTemplateVODataCenter : StaticDataCenterBase
{
	public GoldenEggCostTemplateVO[] array;

	public static GoldenEggCostTemplateVODataCenter instance;

	private static Dictionary<int, GoldenEggCostTemplateVO> dict;

	public override object[] CreateArray(int arrayNum)
	{
		this.array = new GoldenEggCostTemplateVO[arrayNum];
		return this.array;
	}

	public override void Clear()
	{
		if (GoldenEggCostTemplateVODataCenter.dict != null)
		{
			GoldenEggCostTemplateVODataCenter.dict.Clear();
			GoldenEggCostTemplateVODataCenter.dict = null;
		}
	}

	public override void Init()
	{
		// Once this is set, any later rebuild through instance reads this object's array.
		GoldenEggCostTemplateVODataCenter.instance = this;
		if (GoldenEggCostTemplateVODataCenter.dict == null)
		{
			GoldenEggCostTemplateVODataCenter.dict = new Dictionary<int, GoldenEggCostTemplateVO>();
		}
		else
		{
			GoldenEggCostTemplateVODataCenter.dict.Clear();
		}
		foreach (GoldenEggCostTemplateVO goldenEggCostTemplateVO in this.array)
		{
			// A duplicate ID is reported and skipped rather than passed to Add, which would throw
			// on an existing key.
			if (GoldenEggCostTemplateVODataCenter.dict.ContainsKey(goldenEggCostTemplateVO.ID))
			{
				Debug.LogError("GoldenEggCostTemplateVO 出现重复的ID " + goldenEggCostTemplateVO.ID);
			}
			else
			{
				GoldenEggCostTemplateVODataCenter.dict.Add(goldenEggCostTemplateVO.ID, goldenEggCostTemplateVO);
			}
		}
	}

	public static GoldenEggCostTemplateVO GetTemplateVO(int id, bool must = true)
	{
		if (GoldenEggCostTemplateVODataCenter.instance == null)
		{
			return null;
		}
		if (GoldenEggCostTemplateVODataCenter.dict == null)
		{
			GoldenEggCostTemplateVODataCenter.instance.Init();
		}
		if (GoldenEggCostTemplateVODataCenter.dict.ContainsKey(id))
		{
			return GoldenEggCostTemplateVODataCenter.dict[id];
		}
		// Passing must as false turns a miss into a silent null return.
		if (must)
		{
			Debug.LogError("Id=" + id + " isn't found in GoldenEggCostTemplateVO");
		}
		return null;
	}

	public static bool CheckHasID(int id)
	{
		if (GoldenEggCostTemplateVODataCenter.instance == null)
		{
			return false;
		}
		if (GoldenEggCostTemplateVODataCenter.dict == null)
		{
			return false;
		}
		// Reports only what the table holds now, including rows added through AddTemplateVO.
		if (GoldenEggCostTemplateVODataCenter.dict.ContainsKey(id))
		{
			return true;
		}
		return false;
	}

	public static void AddTemplateVO(int id, GoldenEggCostTemplateVO dataVO)
	{
		// Both halves matter: with no table and no instance nothing can be rebuilt, and the next
		// check returns early.
		if (GoldenEggCostTemplateVODataCenter.dict == null && GoldenEggCostTemplateVODataCenter.instance != null)
		{
			GoldenEggCostTemplateVODataCenter.instance.Init();
		}
		if (GoldenEggCostTemplateVODataCenter.dict == null || GoldenEggCostTemplateVODataCenter.CheckHasID(id))
		{
			return;
		}
		GoldenEggCostTemplateVODataCenter.dict.Add(id, dataVO);
	}
}
