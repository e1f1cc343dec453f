/*
 * Keeps a table of ExchangeDropTemplateVO rows, keyed by spoilsID, in a static dictionary for
 * lookup by id. CreateArray allocates the backing array. After the caller fills it, Init records
 * this object as instance and builds the dictionary from it. Clear drops the dictionary, and
 * GetTemplateVO or AddTemplateVO rebuild it from the array through instance. Both the dictionary
 * and instance are static, so every object of this class shares one table.
 */
using System.Collections.Generic;
using UnityEngine;

public class ExchangeDropTemplateVODataCenter : StaticDataCenterBase
{
	public ExchangeDropTemplateVO[] array;

	public static ExchangeDropTemplateVODataCenter instance;

	private static Dictionary<int, ExchangeDropTemplateVO> dict;

	/// <summary>
	/// Returns the new array typed as object[] so the caller can fill it. Its slots stay null until
	/// filled, and Init reads the key of each one.
	/// </summary>
	public override object[] CreateArray(int arrayNum)
	{
		this.array = new ExchangeDropTemplateVO[arrayNum];
		return this.array;
	}

	public override void Clear()
	{
		if (ExchangeDropTemplateVODataCenter.dict != null)
		{
			ExchangeDropTemplateVODataCenter.dict.Clear();
			ExchangeDropTemplateVODataCenter.dict = null;
		}
	}

	public override void Init()
	{
		ExchangeDropTemplateVODataCenter.instance = this;
		if (ExchangeDropTemplateVODataCenter.dict == null)
		{
			ExchangeDropTemplateVODataCenter.dict = new Dictionary<int, ExchangeDropTemplateVO>();
		}
		else
		{
			ExchangeDropTemplateVODataCenter.dict.Clear();
		}
		foreach (ExchangeDropTemplateVO exchangeDropTemplateVO in this.array)
		{
			// When a spoilsID repeats, the first row stays in the table and each later one is only
			// logged.
			if (ExchangeDropTemplateVODataCenter.dict.ContainsKey(exchangeDropTemplateVO.spoilsID))
			{
				Debug.LogError("ExchangeDropTemplateVO 出现重复的ID " + exchangeDropTemplateVO.spoilsID);
			}
			else
			{
				ExchangeDropTemplateVODataCenter.dict.Add(exchangeDropTemplateVO.spoilsID, exchangeDropTemplateVO);
			}
		}
	}

	public static ExchangeDropTemplateVO GetTemplateVO(int id, bool must = true)
	{
		if (ExchangeDropTemplateVODataCenter.instance == null)
		{
			return null;
		}
		if (ExchangeDropTemplateVODataCenter.dict == null)
		{
			ExchangeDropTemplateVODataCenter.instance.Init();
		}
		if (ExchangeDropTemplateVODataCenter.dict.ContainsKey(id))
		{
			return ExchangeDropTemplateVODataCenter.dict[id];
		}
		if (must)
		{
			Debug.LogError("Id=" + id + " isn't found in ExchangeDropTemplateVO");
		}
		return null;
	}

	public static bool CheckHasID(int id)
	{
		if (ExchangeDropTemplateVODataCenter.instance == null)
		{
			return false;
		}
		if (ExchangeDropTemplateVODataCenter.dict == null)
		{
			return false;
		}
		if (ExchangeDropTemplateVODataCenter.dict.ContainsKey(id))
		{
			return true;
		}
		return false;
	}

	public static void AddTemplateVO(int id, ExchangeDropTemplateVO dataVO)
	{
		if (ExchangeDropTemplateVODataCenter.dict == null && ExchangeDropTemplateVODataCenter.instance != null)
		{
			ExchangeDropTemplateVODataCenter.instance.Init();
		}
		if (ExchangeDropTemplateVODataCenter.dict == null || ExchangeDropTemplateVODataCenter.CheckHasID(id))
		{
			return;
		}
		ExchangeDropTemplateVODataCenter.dict.Add(id, dataVO);
	}
}
