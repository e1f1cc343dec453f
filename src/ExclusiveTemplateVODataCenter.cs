/*
 * Indexes ExclusiveTemplateVO rows by their ID in one static dictionary shared by all objects of
 * this class. Init registers the object as instance and fills the table from array. GetTemplateVO
 * rebuilds the table lazily when Clear has set it to null, while CheckHasID only reports what is
 * loaded now.
 */
using System.Collections.Generic;
using UnityEngine;

public class ExclusiveTemplateVODataCenter : StaticDataCenterBase
{
	public ExclusiveTemplateVO[] array;

	public static ExclusiveTemplateVODataCenter instance;

	private static Dictionary<int, ExclusiveTemplateVO> dict;

	public override object[] CreateArray(int arrayNum)
	{
		this.array = new ExclusiveTemplateVO[arrayNum];
		return this.array;
	}

	public override void Clear()
	{
		if (ExclusiveTemplateVODataCenter.dict != null)
		{
			ExclusiveTemplateVODataCenter.dict.Clear();
			// Setting the field to null, rather than leaving it empty, is what makes GetTemplateVO
			// and AddTemplateVO call Init again later.
			ExclusiveTemplateVODataCenter.dict = null;
		}
	}

	public override void Init()
	{
		ExclusiveTemplateVODataCenter.instance = this;
		if (ExclusiveTemplateVODataCenter.dict == null)
		{
			ExclusiveTemplateVODataCenter.dict = new Dictionary<int, ExclusiveTemplateVO>();
		}
		else
		{
			ExclusiveTemplateVODataCenter.dict.Clear();
		}
		foreach (ExclusiveTemplateVO exclusiveTemplateVO in this.array)
		{
			if (ExclusiveTemplateVODataCenter.dict.ContainsKey(exclusiveTemplateVO.ID))
			{
				Debug.LogError("ExclusiveTemplateVO 出现重复的ID " + exclusiveTemplateVO.ID);
			}
			else
			{
				ExclusiveTemplateVODataCenter.dict.Add(exclusiveTemplateVO.ID, exclusiveTemplateVO);
			}
		}
	}

	/// <summary>
	/// Returns null without logging when Init has never run. A missing id also returns null, and it
	/// is logged only when must is true.
	/// </summary>
	public static ExclusiveTemplateVO GetTemplateVO(int id, bool must = true)
	{
		if (ExclusiveTemplateVODataCenter.instance == null)
		{
			return null;
		}
		if (ExclusiveTemplateVODataCenter.dict == null)
		{
			ExclusiveTemplateVODataCenter.instance.Init();
		}
		if (ExclusiveTemplateVODataCenter.dict.ContainsKey(id))
		{
			return ExclusiveTemplateVODataCenter.dict[id];
		}
		if (must)
		{
			Debug.LogError("Id=" + id + " isn't found in ExclusiveTemplateVO");
		}
		return null;
	}

	public static bool CheckHasID(int id)
	{
		if (ExclusiveTemplateVODataCenter.instance == null)
		{
			return false;
		}
		if (ExclusiveTemplateVODataCenter.dict == null)
		{
			return false;
		}
		if (ExclusiveTemplateVODataCenter.dict.ContainsKey(id))
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// The id argument becomes the key, not dataVO.ID. An id already present is left alone, and
	/// rows added here vanish the next time Init rebuilds from array.
	/// </summary>
	public static void AddTemplateVO(int id, ExclusiveTemplateVO dataVO)
	{
		if (ExclusiveTemplateVODataCenter.dict == null && ExclusiveTemplateVODataCenter.instance != null)
		{
			ExclusiveTemplateVODataCenter.instance.Init();
		}
		if (ExclusiveTemplateVODataCenter.dict == null || ExclusiveTemplateVODataCenter.CheckHasID(id))
		{
			return;
		}
		ExclusiveTemplateVODataCenter.dict.Add(id, dataVO);
	}
}
