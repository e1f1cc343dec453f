using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The hero to station on a nightmare wave (opened by the station panel with the wave id): lists
/// the player's heroes; a tap on one sends it to the wave, whose station info reply the station
/// panel shows.
/// </summary>
public class ChooseHeroFbNightmareWavePanel : UIPanelCtrlBase {

	public UISuperGrid heroGrid;
	public GameObject heroItem;

	private int curWaveID;

	/// <summary>
	/// obj[0] is the wave id.
	/// </summary>
	protected override void _OnOpen (params object[] obj)
	{
		base._OnOpen (obj);

		if (obj.Length == 0)
			return;

		curWaveID = (int)obj [0];
		List<ItemInfo> heroList = new List<ItemInfo>();
		foreach (HeroData hero in HeroDataCenter.GetHeroData(0)) {
			heroList.Add(MUtils.MakeItemInfo(hero.heroServerData.key, EItemType.Hero));
		}
		heroGrid.SetInfoList(heroList, heroItem, false, true);
		heroGrid.SetCallBackFunction(gameObject, "OnHeroItemClicked");
	}

	public void OnHeroItemClicked(UIChooseHeroItem item)
	{
		WarCGMessage.CG_StationedInfo(curWaveID, item.itemInfo.heroKey, true);
		CloseClick();
	}
}
