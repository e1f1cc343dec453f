/*
 * Hosts ten shop sub-panels behind one row of tabs and keeps at most one of them open at a time.
 * Opening takes an optional shop index and an optional mystery shop sub-tab index. It hides the
 * tabs whose feature is closed and falls back to index 0 when the requested shop is closed. Every
 * switch goes through RefreshShopData, which closes all sub-panels before opening the chosen one,
 * and then ShowMoneyType updates the currency bar. The shop indexes 0–9 must line up across
 * CheckFunctionOpen, ShowMoneyType, RefreshShopData and the order of rightTabCtrl.cellList.
 */
using UnityEngine;
using System.Collections.Generic;

public class CombineShopPanel : UIPanelCtrlBase {
    public UIAnimTabCtrl rightTabCtrl;
    //合并多个商店
    //神秘商店
    public UIMysteryShopPanel mysteryShopPanel;
    //公会商店
    public UIClubShopPanel clubShopPanel;
    //竞技商店
    public UIArenaShopPanel arenaShopPanel;
    //竞赛商城
    public CompetitionShopPanel competitionShopPanel;
    //掷骰子商店
    public UIShakeDiceShopPanel shakeDiceShopPanel;
    //夺宝商店
    public UIRouletteShopPanel rouletteShopPanel;
    //矿商店
    public UIMineShopPanel mineShopPanel;
    //无量武勋商店
    public UIWuExploitShopPanel wuExploitShopPanel;
    //天梯奖励商店
    public UILadderMedalShopPanel ladderMedalShopPanel;
    //祭坛商店
    public UIAltarShopPanel altarShopPanel;

	private GridAdapter shopGridAdapter;
    private List<ShopData> matchShopList, rewardShopList;
    //左侧tab下标
    private int leftTabIndex;
    //右侧tab下标
    private int rightTabIndex;

    public CombineShopPanel() {
    }

    protected override void _OnOpen(params object[] obj) {
        base._OnOpen(obj);
        // Closes whatever sub-panel was left open before the indexes are read, so a reopened panel
        // starts from a clean state.
        CloseAllPanel();
        // obj[0] is the shop index and obj[1] the mystery shop sub-tab; each defaults to 0 when
        // not passed, and a non-int argument throws on the cast.
        leftTabIndex = obj.Length > 0 ? (int)obj[0] : 0;
        rightTabIndex = obj.Length > 1 ? (int)obj[1] : 0;
        // CheckFunctionOpen also hides the closed tabs. For example, opening with obj = {5} while
        // the roulette activity is off returns false, and the panel falls back to shop 0.
        if (!CheckFunctionOpen()) {
            leftTabIndex = 0;
        }
        // Selects the tab for the resolved index. _OnResume reloads that shop and its currency
        // directly, so loading does not depend on OnTabSelected, which ignores a repeat of the
        // current index.
        rightTabCtrl.SelectTab(leftTabIndex);
    }

    protected override void _OnClose() {
        CloseAllPanel();
        base._OnClose();
    }

    /// <summary>
    /// Rebuilds the current shop and the currency bar each time the panel comes back, closing all
    /// sub-panels first via RefreshShopData.
    /// </summary>
    protected override void _OnResume() {
        RefreshShopData(leftTabIndex);
        ShowMoneyType();
    }

    //检查子功能是否开启
    private bool CheckFunctionOpen() {
        // cellList positions 0–9 are the shop indexes used throughout this class. The null checks
        // only skip the hiding; the return value below is still computed.
        if (rightTabCtrl != null && rightTabCtrl.cellList != null){
            rightTabCtrl.cellList[0].gameObject.SetActive(RoleDataCenter.IsFunctionOpened(FUN_TYPE.FUN_TPYE_ARENA_SHOP));
            rightTabCtrl.cellList[1].gameObject.SetActive(RoleDataCenter.IsFunctionOpened(FUN_TYPE.FUN_TPYE_MYSTERY_SHOP));
            rightTabCtrl.cellList[2].gameObject.SetActive(ClubDataCenter.IsClubFunctionOpened(ClubFunType.CLUB_SHOP));
            rightTabCtrl.cellList[3].gameObject.SetActive(RoleDataCenter.IsFunctionOpened(FUN_TYPE.FUN_TPYE_JINGSAI));
            rightTabCtrl.cellList[4].gameObject.SetActive(ClubDataCenter.IsClubFunctionOpened(ClubFunType.CLUB_SHAKE_DICE));
            // Roulette needs both the function unlock and the running activity. Shop 7 likewise
            // needs the club campfire, its unlock, and the club war not being switched off by GM.
            rightTabCtrl.cellList[5].gameObject.SetActive(RoleDataCenter.IsFunctionOpened(FUN_TYPE.FUN_TPYE_ROULETTE) && OperationActivityDataCenter.IsActivityOpen(ActivityType.ROULETTE_ACTIVITY));
            rightTabCtrl.cellList[6].gameObject.SetActive(RoleDataCenter.IsFunctionOpened(FUN_TYPE.FUN_TYPE_MINE));
            rightTabCtrl.cellList[7].gameObject.SetActive(ClubDataCenter.IsClubFunctionOpened(ClubFunType.CLUB_CAMPFIRE) && RoleDataCenter.IsFunctionOpened(FUN_TYPE.FUN_TYPE_WU) && !FunctionOpenMgr.CheckFunctionOffByGM((int)EmFunctionID.ClubWar));
            rightTabCtrl.cellList[8].gameObject.SetActive(RoleDataCenter.IsFunctionOpened(FUN_TYPE.FUN_TYPE_TIANTI));
            rightTabCtrl.cellList[9].gameObject.SetActive(RoleDataCenter.IsFunctionOpened(FUN_TYPE.FUN_TYPE_ALTAR));
        }
        // Repeats the same condition for the requested index only; any index outside 0–9 returns
        // false and is therefore reset to 0 by _OnOpen.
        switch (leftTabIndex) {
        case 0://竞技商店
            return RoleDataCenter.IsFunctionOpened(FUN_TYPE.FUN_TPYE_ARENA_SHOP);
        case 1://神秘商店
            return RoleDataCenter.IsFunctionOpened(FUN_TYPE.FUN_TPYE_MYSTERY_SHOP);
        case 2://工会商店
            return ClubDataCenter.IsClubFunctionOpened(ClubFunType.CLUB_SHOP);
        case 3://竞赛商城
            return RoleDataCenter.IsFunctionOpened(FUN_TYPE.FUN_TPYE_JINGSAI);
        case 4://掷骰子商店
            return ClubDataCenter.IsClubFunctionOpened(ClubFunType.CLUB_SHAKE_DICE);
        case 5://夺宝商店
            return RoleDataCenter.IsFunctionOpened(FUN_TYPE.FUN_TPYE_ROULETTE) && OperationActivityDataCenter.IsActivityOpen(ActivityType.ROULETTE_ACTIVITY);
        case 6://矿商店
            return RoleDataCenter.IsFunctionOpened(FUN_TYPE.FUN_TYPE_MINE); 
        case 7://无量武勋商店
            return ClubDataCenter.IsClubFunctionOpened(ClubFunType.CLUB_CAMPFIRE) && RoleDataCenter.IsFunctionOpened(FUN_TYPE.FUN_TYPE_WU) && !FunctionOpenMgr.CheckFunctionOffByGM((int)EmFunctionID.ClubWar);
        case 8://天梯勋章商店
            return RoleDataCenter.IsFunctionOpened(FUN_TYPE.FUN_TYPE_TIANTI);
        case 9:
            return RoleDataCenter.IsFunctionOpened(FUN_TYPE.FUN_TYPE_ALTAR);
        }
        return false;
    }

    //关闭所有子面板
    private void CloseAllPanel() {
        // Closes all ten sub-panels, not just the current one, so no earlier sub-panel stays open
        // after a switch.
        arenaShopPanel.CloseArenaShop();
        mysteryShopPanel.CloseClick();
        clubShopPanel.CloseClubShop();
        competitionShopPanel.CloseCompetitionShop();
        shakeDiceShopPanel.CloseShakeDiceShop();
        rouletteShopPanel.CloseRouletteShop();
        mineShopPanel.CloseMineShop();
        wuExploitShopPanel.CloseWuExploitShop();
        ladderMedalShopPanel.CloseLadderMedalShop();
        altarShopPanel.CloseAltarShop();
    }

    public void ShowMoneyType() {
        // sellId stays 0 except for the altar shop, whose currency is an ordinary bag item
        // identified by altarSellID from constant template 1.
        int sellId = 0;
        switch (leftTabIndex) {
            case 0:
                moneyType = EItemType.Honor;
                break;
            case 1:
                // The mystery shop shows no currency.
                moneyType = EItemType.None;
                break;
            case 2:
                moneyType = EItemType.ClubContribute;
                break;
            case 3:
                moneyType = EItemType.CompetitionJiFen;
                break;
            case 4:
                moneyType = EItemType.ShakeDice;
                break;
            case 5:
                moneyType = EItemType.RouletteScore;
                break;
            case 6:
                moneyType = EItemType.Mineral;
                break;
            case 7:
                moneyType = EItemType.WuExploit;
                break;
            case 8:
                moneyType = EItemType.LadderMatchMedal;
                break;
            case 9:
                moneyType = EItemType.NormalItem;
                sellId = constantTemplateVODataCenter.GetTemplateVO(1, true).altarSellID;
                break;
        }
        // An index outside 0–9 leaves moneyType at whatever value it held before.
        UIMoneyPanel.ShowMoney(this, moneyType, sellId);
    }

    //点击Tab：竞技商店、神秘商店、公会商店
    public void OnTabSelected(int tempSelectIndex) {
		// Clicking the already active tab does nothing, so the open shop is not closed and
		// reopened.
		if(leftTabIndex == tempSelectIndex)
			return;
		leftTabIndex = tempSelectIndex;
		RefreshShopData(leftTabIndex);
        ShowMoneyType();
    }

    //刷新商店数据
    private void RefreshShopData(int tempSelectIndex) {
        CloseAllPanel();
        switch (tempSelectIndex) {
            case 0://竞技商店
                arenaShopPanel.OpenArenaShop();
                break;
            case 1://神秘商店
                mysteryShopPanel.OpenMysteryShop(rightTabIndex);
                // The stored sub-tab is used once; later switches back to the mystery shop start
                // at sub-tab 0.
                rightTabIndex = 0;
                break;
            case 2://公会商店
                clubShopPanel.OpenClubShop(); ;
                break;
            case 3://竞赛商城
                competitionShopPanel.OpenCompetitionShop();
                break;
            case 4://掷骰子商店
                shakeDiceShopPanel.OpenShakeDiceShop();
                break;
            case 5://夺宝商店
                rouletteShopPanel.OpenRouletteShop();
                break;
            case 6://矿商店
                mineShopPanel.OpenMineShop();
                break;
            case 7://无量武勋商店
                wuExploitShopPanel.OpenWuExploitShop();
                break;
            case 8://天梯勋章商店
                ladderMedalShopPanel.OpenLadderMedalShop();
                break;
            case 9://祭坛商店
                altarShopPanel.OpenAltarShop();
                break;
        }
    }
   
}
