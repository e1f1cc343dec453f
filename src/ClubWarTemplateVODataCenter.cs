/*
 * Indexes ClubWarTemplateVO rows by clubWarID: Init turns the array into a static dictionary,
 * GetTemplateVO reads it with optional error logging, CheckHasID tests membership, and
 * AddTemplateVO inserts rows not yet present.
 */
using UnityEngine;
using System.Collections.Generic;

public class ClubWarTemplateVODataCenter : StaticDataCenterBase
{
	public ClubWarTemplateVO[] array;
	public static ClubWarTemplateVODataCenter instance;
	private static Dictionary<int, ClubWarTemplateVO> dict;
	public override object[] CreateArray(int arrayNum)
	{
		array = new ClubWarTemplateVO[arrayNum];
		return array;
	}
	public override void Clear()
	{
		if (dict != null)
		{
			dict.Clear();
			dict = null;
		}
	}
	public override void Init()
	{
		// The static fields tie every static call to this object from here on.
		instance = this;
		if (dict == null)
		{
			dict = new Dictionary<int, ClubWarTemplateVO>();
		}
		else
		{
			dict.Clear();
		}
		for (int counter = 0; counter < array.Length; counter++)
		{
			ClubWarTemplateVO dataVO = array[counter];
			// The first occurrence wins; later duplicates only produce an error log.
			if (dict.ContainsKey(dataVO.clubWarID))
			{
				Debug.LogError("ClubWarTemplateVO 出现重复的ID " + dataVO.clubWarID);
				continue;
			}
			dict.Add(dataVO.clubWarID, dataVO);
		}
	}
	public static ClubWarTemplateVO GetTemplateVO(int id, bool must = true)
	{
		if (instance == null)
		{
			return null;
		}
		if (dict == null) instance.Init();
		if (dict.ContainsKey(id))
		{
			return dict[id];
		}
		// Pass must false to probe for an id without logging.
		if (must)
			Debug.LogError("Id=" + id + " isn't found in ClubWarTemplateVO");
		return null;
	}
	public static bool CheckHasID(int id)
	{
		if (instance == null) return false;
		if (dict == null)
			return false;
		else if (dict.ContainsKey(id))
			return true;
		else
			return false;
	}
	public static void AddTemplateVO(int id, ClubWarTemplateVO dataVO)
	{
		if (dict == null && instance != null) instance.Init();
		// The row is keyed by the id argument, and an id already present is not overwritten.
		if (dict != null && !CheckHasID(id))
		{
			dict.Add(id, dataVO);
		}
	}
}
