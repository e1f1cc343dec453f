/*
 * Holds FBInvitationTemplateVO rows keyed by ID. Loading runs CreateArray, then fills the returned
 * array, then calls Init. Init must come last because it sets instance; without instance,
 * GetTemplateVO returns null and AddTemplateVO adds nothing. Clear empties and nulls the shared
 * dictionary but keeps array, so the table can be rebuilt on demand.
 */
using System.Collections.Generic;
using UnityEngine;

public class FBInvitationTemplateVODataCenter : StaticDataCenterBase
{
	public FBInvitationTemplateVO[] array;

	public static FBInvitationTemplateVODataCenter instance;

	private static Dictionary<int, FBInvitationTemplateVO> dict;

	public override object[] CreateArray(int arrayNum)
	{
		this.array = new FBInvitationTemplateVO[arrayNum];
		return this.array;
	}

	public override void Clear()
	{
		if (FBInvitationTemplateVODataCenter.dict != null)
		{
			FBInvitationTemplateVODataCenter.dict.Clear();
			FBInvitationTemplateVODataCenter.dict = null;
		}
	}

	public override void Init()
	{
		FBInvitationTemplateVODataCenter.instance = this;
		// The existing dictionary is reused when present, so a second Init, even on another
		// object, replaces every entry with the rows of this object's array.
		if (FBInvitationTemplateVODataCenter.dict == null)
		{
			FBInvitationTemplateVODataCenter.dict = new Dictionary<int, FBInvitationTemplateVO>();
		}
		else
		{
			FBInvitationTemplateVODataCenter.dict.Clear();
		}
		foreach (FBInvitationTemplateVO fbinvitationTemplateVO in this.array)
		{
			if (FBInvitationTemplateVODataCenter.dict.ContainsKey(fbinvitationTemplateVO.ID))
			{
				Debug.LogError("FBInvitationTemplateVO 出现重复的ID " + fbinvitationTemplateVO.ID);
			}
			else
			{
				FBInvitationTemplateVODataCenter.dict.Add(fbinvitationTemplateVO.ID, fbinvitationTemplateVO);
			}
		}
	}

	public static FBInvitationTemplateVO GetTemplateVO(int id, bool must = true)
	{
		if (FBInvitationTemplateVODataCenter.instance == null)
		{
			return null;
		}
		if (FBInvitationTemplateVODataCenter.dict == null)
		{
			FBInvitationTemplateVODataCenter.instance.Init();
		}
		if (FBInvitationTemplateVODataCenter.dict.ContainsKey(id))
		{
			return FBInvitationTemplateVODataCenter.dict[id];
		}
		if (must)
		{
			Debug.LogError("Id=" + id + " isn't found in FBInvitationTemplateVO");
		}
		return null;
	}

	/// <summary>
	/// Unlike GetTemplateVO, this never calls Init. After Clear it returns false for every id until
	/// something rebuilds the table.
	/// </summary>
	public static bool CheckHasID(int id)
	{
		if (FBInvitationTemplateVODataCenter.instance == null)
		{
			return false;
		}
		if (FBInvitationTemplateVODataCenter.dict == null)
		{
			return false;
		}
		if (FBInvitationTemplateVODataCenter.dict.ContainsKey(id))
		{
			return true;
		}
		return false;
	}

	public static void AddTemplateVO(int id, FBInvitationTemplateVO dataVO)
	{
		// Rebuilds only when instance exists. With no instance and no table, the next check skips
		// the add.
		if (FBInvitationTemplateVODataCenter.dict == null && FBInvitationTemplateVODataCenter.instance != null)
		{
			FBInvitationTemplateVODataCenter.instance.Init();
		}
		if (FBInvitationTemplateVODataCenter.dict == null || FBInvitationTemplateVODataCenter.CheckHasID(id))
		{
			return;
		}
		FBInvitationTemplateVODataCenter.dict.Add(id, dataVO);
	}
}
