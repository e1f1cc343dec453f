/*
 * Shows the club contribution ranking with a this-week and a last-week tab. Opening resets the
 * selected page, selects tab 0 and registers RefreshTabRank for rank data. Choosing a tab sends a
 * request for that page. Each time data arrives, the callback fills the current page's grid from
 * the shared rank list and shows the own club's rank or a no-rank marker. Closing removes the
 * callback.
 */
using UnityEngine;

public class ClubWarRankingPanel : UIPanelCtrlBase
{
	public UILabel				lblMyRank;
	public UILabel				lblMyContribute;
	public GameObject			emptyObj;
	public UISuperGrid 			thisWeekGrid;
	public UISuperGrid			lastWeekGrid;
	public UIAnimTabCtrl		tabCtrl;
	public GameObject			clubWarRankItem;
	public GameObject			noRankObj;
	/// <summary>
	/// -1 means no page has been chosen yet, so OnTabSelected sends a request for any other page,
	/// and a refresh that arrives before then fills no grid.
	/// </summary>
	int curSelectPage = -1;//0本周 1 上周

	protected override void _OnOpen (params object[] obj)
	{
		curSelectPage = -1;
		
		tabCtrl.SelectTab(0);
		DynamicDataCenter.RequestData(EmDataType.ClubWarRank, RefreshTabRank, true);
	}

	protected override void _OnClose ()
	{
		DynamicDataCenter.RemoveCallBack(EmDataType.ClubWarRank, RefreshTabRank);
	}

	void RefreshTabRank (params object[] paras)
	{
		//display mine info
		lblMyContribute.text = ClubWarDataCenter.clubWarRankInfo.contribute.ToString();
		// CheckMyClubRank scans the whole list on each call and returns -1 when the own club is
		// absent, which shows the no-rank object instead of the rank label.
		noRankObj.SetActive (CheckMyClubRank() == -1);
		lblMyRank.gameObject.SetActive (CheckMyClubRank() != -1);
		lblMyRank.text = CheckMyClubRank ().ToString ();

		emptyObj.SetActive(false);
		// Both pages read the same rankList; which week it holds depends on the last request sent
		// from OnTabSelected.
		switch (curSelectPage)
		{
		case 0:
			thisWeekGrid.gameObject.SetActive(true);
			lastWeekGrid.gameObject.SetActive(false);
			
			thisWeekGrid.SetInfoList<ClubWarRankInfo>(ClubWarDataCenter.clubWarRankInfo.rankList,clubWarRankItem);
			if(thisWeekGrid.itemObjList.Count==0)
			{
				emptyObj.SetActive(true);
			}
			break;
		case 1:
			thisWeekGrid.gameObject.SetActive(false);
			lastWeekGrid.gameObject.SetActive(true);
			lastWeekGrid.SetInfoList<ClubWarRankInfo>(ClubWarDataCenter.clubWarRankInfo.rankList,clubWarRankItem);
			if(lastWeekGrid.itemObjList.Count==0)
			{
				emptyObj.SetActive(true);
			}
			break;
		default:
			break;
		}
	}

	public void OnTabSelected(int curSel)
	{
		// Selecting the tab that is already open sends nothing.
		if (curSelectPage == curSel) {
			return;
		}
		//1,在执行请求
		emptyObj.SetActive(false);
		curSelectPage = curSel;
		ClubCGMessage.CG_Show_Week_Contribute_Rank (curSelectPage, true);
	}

	int CheckMyClubRank()
	{
		int rank = - 1;
		for (int i = 0; i < ClubWarDataCenter.clubWarRankInfo.rankList.Count; i++) {
			if (ClubWarDataCenter.clubWarRankInfo.rankList [i].clubId == ClubDataCenter.clubInfo.id) {
				rank = ClubWarDataCenter.clubWarRankInfo.rankList[i].clubRank;
				break;
			}
		}
		return rank;
	}
}
