/*
 * Team-fight entry screen. It fills the looping scroller with the team types and starts at the
 * open index from TeamFightingDataCenter. Each resume asks the server for the open levels.
 * Selection changes are only logged, and the help button opens the global help panel with
 * localized tips.
 */
using UnityEngine;

public class UITeamFightingMainPanel : UIPanelCtrlBase
{
    public UIScrollLoopCtrl scrollLoopCtrl;
    public GameObject instanceItemPrefab;

    protected override void _OnOpen(params object[] objs)
    {
        SetData();
    }

    protected override void _OnResume()
    {
        // Sent on every resume, not only on the first open.
        TeamServerCGMessage.CG_Show_Open_Level(true);
    }

    protected override void _OnPause()
    {

    }

    protected override void _OnClose()
    {

    }

    private void SetData()
    {
        scrollLoopCtrl.Set(TeamFightingDataCenter.GetTeamMainList(), instanceItemPrefab, TeamFightingDataCenter.GetTeamMainListOpenIndex());
    }

    public void OnSelectChanged(UIScrollPickerItemCtrlBase item, int itemIndex)
    {
        Debug.Log("Cur Selected itemIndex: " + itemIndex);
    }

    /// <summary>
    /// 点开帮助描述界面
    /// </summary>
    public void OnHelpBtnClick()
    {
        UIPanelManagerGlobal.instance.OpenPanel("Global/UIHelpPanel", StormLocalization.Get("TeamFightingTeamPanel_HelpTips"));
    }
}
