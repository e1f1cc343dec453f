/*
 * Shows the reward list passed as obj[0], with a title naming the hero in the static awakenHeroId.
 * OK forwards to the hero info panel's awaken page before closing.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class HeroAwakeningRestitutionPanel : UIPanelCtrlBase {
    /// <summary>
    /// Must be set before opening so the title can name the hero; the panel clears it on close.
    /// </summary>
    public static int awakenHeroId;

    public UILabel titleLabel;
    public AwardGridCtrl itemGrid;
    public UIScrollView scrollView;

    protected override void _OnOpen(params object[] obj) {
        List<RewardData> awards = obj[0] as List<RewardData>;
        itemGrid.ShowAwards(awards);

        // With no id set, the title is left blank.
        if (awakenHeroId > 0) {
            HeroTemplateVO temp = HeroTemplateVODataCenter.GetTemplateVO(awakenHeroId,true);
            titleLabel.text = String.Format(StormLocalization.Get("HeroAwaken_AwakenRestitutionConfirm"), StormLocalization.Get(temp.nameType));
        }
        else {
            titleLabel.text = string.Empty;
        }
        scrollView.ResetPosition();
    }

    protected override void _OnClose() {
        awakenHeroId = 0;
    }

    public void OnCancelBtnClicked() {
        CloseClick();
    }

    public void OnOkBtnClicked() {
        UIHeroInfoPanel.instance.awakenPage.OnHeroAwakeningRestitutionPanelOk();
        CloseClick();
    }
}
