/*
 * Switches among three shop tabs, each gated by a club function ID. Opening selects tab 0. A tab
 * whose function is closed shows that function's tip and reselects the last accepted tab. Every
 * show or close first closes all three tabs, so at most one tab is open.
 */
using UnityEngine;

/// <summary>
/// 工会商店界面
/// </summary>
public class UIClubShopPanel : MonoBehaviour
{
    public UIShopTab tab1;
    public UIShopTab tab2;
    public UIShopTab tab3;
    public UITabCtrl tabctrl;

    private int lastTabId = 0;
    /// <summary>
    /// 商店功能ID
    /// </summary>
    private int[] TabFuncIds = { 7, 8, 9 };

    public void OpenClubShop()
    {
        gameObject.SetActive(true);
        //默认打开商店
        tabctrl.SelectTab(0);
    }

    public void CloseClubShop()
    {
        HideAllTab();
        gameObject.SetActive(false);
    }

    /// <summary>
    /// 隐藏商店界面
    /// </summary>
    private void HideAllTab()
    {
        tab1.OnClose();
        tab2.OnClose();
        tab3.OnClose();
    }

    /// <summary>
    /// 工会商店
    /// </summary>
    /// <param name="selectedId">选中的N次序号</param>
    public void OnTabSelected(int selectedId)
    {
        if (!ClubDataCenter.IsClubFunctionOpened(TabFuncIds[selectedId]))
        {
            ClubFunctionTemplateVO tempVo = ClubFunctionTemplateVODataCenter.GetTemplateVO(TabFuncIds[selectedId]);
            if (tempVo != null)
            {
                UIPopTipsManager.PopText(StormLocalization.Get(tempVo.clickTips));
            }
            // The rejected tab never becomes lastTabId, which starts at 0.
            tabctrl.SelectTab(lastTabId);
            return;
        }

        switch (selectedId)
        {
            case 0:
                //普通商店
                ShowNormalShop();
                break;
            case 1:
                //限时商店
                ShowLimitShop();
                break;
            case 2:
                //功勋商店
                ShowRewardShop();
                break;
            default:
                break;
        }
        lastTabId = selectedId;
    }

    /// <summary>
	/// 显示普通商店
	/// </summary>
	public void ShowNormalShop()
    {
        HideAllTab();
        tab1.OnOpen();
    }

    /// <summary>
    /// 显示限时商店
    /// </summary>
    public void ShowLimitShop()
    {
        HideAllTab();
        tab2.OnOpen();
    }

    /// <summary>
    /// 显示功勋商店
    /// </summary>
    public void ShowRewardShop()
    {
        HideAllTab();
        tab3.OnOpen();
    }
}
