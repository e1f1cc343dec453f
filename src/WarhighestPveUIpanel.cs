/*
 * Main panel for the WarHighest mode, with a small controller that fills a role's name, level,
 * VIP, icon and rank. On open the panel requests the total score, the player info and the player's
 * rank, each with a callback that fills its part of the view. Closing removes those three
 * callbacks again. SetCurLevelInfo fills the level name, level score and an opening-day tip for a
 * level ID. Closing by button sends the player back to the city.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 通天副本角色信息
/// </summary>
public class WarhighestPveRoleInfoCtrl : MonoBehaviour
{
	public UILabel roleNameLable;
	public UILabel rankNumLable;
	public UILabel lvLabel;
	public UIVIPCtrl vipCtrl;
	public UIImageCtrl roleIconCtrl;

	/// <summary>
	/// The level arrives as display text; VIP level and image ID go to their own controllers.
	/// </summary>
	public void SetInfo(string nametext, string lvtext, int viplv, int roleImgID)
	{
		roleNameLable.text = nametext;
		lvLabel.text = lvtext;
		vipCtrl.SetVIP(viplv);
		roleIconCtrl.SetImage(roleImgID);
	}
	public void SetRank(int ranknum)
	{
		rankNumLable.text = ranknum.ToString();
	}
}

/// <summary>
/// 通天副本主界面
/// </summary>
public class WarhighestPveUIpanel : UIPanelCtrlBase
{
	public WarhighestPveRoleInfoCtrl roleInfoCtrl;
	public HeadIconFrameCtrl headFrameCtrl;
	public UILabel levelNameLabel;
	public UILabel levelOpenTipsLabel;
    public UILabel curLevelScore;
    public UILabel totalScore;

    public const string OPENTIPS_WHATDAY = "WARHIGHEST_OPENTIPS_WHATDAY";
	public const string UPPER_NUM = "UPPER_NUM_";

	protected override void _OnOpen(params object[] obj)
	{
		base._OnOpen(obj);

        //请求总积分信息刷新
        DynamicDataCenter.RequestData(EmDataType.WarHighestMyScore, SetTotalScore, true);
		//请求主角信息刷新
		DynamicDataCenter.RequestData(EmDataType.PLAYERINFO, SetMyRoleInfo, true);
		//请求主角排名，主界面不提示周几开放
		DynamicDataCenter.RequestData(EmDataType.WarHighestMyRank, SetMyRank, true);
	}

    private void SetTotalScore(params object[] paras)
    {
        totalScore.text = WarhighestDataCenter.totalScore.ToString();
    }

	private void SetMyRoleInfo(params object[] paras)
	{
		// Reads the role from RoleDataCenter rather than from the callback parameters.
		RoleInfoBean roleinfobean = RoleDataCenter.roleInfoData.roleInfoBean;
        headFrameCtrl.SetHeadIconFrame(roleinfobean.roleKey);
		roleInfoCtrl.SetInfo(roleinfobean.name, roleinfobean.lv.ToString(), roleinfobean.vipLv, roleinfobean.image);
	}

	private void SetMyRank(params object[] paras)
	{
		roleInfoCtrl.SetRank(WarhighestDataCenter.rank);
	}

	public void SetCurLevelInfo(int curLevelID)
	{
		// Looks the level up by ID, unlike the choose panel, which uses an index; an unknown ID
		// changes nothing.
		WarhighestBean myData = WarhighestDataCenter.GetWarhighestLevelDataByLevelID(curLevelID);
		if (myData != null) {
			WarhighestTemplateVO template = WarhighestTemplateVODataCenter.GetTemplateVO(curLevelID, true);
			if(template!=null) {
				levelNameLabel.text = StormLocalization.Get(template.levelName);
			} else {
				Debug.LogError("通天副本当前ID不存在 "+curLevelID);
			}
            curLevelScore.text = myData.levelScore.ToString();
			// The localized format string takes MUtils.GetUPPERNum of the level ID as its single
			// argument.
			levelOpenTipsLabel.text = string.Format(StormLocalization.Get(OPENTIPS_WHATDAY), MUtils.GetUPPERNum(myData.levelId));
		}
	}
	
	private string GetUPPERNum(int whatday)
	{
		return StormLocalization.Get(UPPER_NUM + whatday);
	}
	// data
    public override void ClearLogicRef()
    {
        base.ClearLogicRef();
    }

    public override void CloseClick()
    {
        // BackToCity runs before the base close.
        LevelManagerWarhighest.instance.BackToCity();   	 // 回城不用请求后端副本状态
        base.CloseClick();
    }

	#region UI生命周期
    protected override void _OnClose()
    {
    	//回收请求
    	DynamicDataCenter.RemoveCallBack(EmDataType.WarHighestMyScore, SetTotalScore);
		DynamicDataCenter.RemoveCallBack(EmDataType.PLAYERINFO, SetMyRoleInfo);
		DynamicDataCenter.RemoveCallBack(EmDataType.WarHighestMyRank, SetMyRank);
        base._OnClose();
    }

    protected override void _OnPause()
    {
        base._OnPause();
    }

    protected override void _OnResume()
    {
        base._OnResume();
        if (EnhanceShow.instance != null && !EnhanceShow.instance.gameObject.activeSelf) {
            EnhanceShow.instance.gameObject.SetActive(false);
        }
    }

    public void OnBtnViewRankPanelClicked()
    {
        UIPanelManagerLocal.instance.OpenPanel("WarHighest/WarHighestRankingPanel");
    }

    public void OnHelpClick()
    {
        // Opens the global help panel with the localized help text as its argument.
        UIPanelManagerGlobal.instance.OpenPanel("Global/UIHelpPanel", StormLocalization.Get("WarhighestPveUIpanel_help"));
    }

	#endregion
} // end class
