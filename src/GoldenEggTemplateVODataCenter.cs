/*
 * Gives id-based access to GoldenEggTemplateVO rows. Init turns array into a static dictionary
 * keyed by ID and records this object as instance. GetTemplateVO reads from the dictionary,
 * rebuilding it first when Clear has nulled it. AddTemplateVO can extend it with rows that do not
 * come from array.
 */
using System.Collections.Generic;
using UnityEngine;

public class GoldenEggTemplateVODataCenter : StaticDataCenterBase
{
	public GoldenEggTemplateVO[] array;

	public static GoldenEggTemplateVODataCenter instance;

	private static Dictionary<int, GoldenEggTemplateVO> dict;

	public override object[] CreateArray(int arrayNum)
	{
		// The array is stored on this object before being returned, so Init can later iterate
		// exactly what the caller filled in.
		this.array = new GoldenEggTemplateVO[arrayNum];
		return this.array;
	}

	public override void Clear()
	{
		if (GoldenEggTemplateVODataCenter.dict != null)
		{
			GoldenEggTemplateVODataCenter.dict.Clear();
			GoldenEggTemplateVODataCenter.dict = null;
		}
	}

	public override void Init()
	{
		GoldenEggTemplateVODataCenter.instance = this;
		if (GoldenEggTemplateVODataCenter.dict == null)
		{
			GoldenEggTemplateVODataCenter.dict = new Dictionary<int, GoldenEggTemplateVO>();
		}
		else
		{
			// Emptying the old dictionary before refilling it keeps rows from an earlier load or
			// from AddTemplateVO out of the new table.
			GoldenEggTemplateVODataCenter.dict.Clear();
		}
		foreach (GoldenEggTemplateVO goldenEggTemplateVO in this.array)
		{
			if (GoldenEggTemplateVODataCenter.dict.ContainsKey(goldenEggTemplateVO.ID))
			{
				Debug.LogError("GoldenEggTemplateVO 出现重复的ID " + goldenEggTemplateVO.ID);
			}
			else
			{
				GoldenEggTemplateVODataCenter.dict.Add(goldenEggTemplateVO.ID, goldenEggTemplateVO);
			}
		}
	}

	public static GoldenEggTemplateVO GetTemplateVO(int id, bool must = true)
	{
		if (GoldenEggTemplateVODataCenter.instance == null)
		{
			return null;
		}
		if (GoldenEggTemplateVODataCenter.dict == null)
		{
			GoldenEggTemplateVODataCenter.instance.Init();
		}
		if (GoldenEggTemplateVODataCenter.dict.ContainsKey(id))
		{
			return GoldenEggTemplateVODataCenter.dict[id];
		}
		if (must)
		{
			Debug.LogError("Id=" + id + " isn't found in GoldenEggTemplateVO");
		}
		return null;
	}

	public static bool CheckHasID(int id)
	{
		if (GoldenEggTemplateVODataCenter.instance == null)
		{
			return false;
		}
		if (GoldenEggTemplateVODataCenter.dict == null)
		{
			return false;
		}
		// This is the same test GetTemplateVO uses, but without a rebuild, so it may be false
		// right after Clear.
		if (GoldenEggTemplateVODataCenter.dict.ContainsKey(id))
		{
			return true;
		}
		return false;
	}

	public static void AddTemplateVO(int id, GoldenEggTemplateVO dataVO)
	{
		if (GoldenEggTemplateVODataCenter.dict == null && GoldenEggTemplateVODataCenter.instance != null)
		{
			GoldenEggTemplateVODataCenter.instance.Init();
		}
		if (GoldenEggTemplateVODataCenter.dict == null || GoldenEggTemplateVODataCenter.CheckHasID(id))
		{
			return;
		}
		GoldenEggTemplateVODataCenter.dict.Add(id, dataVO);
	}
}
