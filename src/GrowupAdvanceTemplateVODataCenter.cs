/*
 * Maintains a static dictionary from ID to the GrowupAdvanceTemplateVO rows loaded into array.
 * Init fills it and sets instance, and GetTemplateVO serves rows, rebuilding the table on demand.
 * CheckHasID reports membership without rebuilding, and AddTemplateVO adds rows under ids not yet
 * present. Rows added by hand last only until the next Init, which rebuilds purely from array.
 */
using System.Collections.Generic;
using UnityEngine;

public class GrowupAdvanceTemplateVODataCenter : StaticDataCenterBase
{
	public GrowupAdvanceTemplateVO[] array;

	public static GrowupAdvanceTemplateVODataCenter instance;

	private static Dictionary<int, GrowupAdvanceTemplateVO> dict;

	/// <summary>
	/// The array length equals arrayNum. Init reads each slot, so all of them must be filled first.
	/// </summary>
	public override object[] CreateArray(int arrayNum)
	{
		this.array = new GrowupAdvanceTemplateVO[arrayNum];
		return this.array;
	}

	public override void Clear()
	{
		if (GrowupAdvanceTemplateVODataCenter.dict != null)
		{
			GrowupAdvanceTemplateVODataCenter.dict.Clear();
			GrowupAdvanceTemplateVODataCenter.dict = null;
		}
	}

	public override void Init()
	{
		GrowupAdvanceTemplateVODataCenter.instance = this;
		if (GrowupAdvanceTemplateVODataCenter.dict == null)
		{
			GrowupAdvanceTemplateVODataCenter.dict = new Dictionary<int, GrowupAdvanceTemplateVO>();
		}
		else
		{
			GrowupAdvanceTemplateVODataCenter.dict.Clear();
		}
		foreach (GrowupAdvanceTemplateVO growupAdvanceTemplateVO in this.array)
		{
			if (GrowupAdvanceTemplateVODataCenter.dict.ContainsKey(growupAdvanceTemplateVO.ID))
			{
				Debug.LogError("GrowupAdvanceTemplateVO 出现重复的ID " + growupAdvanceTemplateVO.ID);
			}
			else
			{
				GrowupAdvanceTemplateVODataCenter.dict.Add(growupAdvanceTemplateVO.ID, growupAdvanceTemplateVO);
			}
		}
	}

	public static GrowupAdvanceTemplateVO GetTemplateVO(int id, bool must = true)
	{
		// Guards the rebuild below, which goes through instance.
		if (GrowupAdvanceTemplateVODataCenter.instance == null)
		{
			return null;
		}
		if (GrowupAdvanceTemplateVODataCenter.dict == null)
		{
			GrowupAdvanceTemplateVODataCenter.instance.Init();
		}
		if (GrowupAdvanceTemplateVODataCenter.dict.ContainsKey(id))
		{
			// Because of the ContainsKey check above, this indexer always finds the key.
			return GrowupAdvanceTemplateVODataCenter.dict[id];
		}
		if (must)
		{
			Debug.LogError("Id=" + id + " isn't found in GrowupAdvanceTemplateVO");
		}
		return null;
	}

	public static bool CheckHasID(int id)
	{
		if (GrowupAdvanceTemplateVODataCenter.instance == null)
		{
			return false;
		}
		if (GrowupAdvanceTemplateVODataCenter.dict == null)
		{
			return false;
		}
		if (GrowupAdvanceTemplateVODataCenter.dict.ContainsKey(id))
		{
			return true;
		}
		return false;
	}

	public static void AddTemplateVO(int id, GrowupAdvanceTemplateVO dataVO)
	{
		// Example: after Clear, AddTemplateVO(4, row) first rebuilds from array. If array has ID 4
		// the new row is ignored; otherwise key 4 is added.
		if (GrowupAdvanceTemplateVODataCenter.dict == null && GrowupAdvanceTemplateVODataCenter.instance != null)
		{
			GrowupAdvanceTemplateVODataCenter.instance.Init();
		}
		if (GrowupAdvanceTemplateVODataCenter.dict == null || GrowupAdvanceTemplateVODataCenter.CheckHasID(id))
		{
			return;
		}
		GrowupAdvanceTemplateVODataCenter.dict.Add(id, dataVO);
	}
}
