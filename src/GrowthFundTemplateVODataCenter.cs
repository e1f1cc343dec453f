/*
 * Keeps GrowthFundTemplateVO rows in a static table keyed by ID. A loader calls CreateArray, fills
 * the array and calls Init, which binds instance and builds the table. Afterwards GetTemplateVO
 * and CheckHasID read the table, and AddTemplateVO inserts rows under new ids. Because the table
 * is static, every object of this class sees the same rows.
 */
using System.Collections.Generic;
using UnityEngine;

public class GrowthFundTemplateVODataCenter : StaticDataCenterBase
{
	public GrowthFundTemplateVO[] array;

	public static GrowthFundTemplateVODataCenter instance;

	private static Dictionary<int, GrowthFundTemplateVO> dict;

	public override object[] CreateArray(int arrayNum)
	{
		this.array = new GrowthFundTemplateVO[arrayNum];
		return this.array;
	}

	public override void Clear()
	{
		if (GrowthFundTemplateVODataCenter.dict != null)
		{
			GrowthFundTemplateVODataCenter.dict.Clear();
			// Only the table is dropped. array and instance remain, which is what allows a later
			// rebuild.
			GrowthFundTemplateVODataCenter.dict = null;
		}
	}

	public override void Init()
	{
		GrowthFundTemplateVODataCenter.instance = this;
		if (GrowthFundTemplateVODataCenter.dict == null)
		{
			GrowthFundTemplateVODataCenter.dict = new Dictionary<int, GrowthFundTemplateVO>();
		}
		else
		{
			GrowthFundTemplateVODataCenter.dict.Clear();
		}
		foreach (GrowthFundTemplateVO growthFundTemplateVO in this.array)
		{
			// Example: rows with IDs 10, 11, 10 produce keys 10 and 11. Key 10 maps to the first
			// row, and one error is logged.
			if (GrowthFundTemplateVODataCenter.dict.ContainsKey(growthFundTemplateVO.ID))
			{
				Debug.LogError("GrowthFundTemplateVO 出现重复的ID " + growthFundTemplateVO.ID);
			}
			else
			{
				GrowthFundTemplateVODataCenter.dict.Add(growthFundTemplateVO.ID, growthFundTemplateVO);
			}
		}
	}

	public static GrowthFundTemplateVO GetTemplateVO(int id, bool must = true)
	{
		if (GrowthFundTemplateVODataCenter.instance == null)
		{
			return null;
		}
		if (GrowthFundTemplateVODataCenter.dict == null)
		{
			GrowthFundTemplateVODataCenter.instance.Init();
		}
		// Reached only once a table exists, either loaded before or rebuilt just above.
		if (GrowthFundTemplateVODataCenter.dict.ContainsKey(id))
		{
			return GrowthFundTemplateVODataCenter.dict[id];
		}
		if (must)
		{
			Debug.LogError("Id=" + id + " isn't found in GrowthFundTemplateVO");
		}
		return null;
	}

	public static bool CheckHasID(int id)
	{
		if (GrowthFundTemplateVODataCenter.instance == null)
		{
			return false;
		}
		if (GrowthFundTemplateVODataCenter.dict == null)
		{
			return false;
		}
		if (GrowthFundTemplateVODataCenter.dict.ContainsKey(id))
		{
			return true;
		}
		return false;
	}

	public static void AddTemplateVO(int id, GrowthFundTemplateVO dataVO)
	{
		if (GrowthFundTemplateVODataCenter.dict == null && GrowthFundTemplateVODataCenter.instance != null)
		{
			GrowthFundTemplateVODataCenter.instance.Init();
		}
		if (GrowthFundTemplateVODataCenter.dict == null || GrowthFundTemplateVODataCenter.CheckHasID(id))
		{
			return;
		}
		GrowthFundTemplateVODataCenter.dict.Add(id, dataVO);
	}
}
