using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Drives a UISuperGrid for a panel: fills it with a list, hands item clicks to a method of the
/// panel, and selects items by index. Across refills the selected entry stays selected when the
/// new list holds an entry that the panel's equality test matches.
/// </summary>
public class GridAdapter : MonoBehaviour
{
	public delegate bool IsItemDataEquel(object leftObj, object rightObj);

	private UISuperGrid grid;
	private IsItemDataEquel isEqual;
	private object selectedData;

	public void Init(UISuperGrid grid, IsItemDataEquel isEqual)
	{
		this.grid = grid;
		this.isEqual = isEqual;
		selectedData = null;
	}

	public void ClearObjList()
	{
		grid.ClearObjList();
		selectedData = null;
	}

	/// <summary>
	/// Fills the grid and routes item clicks to handle's funcName. The previously selected entry
	/// is marked again when an equal one is in the new list; its click is not fired.
	/// </summary>
	public void SetInfoList<T>(List<T> infoList, GameObject prefab, GameObject handle, string funcName, bool bResetPos = false)
	{
		grid.SetInfoList(infoList, prefab, false, bResetPos);
		grid.SetCallBackFunction(handle, funcName, true);
		object lastSelected = selectedData;
		selectedData = null;
		if (lastSelected == null || isEqual == null || infoList == null)
		{
			return;
		}
		for (int i = 0; i < infoList.Count; i++)
		{
			if (isEqual(lastSelected, infoList[i]))
			{
				grid.SelectItem(i);
				selectedData = infoList[i];
				return;
			}
		}
	}

	public UISuperGridItemCtrl GetItem(int index)
	{
		GameObject obj = grid.GetItemObjectByDataIndex(index);
		return obj == null ? null : obj.GetComponent<UISuperGridItemCtrl>();
	}

	/// <summary>
	/// Selects the entry and fires its click, as if the player had tapped it.
	/// </summary>
	public void SelectIndex(int index)
	{
		if (index < 0 || index >= grid.itemInfoCount)
		{
			return;
		}
		grid.SelectItem(index);
		selectedData = grid.itemInfoList[index].mDataBase;
		UISuperGridItemCtrl item = GetItem(index);
		if (item != null)
		{
			item.OnClick();
		}
	}

	/// <summary>
	/// Redraws the items on show from their (possibly changed) data; with keepSelection their
	/// selected marks are redrawn too.
	/// </summary>
	public void RefreshShowingItem(bool keepSelection)
	{
		foreach (GameObject obj in grid.itemObjList)
		{
			UISuperGridItemCtrl ctrl = obj.GetComponent<UISuperGridItemCtrl>();
			if (ctrl == null || ctrl.nDataIndex < 0 || ctrl.nDataIndex >= grid.itemInfoCount || !obj.activeSelf)
			{
				continue;
			}
			UISuperGridItemInfo info = grid.itemInfoList[ctrl.nDataIndex];
			ctrl.SetInfo(info);
			if (keepSelection)
			{
				ctrl.SetSelectedState(info.bSelectedState);
			}
		}
	}
}
