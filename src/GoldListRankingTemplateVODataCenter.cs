/*
 * Builds and queries a table of GoldListRankingTemplateVO rows keyed by ID. The data lives in
 * array on an object, while the dictionary and instance are static, so the table reflects
 * whichever object last ran Init. GetTemplateVO and AddTemplateVO rebuild the table from that
 * object's array when Clear has removed it; CheckHasID does not.
 */
using System.Collections.Generic;
using UnityEngine;

public class GoldListRankingTemplateVODataCenter : StaticDataCenterBase
{
	public GoldListRankingTemplateVO[] array;

	public static GoldListRankingTemplateVODataCenter instance;

	private static Dictionary<int, GoldListRankingTemplateVO> dict;

	public override object[] CreateArray(int arrayNum)
	{
		this.array = new GoldListRankingTemplateVO[arrayNum];
		return this.array;
	}

	public override void Clear()
	{
		// A second Clear finds null and does nothing.
		if (GoldListRankingTemplateVODataCenter.dict != null)
		{
			GoldListRankingTemplateVODataCenter.dict.Clear();
			GoldListRankingTemplateVODataCenter.dict = null;
		}
	}

	public override void Init()
	{
		GoldListRankingTemplateVODataCenter.instance = this;
		if (GoldListRankingTemplateVODataCenter.dict == null)
		{
			GoldListRankingTemplateVODataCenter.dict = new Dictionary<int, GoldListRankingTemplateVO>();
		}
		else
		{
			GoldListRankingTemplateVODataCenter.dict.Clear();
		}
		// Rows are added in array order, so when IDs repeat the earliest row wins.
		foreach (GoldListRankingTemplateVO goldListRankingTemplateVO in this.array)
		{
			if (GoldListRankingTemplateVODataCenter.dict.ContainsKey(goldListRankingTemplateVO.ID))
			{
				Debug.LogError("GoldListRankingTemplateVO 出现重复的ID " + goldListRankingTemplateVO.ID);
			}
			else
			{
				GoldListRankingTemplateVODataCenter.dict.Add(goldListRankingTemplateVO.ID, goldListRankingTemplateVO);
			}
		}
	}

	public static GoldListRankingTemplateVO GetTemplateVO(int id, bool must = true)
	{
		// With no instance the call returns null before touching the table, and it logs nothing
		// even when must is true.
		if (GoldListRankingTemplateVODataCenter.instance == null)
		{
			return null;
		}
		if (GoldListRankingTemplateVODataCenter.dict == null)
		{
			GoldListRankingTemplateVODataCenter.instance.Init();
		}
		if (GoldListRankingTemplateVODataCenter.dict.ContainsKey(id))
		{
			return GoldListRankingTemplateVODataCenter.dict[id];
		}
		if (must)
		{
			Debug.LogError("Id=" + id + " isn't found in GoldListRankingTemplateVO");
		}
		return null;
	}

	public static bool CheckHasID(int id)
	{
		if (GoldListRankingTemplateVODataCenter.instance == null)
		{
			return false;
		}
		if (GoldListRankingTemplateVODataCenter.dict == null)
		{
			return false;
		}
		if (GoldListRankingTemplateVODataCenter.dict.ContainsKey(id))
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// Example: after Init with IDs 1 and 2, AddTemplateVO(3, row) adds key 3. AddTemplateVO(2,
	/// row) leaves the row for 2 as it was.
	/// </summary>
	public static void AddTemplateVO(int id, GoldListRankingTemplateVO dataVO)
	{
		if (GoldListRankingTemplateVODataCenter.dict == null && GoldListRankingTemplateVODataCenter.instance != null)
		{
			GoldListRankingTemplateVODataCenter.instance.Init();
		}
		if (GoldListRankingTemplateVODataCenter.dict == null || GoldListRankingTemplateVODataCenter.CheckHasID(id))
		{
			return;
		}
		GoldListRankingTemplateVODataCenter.dict.Add(id, dataVO);
	}
}
