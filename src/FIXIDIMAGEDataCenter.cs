/*
 * Maps imageID to FIXIDIMAGE rows through a static dictionary that Init builds from array.
 * GetTemplateVO, CheckHasID and AddTemplateVO read or extend that dictionary.
 */
using System.Collections.Generic;
using UnityEngine;

public class FIXIDIMAGEDataCenter : StaticDataCenterBase
{
	public FIXIDIMAGE[] array;

	public static FIXIDIMAGEDataCenter instance;

	private static Dictionary<int, FIXIDIMAGE> dict;

	/// <summary>
	/// arrayNum sets the row count. An arrayNum of zero gives an empty table after Init.
	/// </summary>
	public override object[] CreateArray(int arrayNum)
	{
		this.array = new FIXIDIMAGE[arrayNum];
		return this.array;
	}

	public override void Clear()
	{
		if (FIXIDIMAGEDataCenter.dict != null)
		{
			FIXIDIMAGEDataCenter.dict.Clear();
			FIXIDIMAGEDataCenter.dict = null;
		}
	}

	public override void Init()
	{
		FIXIDIMAGEDataCenter.instance = this;
		if (FIXIDIMAGEDataCenter.dict == null)
		{
			FIXIDIMAGEDataCenter.dict = new Dictionary<int, FIXIDIMAGE>();
		}
		else
		{
			FIXIDIMAGEDataCenter.dict.Clear();
		}
		// Example: rows with imageID 5, 7, 5 give two entries, 5 and 7. Key 5 points at the first
		// row, and one error is logged.
		foreach (FIXIDIMAGE fixidimage in this.array)
		{
			if (FIXIDIMAGEDataCenter.dict.ContainsKey(fixidimage.imageID))
			{
				Debug.LogError("FIXIDIMAGE 出现重复的ID " + fixidimage.imageID);
			}
			else
			{
				FIXIDIMAGEDataCenter.dict.Add(fixidimage.imageID, fixidimage);
			}
		}
	}

	public static FIXIDIMAGE GetTemplateVO(int id, bool must = true)
	{
		if (FIXIDIMAGEDataCenter.instance == null)
		{
			return null;
		}
		// Rebuilds lazily after Clear, from the array of the object last passed through Init.
		if (FIXIDIMAGEDataCenter.dict == null)
		{
			FIXIDIMAGEDataCenter.instance.Init();
		}
		if (FIXIDIMAGEDataCenter.dict.ContainsKey(id))
		{
			return FIXIDIMAGEDataCenter.dict[id];
		}
		if (must)
		{
			Debug.LogError("Id=" + id + " isn't found in FIXIDIMAGE");
		}
		return null;
	}

	public static bool CheckHasID(int id)
	{
		if (FIXIDIMAGEDataCenter.instance == null)
		{
			return false;
		}
		if (FIXIDIMAGEDataCenter.dict == null)
		{
			return false;
		}
		if (FIXIDIMAGEDataCenter.dict.ContainsKey(id))
		{
			return true;
		}
		return false;
	}

	public static void AddTemplateVO(int id, FIXIDIMAGE dataVO)
	{
		if (FIXIDIMAGEDataCenter.dict == null && FIXIDIMAGEDataCenter.instance != null)
		{
			FIXIDIMAGEDataCenter.instance.Init();
		}
		// Returns early both when no table can be built and when the id is taken, so
		// Dictionary.Add never sees a duplicate key here.
		if (FIXIDIMAGEDataCenter.dict == null || FIXIDIMAGEDataCenter.CheckHasID(id))
		{
			return;
		}
		FIXIDIMAGEDataCenter.dict.Add(id, dataVO);
	}
}
