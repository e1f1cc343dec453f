/*
 * Indexes CommentTemplateVO rows by id into a static dictionary that Init fills from the array;
 * GetTemplateVO is the only lookup and rebuilds the index after Clear.
 */
using UnityEngine;
using System.Collections.Generic;

public class CommentTemplateVODataCenter : StaticDataCenterBase
{
	public CommentTemplateVO[] array;
	public static CommentTemplateVODataCenter instance;
	private static Dictionary<int, CommentTemplateVO> dict;
	public override object[] CreateArray(int arrayNum)
	{
		array = new CommentTemplateVO[arrayNum];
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
		instance = this;
		if (dict == null)
		{
			dict = new Dictionary<int, CommentTemplateVO>();
		}
		else
		{
			dict.Clear();
		}
		for (int counter = 0; counter < array.Length; counter++)
		{
			CommentTemplateVO dataVO = array[counter];
			// A repeated id is logged and skipped, keeping the earlier row.
			if (dict.ContainsKey(dataVO.id))
			{
				Debug.LogError("CommentTemplateVO 出现重复的ID " + dataVO.id);
				continue;
			}
			dict.Add(dataVO.id, dataVO);
		}
	}
	public static CommentTemplateVO GetTemplateVO(int id, bool must = true)
	{
		// Expects Init to have run on some object, which sets instance.
		if (dict == null) instance.Init();
		if (dict.ContainsKey(id))
		{
			return dict[id];
		}
		// With must false, a miss returns null without logging.
		if (must)
			Debug.LogError("Id=" + id + " isn't found in CommentTemplateVO");
		return null;
	}
}
