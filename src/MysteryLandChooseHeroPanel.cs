/*
 * Lists every hero returned by HeroDataCenter in a grid and keeps at most one item marked as
 * selected. OK passes the selected hero's server key to MysteryLandMainPanel.instance and closes.
 * Cancel passes 0, which the main panel treats as no choice.
 */
using UnityEngine;

public class MysteryLandChooseHeroPanel : UIPanelCtrlBase
{
    public UISuperGrid listGrid;
    public MysteryLandChooseHeroItemCtrl itemPrefab;

    private MysteryLandChooseHeroItemCtrl selectedItem;

    protected override void _OnOpen(params object[] objs)
    {
        // Cleared on every open, so a choice left over from an earlier visit can't be confirmed.
        selectedItem = null;
        SetData();
    }

    protected override void _OnResume()
    {
    }

    protected override void _OnPause()
    {
    }

    protected override void _OnClose()
    {
    }

    void SetData()
    {
        listGrid.SetInfoList<HeroData>(HeroDataCenter.GetHeroData(), itemPrefab.gameObject, false, true);
        // The click handler is wired by method name, so this string must match OnItemClicked.
        listGrid.SetCallBackFunction(this.gameObject, "OnItemClicked", true);
    }

    void OnItemClicked(UISuperGridItemCtrl ctrl)
    {
        MysteryLandChooseHeroItemCtrl itemCtrl = ctrl as MysteryLandChooseHeroItemCtrl;

        // Clears the previous mark first, so only the most recently clicked item shows as
        // selected.
        if(selectedItem != null)
        {
            selectedItem.SetSelectedState(false);
        }
        itemCtrl.SetSelectedState(true);
        selectedItem = itemCtrl;
    }

    public void OnOkBtnClicked()
    {
        if(selectedItem == null)
        {
            UIPopTipsManager.PopText(StormLocalization.Get("MysteryLand_PleaseChooseHero"), true);
            return;
        }
        Debug.Log("selected hero " + selectedItem.heroData.heroTmpl.name + " " + selectedItem.heroData.heroTmpl.heroID);

        MysteryLandMainPanel.instance.OnChooseHeroPanelClosed(selectedItem.heroData.heroServerData.key);
        CloseClick();
    }

    public void OnCancelBtnClicked()
    {
        MysteryLandMainPanel.instance.OnChooseHeroPanelClosed(0);
        CloseClick();
    }
}
