/*
 * Lists clubs the player can join, in one of two views: a paged list of all clubs and a list of
 * search results. Opened with a search-result message, it shows only those results. Opened with no
 * arguments, it subscribes to ClubDataCenter's club-list callback, requests page 1 and draws
 * whatever list is already cached; the subscription is removed on close. As the all-clubs grid
 * shows items it calls RequestPageClubInfo, which requests the neighbouring pages, with
 * curShowPage used to skip repeats. Clicking an item asks for that club's details, the search
 * button sends the typed text, and the create button checks level or VIP first.
 */
using UnityEngine;
using System.Collections.Generic;
public class ClubAddUIPanel : UIPanelCtrlBase
{
	public UIInput inputSearchTxt;
	public GameObject prefabCommunityaddItem;

	public GameObject noticeNoSearchResult;
	public GameObject allClubObjLst;
	public GameObject searchResultClubObjLst;

	public UISuperGrid allClubGrid;
	public UISuperGrid searchResultClubGrid;
	
	/// <summary>
	/// Last page number handled by RequestPageClubInfo; -1 matches no page, so the first grid
	/// callback after opening always sends requests.
	/// </summary>
	private short curShowPage = -1;

	protected override void _OnOpen (params object[] obj)
	{
		// A search-result message as the first argument shows only those results and skips the
		// subscription and the page request.
		if(obj != null && obj.Length > 0)
		{
			GC_Search_Club_Msg msg = (GC_Search_Club_Msg)obj[0];
			UpdateSearchResultCommunityItemGridUI(msg.clubList);
			return;
		}

		ClubDataCenter.clubListReceivedCallBack += UpdateCommunityItemGridUI;

		ClubDataCenter.RequestPageClubInfo (1);
		curShowPage = -1;
		UpdateCommunityItemGridUI ();
	}

	protected override void _OnClose ()
	{
		ClubDataCenter.clubListReceivedCallBack -= UpdateCommunityItemGridUI;

		UpdateCommunityItemGridUI ();
	}

	private void UpdateSearchResultCommunityItemGridUI(List<ClubInfoBean> club)
	{
		allClubObjLst.gameObject.SetActive(false);
		searchResultClubObjLst.gameObject.SetActive (true);


		if (club == null)
			return;

		//刷新搜索结果列表
		noticeNoSearchResult.SetActive(club.Count == 0);

		searchResultClubGrid.SetInfoList<ClubInfoBean> (club, prefabCommunityaddItem, false, searchResultClubGrid.itemInfoCount == 0);
		
		searchResultClubGrid.SetCallBackFunction (gameObject, "OnCommunityAddItemClicked", true);
	}
	
	private void UpdateCommunityItemGridUI(params object[] obj)
	{
		allClubObjLst.gameObject.SetActive(true);
		searchResultClubObjLst.gameObject.SetActive (false);

		if (ClubDataCenter.showClubInfoLst == null)
			return;

		// Cleared before adding because this runs on each club-list callback; without it one more
		// RequestPageClubInfo handler would be attached per refresh.
		allClubGrid.onShowItem = null;
		allClubGrid.onShowItem += RequestPageClubInfo;
		allClubGrid.SetInfoList<ClubInfoBean> (ClubDataCenter.showClubInfoLst, prefabCommunityaddItem, false, allClubGrid.itemInfoCount == 0);
		allClubGrid.SetCallBackFunction (gameObject, "OnCommunityAddItemClicked", true);
	}

	public void OnCommunityAddItemClicked(ClubAddItemCtrl ctrl)
	{
		if (ctrl != null && ctrl.clubInfo != null)
		{
			//显示公会详细信息
			ClubCGMessage.CG_Show_Club_Info(ctrl.clubInfo.id);
		} 
	}

	public void OnBtnSearchClubClicked()
	{
		// Empty text, or text equal to the localized hint string, is not searched.
		if(string.IsNullOrEmpty(inputSearchTxt.label.text) || inputSearchTxt.label.text == StormLocalization.Get("CommunityAdd_search_infomation"))
			return;

		ClubCGMessage.CG_Search_Club( inputSearchTxt.label.text);
	}

	public void OnBtnCreatClubClicked()
	{
		// Either the level or the VIP level reaching its threshold is enough to create a club.
		if(RoleDataCenter.roleInfoData.roleInfoBean.lv >= StaticDataCenter.GetClubConstVO().createLv || RoleDataCenter.roleInfoData.roleInfoBean.vipLv >=  StaticDataCenter.GetClubConstVO().createVip)
		{
			ClubCreateUIPanel.isOpenPanel = true;
			ClubCGMessage.CG_ReFresh_Club_Name();
		}
		else
		{
			UIPopTipsManager.PopText(string.Format(StormLocalization.Get("Club_Create_Club_Condition"),StaticDataCenter.GetClubConstVO().createVip, StaticDataCenter.GetClubConstVO().createLv));
		}
	}

	public void RequestPageClubInfo(int dataIndex)
	{
		TDDebug.LogClub ("UISuperGrid回调：" + dataIndex);
		//请求数据
		int curPage = (dataIndex / 10) + 1;
		if (curShowPage == curPage)
			return;//当前显示的请求过

		curShowPage = (short)curPage;
		//请求数据
		ClubDataCenter.RequestPageClubInfo ((short)(curShowPage - 1));
		ClubDataCenter.RequestPageClubInfo ((short)(curShowPage + 1));
	}

	public void OnSearchTextChanged()
	{
		if(string.IsNullOrEmpty(inputSearchTxt.label.text))
		{
			allClubObjLst.gameObject.SetActive(true);
			searchResultClubObjLst.gameObject.SetActive (false);
		}
		else
		{
			
			allClubObjLst.gameObject.SetActive(false);
			noticeNoSearchResult.SetActive(false);
			searchResultClubObjLst.gameObject.SetActive (true);
		}
	}
}
