/*
 * Shows the harem overview: how many interactions remain, totals for four stat types, and a grid
 * of every harem template. The panel requests harem info from the server on open and again
 * whenever award or interaction data updates. The reply is handled by Show_Harem_Info, which fills
 * the labels and rebuilds the static singleHaremDataList. Unlocked entries come first, sorted by
 * favor, followed by locked ones. The static helpers let other code look up entries in that list
 * by index.
 */
using System.Collections.Generic;
using UnityEngine;

public class SingleHaremData
{
	public bool isUnlock;

	public long unlockTime;

	public int fitNum;

	public int interactTime;

	public HaremTemplateVO haremdata;
}

public class UIHaremPanel : UIPanelCtrlBase
{
	public UILabel interactLabel;

	public UILabel attackLabel;

	public UILabel hpLabel;

	public UILabel physicLabel;

	public UILabel magicLabel;

	public UISuperGrid grid;

	public GameObject itemPerfab;

	private HaremConstantTemplateVO constantHarem;

	/// <summary>
	/// Shared by every instance and rebuilt by each SetViewInfo call; the static lookups read from
	/// it.
	/// </summary>
	public static List<SingleHaremData> singleHaremDataList = new List<SingleHaremData>();

	public List<HaremTemplateVO> HareList = new List<HaremTemplateVO>();

	private const int attactType = 1;

	private const int pyhsicType = 2;

	private const int magicType = 10;

	private const int hpType = 3;

	private const int unlockstatus = 1;

	protected override void _OnOpen(params object[] obj)
	{
		base._OnOpen(obj);
		if (constantHarem == null)
		{
			constantHarem = HaremConstantTemplateVODataCenter.instance.array[0];
		}
		// The Show_Harem_Info reply fills the view. Award and interaction updates only send a
		// fresh request, and that request's reply comes back through Show_Harem_Info. _OnClose
		// removes the same three callbacks.
		DynamicDataCenter.RequestData(EmDataType.Show_Harem_Info, Show_Harem_Info, true);
		DynamicDataCenter.RequestData(EmDataType.Harem_Award, RefreshdatafromServer, true);
		DynamicDataCenter.RequestData(EmDataType.Harem_Interact, RefreshdatafromServer, true);
		RefreshdatafromServer();
		if (HareList == null || HareList.Count == 0)
		{
			HareList = StaticDataCenter.GetAllHaremListData();
		}
	}

	private void RefreshdatafromServer(params object[] paras)
	{
		HaremCGMessage.CG_Show_Harem_Info(true);
	}

	private void Show_Harem_Info(params object[] paras)
	{
		if (paras != null && paras.Length != 0)
		{
			GC_Show_Harem_Info_Msg msg = paras[0] as GC_Show_Harem_Info_Msg;
			// Shows remaining over total. Example: with 5 allowed and 2 used, the label reads
			// "3/5".
			interactLabel.text = $"{constantHarem.interactionTimes - msg.interactNum}/{constantHarem.interactionTimes}";
			hpLabel.text = GetCountTypeNum(3, msg.harems) + string.Empty;
			attackLabel.text = GetCountTypeNum(1, msg.harems) + string.Empty;
			magicLabel.text = GetCountTypeNum(10, msg.harems) + string.Empty;
			physicLabel.text = GetCountTypeNum(2, msg.harems) + string.Empty;
			SetViewInfo(msg.harems, msg.interactNum);
		}
	}

	private int GetCountTypeNum(int type, List<Harem> harems)
	{
		int total = 0;
		HaremTemplateVO templateVO;
		foreach (Harem harem in harems)
		{
			templateVO = HaremTemplateVODataCenter.GetTemplateVO(harem.haremId, true);
			total += GetOnetypeValue(type, templateVO, harem.favor);
		}
		return total;
	}

	/// <summary>
	/// Returns 0 if favor is below skillLiking. Otherwise, it adds up the parameters of the five
	/// skill slots that match the type and are unlocked at the role's level. The sum is then scaled
	/// down in whole tenths of favor divided by upperLimit, using integer division. Example: with
	/// favor 55, upperLimit 100 and a sum of 30, the ratio is 5, so the result is 15.
	/// </summary>
	private int GetOnetypeValue(int type, HaremTemplateVO hto, int favor)
	{
		int value = 0;
		if (favor < hto.skillLiking)
		{
			return value;
		}
		int lv = RoleDataCenter.roleInfoData.roleInfoBean.lv;
		if (hto.skillType1 == type && lv >= hto.unlockLevel1)
		{
			value += hto.skillParameter1;
		}
		if (hto.skillType2 == type && lv >= hto.unlockLevel2)
		{
			value += hto.skillParameter2;
		}
		if (hto.skillType3 == type && lv >= hto.unlockLevel3)
		{
			value += hto.skillParameter3;
		}
		if (hto.skillType4 == type && lv >= hto.unlockLevel4)
		{
			value += hto.skillParameter4;
		}
		if (hto.skillType5 == type && lv >= hto.unlockLevel5)
		{
			value += hto.skillParameter5;
		}
		int ratio = favor * 10 / hto.upperLimit;
		value = value * ratio / 10;
		return value;
	}

	private void SetViewInfo(List<Harem> ownList, int interactTime)
	{
		singleHaremDataList.Clear();
		List<SingleHaremData> unlockedList = new List<SingleHaremData>();
		List<SingleHaremData> lockedList = new List<SingleHaremData>();
		foreach (HaremTemplateVO template in HareList)
		{
			SingleHaremData singleHaremData = new SingleHaremData();
			singleHaremData.haremdata = template;
			// A template counts as unlocked only when the owned list has a harem with the
			// template's heroID whose status is in battle.
			Harem activeHarem = GetOneActiveHarem(singleHaremData.haremdata.heroID, ownList);
			singleHaremData.interactTime = interactTime;
			if (activeHarem != null)
			{
				singleHaremData.isUnlock = true;
				singleHaremData.fitNum = activeHarem.favor;
				unlockedList.Add(singleHaremData);
			}
			else
			{
				singleHaremData.isUnlock = false;
				singleHaremData.fitNum = 0;
				lockedList.Add(singleHaremData);
			}
		}
		// Locked entries keep template order after the sorted unlocked ones. List.Sort is not
		// stable, so the order of entries with equal favor is not fixed.
		unlockedList.Sort(sortByFavor);
		singleHaremDataList.AddRange(unlockedList);
		singleHaremDataList.AddRange(lockedList);
		grid.SetInfoList(singleHaremDataList, itemPerfab, false, false);
	}

	private int sortByFavor(SingleHaremData x, SingleHaremData y)
	{
		// Sorts by descending favor. Example: x = 30 and y = 50 gives 20, which is positive, so y
		// comes first.
		return y.fitNum - x.fitNum;
	}

	private Harem GetOneActiveHarem(int heroId, List<Harem> ownList)
	{
		foreach (Harem own in ownList)
		{
			if (own.haremId == heroId && own.haremStatu == (int)HaremStatus.HAREM_IN_BATTLE_YES)
			{
				return own;
			}
		}
		return null;
	}

	protected override void _OnClose()
	{
		base._OnClose();
		DynamicDataCenter.RemoveCallBack(EmDataType.Show_Harem_Info, Show_Harem_Info);
		DynamicDataCenter.RemoveCallBack(EmDataType.Harem_Award, RefreshdatafromServer);
		DynamicDataCenter.RemoveCallBack(EmDataType.Harem_Interact, RefreshdatafromServer);
	}

	/// <summary>
	/// Matches by heroID and returns -1 when no entry has it.
	/// </summary>
	public static int GetHaremIndex(SingleHaremData data)
	{
		for (int i = 0; i < singleHaremDataList.Count; i++)
		{
			if (singleHaremDataList[i].haremdata.heroID == data.haremdata.heroID)
			{
				return i;
			}
		}
		return -1;
	}

	public static bool IsHaremUnlocked(int index)
	{
		// Returns false for an index outside the list, instead of throwing.
		if (index < 0 || index >= singleHaremDataList.Count)
		{
			return false;
		}
		return singleHaremDataList[index].isUnlock;
	}

	public static SingleHaremData GetHaremDataByIndex(int index)
	{
		if (index < 0 || index >= singleHaremDataList.Count)
		{
			return null;
		}
		return singleHaremDataList[index];
	}
}
