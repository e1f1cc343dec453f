/*
 * Panel listing the names of members to thank, opened with a uid list and a name list; the names
 * fill the grid, and closing sends the uid list back in a close-acknowledge message.
 */
using UnityEngine;
using System.Collections.Generic;


public class ClubDonationThanksPanel : UIPanelCtrlBase
{
	public UISuperGrid thankGrid;
	public GameObject thankItem;

	private List<string> nameList = new List<string>();
	private List<long> uidList = new List<long>();

	protected override void _OnOpen (params object[] obj)
	{
		// Fewer than two arguments logs an error and keeps the previous lists.
		if (obj.Length > 1) 
		{
			uidList = obj [0] as List<long>;
			nameList = obj [1] as List<string>;
		}
		else
		{
			Debug.LogError ("obj'Length is wrong!");
		}

		InitInterfaceData ();
	}

	private void InitInterfaceData()
	{
		thankItem.SetActive (true);
		thankGrid.SetInfoList (nameList, thankItem);
		thankItem.SetActive (false);
	}

	protected override void _OnClose ()
	{
		base._OnClose ();

		ClubCGMessage.CG_Close_Acknowledge (uidList);
	}

}
