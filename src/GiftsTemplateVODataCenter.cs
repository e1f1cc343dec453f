/*
 * Serves GiftsTemplateVO rows by ID from a static dictionary that Init builds from array. The
 * order is CreateArray, filling the array, then Init. After that, GetTemplateVO returns rows,
 * CheckHasID answers membership and AddTemplateVO can register further rows, all against the same
 * shared table.
 */
using System.Collections.Generic;
using UnityEngine;

public class GiftsTemplateVODataCenter : StaticDataCenterBase
{
	public GiftsTemplateVO[] array;

	public static GiftsTemplateVODataCenter instance;

	private static Dictionary<int, GiftsTemplateVO> dict;

	/// <summary>
	/// arrayNum fixes how many rows Init will read. The returned reference is the same array Init
	/// later walks.
	/// </summary>
	public override object[] CreateArray(int arrayNum)
	{
		this.array = new GiftsTemplateVO[arrayNum];
		return this.array;
	}

	public override void Clear()
	{
		if (GiftsTemplateVODataCenter.dict != null)
		{
			GiftsTemplateVODataCenter.dict.Clear();
			GiftsTemplateVODataCenter.dict = null;
		}
	}

	public override void Init()
	{
		GiftsTemplateVODataCenter.instance = this;
		// Creating the dictionary only when it is null lets Init run more than once while keeping
		// one shared dictionary object.
		if (GiftsTemplateVODataCenter.dict == null)
		{
			GiftsTemplateVODataCenter.dict = new Dictionary<int, GiftsTemplateVO>();
		}
		else
		{
			GiftsTemplateVODataCenter.dict.Clear();
		}
		foreach (GiftsTemplateVO giftsTemplateVO in this.array)
		{
			if (GiftsTemplateVODataCenter.dict.ContainsKey(giftsTemplateVO.ID))
			{
				Debug.LogError("GiftsTemplateVO 出现重复的ID " + giftsTemplateVO.ID);
			}
			else
			{
				GiftsTemplateVODataCenter.dict.Add(giftsTemplateVO.ID, giftsTemplateVO);
			}
		}
	}

	public static GiftsTemplateVO GetTemplateVO(int id, bool must = true)
	{
		if (GiftsTemplateVODataCenter.instance == null)
		{
			return null;
		}
		if (GiftsTemplateVODataCenter.dict == null)
		{
			GiftsTemplateVODataCenter.instance.Init();
		}
		if (GiftsTemplateVODataCenter.dict.ContainsKey(id))
		{
			// The returned row is the stored reference, so changes made to it show in later
			// lookups.
			return GiftsTemplateVODataCenter.dict[id];
		}
		if (must)
		{
			Debug.LogError("Id=" + id + " isn't found in GiftsTemplateVO");
		}
		return null;
	}

	public static bool CheckHasID(int id)
	{
		if (GiftsTemplateVODataCenter.instance == null)
		{
			return false;
		}
		if (GiftsTemplateVODataCenter.dict == null)
		{
			return false;
		}
		if (GiftsTemplateVODataCenter.dict.ContainsKey(id))
		{
			return true;
		}
		return false;
	}

	public static void AddTemplateVO(int id, GiftsTemplateVO dataVO)
	{
		if (GiftsTemplateVODataCenter.dict == null && GiftsTemplateVODataCenter.instance != null)
		{
			GiftsTemplateVODataCenter.instance.Init();
		}
		if (GiftsTemplateVODataCenter.dict == null || GiftsTemplateVODataCenter.CheckHasID(id))
		{
			return;
		}
		// Only reached when the id is new, so this Add cannot throw for a duplicate key.
		GiftsTemplateVODataCenter.dict.Add(id, dataVO);
	}
}
