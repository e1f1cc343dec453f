using UnityEngine;

/// <summary>
/// 通天副本排行榜: asks for the ranking on open; the personal tab (EWarHighestRankingType.Rank)
/// lists the ranking's rows, the other tab shows the player's own rank. Both are filled by their
/// data callbacks, requested on open and removed on close.
/// </summary>
public class WarHighestRankingPanel : UIPanelCtrlBase
{
	public UITabCtrl tabCtrl;
	public GameObject rankPage;
	public UISuperGrid rankGrid;
	public GameObject rankItemPrefab;
	public GameObject myRankPage;
	public UILabel myRankLabel;

	protected override void _OnOpen(params object[] obj)
	{
		base._OnOpen(obj);
		tabCtrl.SelectTab((int)EWarHighestRankingType.Rank);

		DynamicDataCenter.RequestData(EmDataType.WarHighestRankInfo, ShowRankList, true);
		DynamicDataCenter.RequestData(EmDataType.WarHighestMyRank, ShowMyRank, true);
		WarhighestCGMessage.CG_WarHighest_Rank(true);
	}

	protected override void _OnClose()
	{
		DynamicDataCenter.RemoveCallBack(EmDataType.WarHighestRankInfo, ShowRankList);
		DynamicDataCenter.RemoveCallBack(EmDataType.WarHighestMyRank, ShowMyRank);
		base._OnClose();
	}

	public void OnTabSelected(int selectedId)
	{
		rankPage.SetActive(selectedId == (int)EWarHighestRankingType.Rank);
		myRankPage.SetActive(selectedId == (int)EWarHighestRankingType.Reward);
	}

	private void ShowRankList(params object[] paras)
	{
		rankGrid.SetInfoList(WarhighestDataCenter.warhighestRankList, rankItemPrefab, false, true);
	}

	private void ShowMyRank(params object[] paras)
	{
		myRankLabel.text = WarhighestDataCenter.rank.ToString();
	}
}
