/*
 * Serves ClubScoreTemplateVO rows by scoreID from a static dictionary: Init builds it from the
 * array, Clear discards it, and GetTemplateVO rebuilds it before answering when it is missing.
 */
using UnityEngine;
using System.Collections.Generic;

public class ClubScoreTemplateVODataCenter : StaticDataCenterBase
{
	public ClubScoreTemplateVO[] array;
	public static ClubScoreTemplateVODataCenter instance;
	private static Dictionary<int, ClubScoreTemplateVO> dict;
	public override object[] CreateArray(int arrayNum)
	{
		array = new ClubScoreTemplateVO[arrayNum];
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
		// From here on, all lookups go through this object until another one runs Init.
		instance = this;
		if (dict == null)
		{
			dict = new Dictionary<int, ClubScoreTemplateVO>();
		}
		else
		{
			// Reusing the dictionary removes rows from an earlier build or from AddTemplateVO.
			dict.Clear();
		}
		for (int counter = 0; counter < array.Length; counter++)
		{
			ClubScoreTemplateVO dataVO = array[counter];
			if (dict.ContainsKey(dataVO.scoreID))
			{
				Debug.LogError("ClubScoreTemplateVO 出现重复的ID " + dataVO.scoreID);
				continue;
			}
			dict.Add(dataVO.scoreID, dataVO);
		}
	}
	public static ClubScoreTemplateVO GetTemplateVO(int id, bool must = true)
	{
		if (instance == null)
		{
			return null;
		}
		// Rebuilds the index if Clear ran since the last Init.
		if (dict == null) instance.Init();
		if (dict.ContainsKey(id))
		{
			return dict[id];
		}
		if (must)
			Debug.LogError("Id=" + id + " isn't found in ClubScoreTemplateVO");
		return null;
	}
	public static bool CheckHasID(int id)
	{
		// Returns false both before any Init and after Clear.
		if (instance == null) return false;
		if (dict == null)
			return false;
		else if (dict.ContainsKey(id))
			return true;
		else
			return false;
	}
	public static void AddTemplateVO(int id, ClubScoreTemplateVO dataVO)
	{
		if (dict == null && instance != null) instance.Init();
		// The row is stored under the id argument, not its scoreID, and an existing entry is kept.
		if (dict != null && !CheckHasID(id))
		{
			dict.Add(id, dataVO);
		}
	}
}
