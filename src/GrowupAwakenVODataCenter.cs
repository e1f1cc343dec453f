/*
 * Looks up GrowupAwakenVO rows by heroID through a static dictionary built from array. Init must
 * run once on an object so that instance is set. After that, lookups rebuild the table whenever
 * Clear has removed it.
 */
using System.Collections.Generic;
using UnityEngine;

public class GrowupAwakenVODataCenter : StaticDataCenterBase
{
	public GrowupAwakenVO[] array;

	public static GrowupAwakenVODataCenter instance;

	private static Dictionary<int, GrowupAwakenVO> dict;

	public override object[] CreateArray(int arrayNum)
	{
		this.array = new GrowupAwakenVO[arrayNum];
		return this.array;
	}

	public override void Clear()
	{
		if (GrowupAwakenVODataCenter.dict != null)
		{
			GrowupAwakenVODataCenter.dict.Clear();
			GrowupAwakenVODataCenter.dict = null;
		}
	}

	public override void Init()
	{
		GrowupAwakenVODataCenter.instance = this;
		if (GrowupAwakenVODataCenter.dict == null)
		{
			GrowupAwakenVODataCenter.dict = new Dictionary<int, GrowupAwakenVO>();
		}
		else
		{
			GrowupAwakenVODataCenter.dict.Clear();
		}
		foreach (GrowupAwakenVO growupAwakenVO in this.array)
		{
			// Only one row per heroID is kept; a second row for the same heroID is logged and left
			// out.
			if (GrowupAwakenVODataCenter.dict.ContainsKey(growupAwakenVO.heroID))
			{
				Debug.LogError("GrowupAwakenVO 出现重复的ID " + growupAwakenVO.heroID);
			}
			else
			{
				GrowupAwakenVODataCenter.dict.Add(growupAwakenVO.heroID, growupAwakenVO);
			}
		}
	}

	public static GrowupAwakenVO GetTemplateVO(int id, bool must = true)
	{
		// A null instance means the table was never bound to any object, so the call returns null
		// without logging.
		if (GrowupAwakenVODataCenter.instance == null)
		{
			return null;
		}
		if (GrowupAwakenVODataCenter.dict == null)
		{
			GrowupAwakenVODataCenter.instance.Init();
		}
		if (GrowupAwakenVODataCenter.dict.ContainsKey(id))
		{
			return GrowupAwakenVODataCenter.dict[id];
		}
		if (must)
		{
			Debug.LogError("Id=" + id + " isn't found in GrowupAwakenVO");
		}
		return null;
	}

	public static bool CheckHasID(int id)
	{
		if (GrowupAwakenVODataCenter.instance == null)
		{
			return false;
		}
		if (GrowupAwakenVODataCenter.dict == null)
		{
			return false;
		}
		if (GrowupAwakenVODataCenter.dict.ContainsKey(id))
		{
			return true;
		}
		return false;
	}

	public static void AddTemplateVO(int id, GrowupAwakenVO dataVO)
	{
		// The id given here is used as the key as it stands, even if it differs from
		// dataVO.heroID.
		if (GrowupAwakenVODataCenter.dict == null && GrowupAwakenVODataCenter.instance != null)
		{
			GrowupAwakenVODataCenter.instance.Init();
		}
		if (GrowupAwakenVODataCenter.dict == null || GrowupAwakenVODataCenter.CheckHasID(id))
		{
			return;
		}
		// Rows added this way are dropped the next time Init rebuilds from array.
		GrowupAwakenVODataCenter.dict.Add(id, dataVO);
	}
}
