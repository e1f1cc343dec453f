/*
 * Indexes GotoTemplateVO rows by gotoID in a static dictionary for lookups by id. Init builds the
 * table from array and sets instance. Clear removes the table, and GetTemplateVO rebuilds it from
 * that instance the next time it is needed.
 */
using System.Collections.Generic;
using UnityEngine;

public class GotoTemplateVODataCenter : StaticDataCenterBase
{
	public GotoTemplateVO[] array;

	public static GotoTemplateVODataCenter instance;

	private static Dictionary<int, GotoTemplateVO> dict;

	/// <summary>
	/// A zero arrayNum yields an empty table, so every GetTemplateVO call then returns null.
	/// </summary>
	public override object[] CreateArray(int arrayNum)
	{
		this.array = new GotoTemplateVO[arrayNum];
		return this.array;
	}

	public override void Clear()
	{
		if (GotoTemplateVODataCenter.dict != null)
		{
			GotoTemplateVODataCenter.dict.Clear();
			GotoTemplateVODataCenter.dict = null;
		}
	}

	public override void Init()
	{
		GotoTemplateVODataCenter.instance = this;
		if (GotoTemplateVODataCenter.dict == null)
		{
			GotoTemplateVODataCenter.dict = new Dictionary<int, GotoTemplateVO>();
		}
		else
		{
			GotoTemplateVODataCenter.dict.Clear();
		}
		foreach (GotoTemplateVO gotoTemplateVO in this.array)
		{
			// The key is gotoID, so GetTemplateVO and CheckHasID expect a gotoID value.
			if (GotoTemplateVODataCenter.dict.ContainsKey(gotoTemplateVO.gotoID))
			{
				Debug.LogError("GotoTemplateVO 出现重复的ID " + gotoTemplateVO.gotoID);
			}
			else
			{
				GotoTemplateVODataCenter.dict.Add(gotoTemplateVO.gotoID, gotoTemplateVO);
			}
		}
	}

	public static GotoTemplateVO GetTemplateVO(int id, bool must = true)
	{
		if (GotoTemplateVODataCenter.instance == null)
		{
			return null;
		}
		// Clear leaves array untouched, so this rebuild restores the rows loaded before.
		if (GotoTemplateVODataCenter.dict == null)
		{
			GotoTemplateVODataCenter.instance.Init();
		}
		if (GotoTemplateVODataCenter.dict.ContainsKey(id))
		{
			return GotoTemplateVODataCenter.dict[id];
		}
		if (must)
		{
			Debug.LogError("Id=" + id + " isn't found in GotoTemplateVO");
		}
		return null;
	}

	public static bool CheckHasID(int id)
	{
		if (GotoTemplateVODataCenter.instance == null)
		{
			return false;
		}
		if (GotoTemplateVODataCenter.dict == null)
		{
			return false;
		}
		if (GotoTemplateVODataCenter.dict.ContainsKey(id))
		{
			return true;
		}
		return false;
	}

	public static void AddTemplateVO(int id, GotoTemplateVO dataVO)
	{
		if (GotoTemplateVODataCenter.dict == null && GotoTemplateVODataCenter.instance != null)
		{
			GotoTemplateVODataCenter.instance.Init();
		}
		// A taken id or a missing table ends the call with no log, unlike the duplicate handling
		// in Init.
		if (GotoTemplateVODataCenter.dict == null || GotoTemplateVODataCenter.CheckHasID(id))
		{
			return;
		}
		GotoTemplateVODataCenter.dict.Add(id, dataVO);
	}
}
