/*
 * Lets the player buy extra stationing time for a nightmare wave. Opening takes the wave ID as its
 * first argument, clears the three toggles and fills one row per add-time template. The toggles
 * pick option 1, 2 or 3, and confirm sends the chosen template's ID to the server and closes the
 * panel.
 */
using UnityEngine;
using System.Collections.Generic;

public class FbNightmareAddTimePanel : UIPanelCtrlBase {

	public UIToggle toggle1;
	public UIToggle toggle2;
	public UIToggle toggle3;

	public List<UILabel> showTextList;
	public List<UILabel> addTimeTextList;
	public List<UIIconCtrl> addCostList;

	private UIToggle lastToggle;
	private int curWaveId;
	private int curTimeId;

	protected override void _OnOpen (params object[] obj)
	{
		base._OnOpen (obj);

		toggle1.value = toggle2.value = toggle3.value = false;
		curWaveId = 0;
		curTimeId = 0;
		if (obj.Length > 0) {
			curWaveId = (int)obj[0];
		}
		SetInterfaceData ();
	}

	/// <summary>
	/// Row i pairs add-time template i with the wave template's extra item i, so row 0 shows extra
	/// item 1's name and count. The row lists are indexed together and need at least as many
	/// entries as there are add-time templates.
	/// </summary>
	private void SetInterfaceData()
	{
		lastToggle = null;
		BattleHardTemplateVO templateVO = BattleHardTemplateVODataCenter.GetTemplateVO(curWaveId);
		List<string> nameList = new List<string>();
		List<int> countList = new List<int>();
		if (templateVO != null) {
			var itemInfo = MaterialOriginPanel.GetCommonItemInfo(templateVO.itemAdd1Type, templateVO.itemAdd1ID);
			nameList.Add(itemInfo.myName);
			countList.Add(templateVO.itemAdd1Count);
			itemInfo = MaterialOriginPanel.GetCommonItemInfo(templateVO.itemAdd2Type, templateVO.itemAdd2ID);
			nameList.Add(itemInfo.myName);
			countList.Add(templateVO.itemAdd2Count);
			itemInfo = MaterialOriginPanel.GetCommonItemInfo(templateVO.itemAdd3Type, templateVO.itemAdd3ID);
			nameList.Add(itemInfo.myName);
			countList.Add(templateVO.itemAdd3Count);
		}
		for (int i = 0; i < BattleHardAddTemplateVODataCenter.instance.array.Length; i ++) {
			BattleHardAddTemplateVO vo = BattleHardAddTemplateVODataCenter.instance.array[i];
			showTextList[i].text = StormLocalization.Get(vo.addDesplayID) +  nameList[i] + "x" + countList[i];
			addTimeTextList[i].text = vo.addHour + StormLocalization.Get("CommonLabel_hoursnum");
			addCostList[i].SetInfo(0,(int)EItemType.Diamond,vo.addCost);
		}
	}

	/// <summary>
	/// Works like a radio group: clicking the active option does nothing, and otherwise the
	/// previous toggle is cleared.
	/// </summary>
	public void OnToggle1Click()
	{
		if (lastToggle == toggle1)
		{
			return;
		}

		if (lastToggle != null)
		{
			lastToggle.value = false;
		}
		curTimeId = 1;
		lastToggle = toggle1;
		toggle1.value = true;
	}

	public void OnToggle2Click()
	{
		if(lastToggle == toggle2)
		{
			return;
		}
		
		if(lastToggle != null)
		{
			lastToggle.value = false;
		}
		curTimeId = 2;
		lastToggle = toggle2;
		toggle2.value = true;
	}

	public void OnToggle3Click()
	{
		if(lastToggle == toggle3)
		{
			return;
		}
		
		if(lastToggle != null)
		{
			lastToggle.value = false;
		}
		curTimeId = 3;
		lastToggle = toggle3;
		toggle3.value = true;
	}

	/// <summary>
	/// Nothing is sent unless a template exists for curTimeId; the panel closes either way.
	/// </summary>
	public void OnConfirmBtnClick()
	{
		BattleHardAddTemplateVO vo = BattleHardAddTemplateVODataCenter.GetTemplateVO(curTimeId);
		if (vo != null) {
			WarCGMessage.CG_AddTime_StationedInfo(curWaveId, vo.ID);
		}
		CloseClick ();
	}
}
