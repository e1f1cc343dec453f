/*
 * Builds a static lookup from FlagTemplateVO.ID to its row via Init and serves it through
 * GetTemplateVO. This class offers lookup only, with no CheckHasID or AddTemplateVO.
 */
using System.Collections.Generic;
using UnityEngine;

public class FlagTemplateVODataCenter : StaticDataCenterBase
{
	public FlagTemplateVO[] array;

	public static FlagTemplateVODataCenter instance;

	private static Dictionary<int, FlagTemplateVO> dict;

	public override object[] CreateArray(int arrayNum)
	{
		this.array = new FlagTemplateVO[arrayNum];
		return this.array;
	}

	public override void Clear()
	{
		if (FlagTemplateVODataCenter.dict != null)
		{
			FlagTemplateVODataCenter.dict.Clear();
			FlagTemplateVODataCenter.dict = null;
		}
	}

	public override void Init()
	{
		FlagTemplateVODataCenter.instance = this;
		if (FlagTemplateVODataCenter.dict == null)
		{
			FlagTemplateVODataCenter.dict = new Dictionary<int, FlagTemplateVO>();
		}
		else
		{
			FlagTemplateVODataCenter.dict.Clear();
		}
		foreach (FlagTemplateVO flagTemplateVO in this.array)
		{
			if (FlagTemplateVODataCenter.dict.ContainsKey(flagTemplateVO.ID))
			{
				Debug.LogError("FlagTemplateVO 出现重复的ID " + flagTemplateVO.ID);
			}
			else
			{
				FlagTemplateVODataCenter.dict.Add(flagTemplateVO.ID, flagTemplateVO);
			}
		}
	}

	/// <summary>
	/// Unlike the sibling tables, no instance check comes first. When dict is null the rebuild goes
	/// straight through instance, so Init must have run on some object before the first call.
	/// </summary>
	public static FlagTemplateVO GetTemplateVO(int id, bool must = true)
	{
		if (FlagTemplateVODataCenter.dict == null)
		{
			FlagTemplateVODataCenter.instance.Init();
		}
		if (FlagTemplateVODataCenter.dict.ContainsKey(id))
		{
			return FlagTemplateVODataCenter.dict[id];
		}
		// Passing must as false lets callers probe for optional ids without an error log.
		if (must)
		{
			Debug.LogError("Id=" + id + " isn't found in FlagTemplateVO");
		}
		return null;
	}
}
