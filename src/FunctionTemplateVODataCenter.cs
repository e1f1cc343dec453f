/*
 * Turns the FunctionTemplateVO rows in array into a static dictionary keyed by FunctionID. Once
 * Init has run, any code can fetch a row by id with GetTemplateVO. Clear and Init bracket a
 * reload: Clear drops the table, and the next lookup or Init rebuilds it from array.
 */
using System.Collections.Generic;
using UnityEngine;

public class FunctionTemplateVODataCenter : StaticDataCenterBase
{
	public FunctionTemplateVO[] array;

	public static FunctionTemplateVODataCenter instance;

	private static Dictionary<int, FunctionTemplateVO> dict;

	public override object[] CreateArray(int arrayNum)
	{
		this.array = new FunctionTemplateVO[arrayNum];
		return this.array;
	}

	public override void Clear()
	{
		if (FunctionTemplateVODataCenter.dict != null)
		{
			FunctionTemplateVODataCenter.dict.Clear();
			FunctionTemplateVODataCenter.dict = null;
		}
	}

	public override void Init()
	{
		FunctionTemplateVODataCenter.instance = this;
		if (FunctionTemplateVODataCenter.dict == null)
		{
			FunctionTemplateVODataCenter.dict = new Dictionary<int, FunctionTemplateVO>();
		}
		else
		{
			FunctionTemplateVODataCenter.dict.Clear();
		}
		// Every slot of array must hold a row by now, since the loop reads FunctionID from each
		// element.
		foreach (FunctionTemplateVO functionTemplateVO in this.array)
		{
			if (FunctionTemplateVODataCenter.dict.ContainsKey(functionTemplateVO.FunctionID))
			{
				Debug.LogError("FunctionTemplateVO 出现重复的ID " + functionTemplateVO.FunctionID);
			}
			else
			{
				FunctionTemplateVODataCenter.dict.Add(functionTemplateVO.FunctionID, functionTemplateVO);
			}
		}
	}

	/// <summary>
	/// Example: after Clear, GetTemplateVO(3) calls Init and rebuilds the table from array. It then
	/// returns the row with FunctionID 3, or null with a log if none exists.
	/// </summary>
	public static FunctionTemplateVO GetTemplateVO(int id, bool must = true)
	{
		if (FunctionTemplateVODataCenter.instance == null)
		{
			return null;
		}
		if (FunctionTemplateVODataCenter.dict == null)
		{
			FunctionTemplateVODataCenter.instance.Init();
		}
		if (FunctionTemplateVODataCenter.dict.ContainsKey(id))
		{
			return FunctionTemplateVODataCenter.dict[id];
		}
		if (must)
		{
			Debug.LogError("Id=" + id + " isn't found in FunctionTemplateVO");
		}
		return null;
	}

	/// <summary>
	/// Returns false when Init never ran or the table was cleared, even if array holds the id.
	/// </summary>
	public static bool CheckHasID(int id)
	{
		if (FunctionTemplateVODataCenter.instance == null)
		{
			return false;
		}
		if (FunctionTemplateVODataCenter.dict == null)
		{
			return false;
		}
		if (FunctionTemplateVODataCenter.dict.ContainsKey(id))
		{
			return true;
		}
		return false;
	}

	public static void AddTemplateVO(int id, FunctionTemplateVO dataVO)
	{
		if (FunctionTemplateVODataCenter.dict == null && FunctionTemplateVODataCenter.instance != null)
		{
			FunctionTemplateVODataCenter.instance.Init();
		}
		if (FunctionTemplateVODataCenter.dict == null || FunctionTemplateVODataCenter.CheckHasID(id))
		{
			return;
		}
		FunctionTemplateVODataCenter.dict.Add(id, dataVO);
	}
}
