/*
 * Hosts four ladder pages behind a tab control and shows only the page for the current tab index.
 * Opening initializes ladder data, registers an award-data callback, sends a reward request, then
 * selects the main page. Closing hides every page, removes that callback and clears the static
 * instance.
 */
using UnityEngine;

public class UILabberMatchPanel : UIPanelCtrlBase
{
	public UITabCtrl tabCtrl;
	public UILadderMatchPage lmMainPage;
	public UILadderRankPage lmRankPage;
	public UILadderRewardPage lmRewardPage;
	public UILadderOfficialPage lmOfficialPage;

	public static UILabberMatchPanel instance = null;

	public const int LABBER_MAIN_PAGE = 0;
	public const int LABBER_RANK_PAGE = 1;
	public const int LABBER_REWARD_PAGE = 2;
	public const int LABBER_STAGE_PAGE = 3;

	/// <summary>
	/// -1 means no page is selected, so the first call to OnTabSelected with any valid index passes
	/// its equality check.
	/// </summary>
	private int curIndex = -1;


	#region 初始化

	protected override void _OnOpen(params object[] obj)
	{
		base._OnOpen(obj);
		instance = this;
		LadderDataCenter.InitData();

		DynamicDataCenter.RequestData(EmDataType.LadderMatchShowAward, RefreshLadderMatchAward, true);
		LadderMatchCGMessage.CG_Ladder_Match_Show_Reward(true);

		// Reset on each open so a reopened panel shows its page again even if that tab was last
		// selected.
		curIndex = -1;
		tabCtrl.SelectTab(LABBER_MAIN_PAGE);
	}

	protected override void _OnClose()
	{
		base._OnClose();
		HiddenAll();

		DynamicDataCenter.RemoveCallBack(EmDataType.LadderMatchShowAward, RefreshLadderMatchAward);
		instance = null;
	}

	public override void CloseClick()
	{
		base.CloseClick();
		Main.StartCityScene();
    }
    #endregion


    #region 逻辑

    void RefreshLadderMatchAward(params object[] paras)
    {
        // Award data only refreshes the reward page while it is the selected tab.
        if (curIndex == LABBER_REWARD_PAGE)
        {
            lmRewardPage.UpdateData();
        }
    }
	#endregion



	#region 界面调用


	public void OnTabSelected(int index)
    {
        if (curIndex == index)
		{
			return;
		}
		curIndex = index;
		// Hiding all pages first keeps at most one visible; an index outside 0–3 leaves all
		// hidden.
		HiddenAll();
		
		switch (index)
		{
			case LABBER_MAIN_PAGE:
				lmMainPage.Show();
				break;
			case LABBER_RANK_PAGE:
				lmRankPage.Show();
				break;
			case LABBER_REWARD_PAGE:
				lmRewardPage.Show(0);
				break;
			case LABBER_STAGE_PAGE:
				lmOfficialPage.Show();
				break;
		}
	}

	void HiddenAll()
	{
		lmMainPage.Hidden();
		lmRankPage.Hidden();
		lmRewardPage.Hidden();
		lmOfficialPage.Hidden();
	}

	#endregion
}
