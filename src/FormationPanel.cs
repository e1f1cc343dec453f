/*
 * Drives the formation screen: it reads the open arguments, wires the lineup, attribute and
 * red-point controls together, and tracks the selected hero's fight power so that changes can be
 * animated. Opening publishes the panel through the static instance and registers the data
 * callbacks. Closing clears the instance and removes those same callbacks. Selecting a hero feeds
 * both button red-point controls and the attribute control. Hero data updates and returns from
 * child panels compare the hero's server fight power with a stored baseline and play the
 * difference.
 */
using UnityEngine;

public class FormationPanel : UIPanelCtrlBase
{
    /// <summary>
    /// Set on open and cleared on close, so code that uses it, such as the attribute control, must
    /// check it for null.
    /// </summary>
    public static FormationPanel instance;
    public FormationPanelLineupCtrl lineUpCtrl;
    public FormationPanelLineupCtrl lineUpCtrlDrag;
    public FormationPanelHeroAttributeCtrl heroAttributeCtrl;
    public FightPowerChangeAnimation fightPowerChangeAnima;
    public FormationPanelFeedUpBtnRpCtrl feedUpBtnRedPoint;
    public FormationPanelEquipBtnRpCtrl equipBtnRedPoint;

    /// <summary>
    /// Baseline fight power of the displayed hero, or 0 when no hero is shown. PlayFightPowerAnima
    /// measures changes against it.
    /// </summary>
    private long curFightPower;
    /// <summary>
    /// Delta queued for playback on resume; zero means nothing is pending.
    /// </summary>
    private long waitToPlayFightPowerAnima;

    /// <summary>
    /// Comes from the second open argument. When set, the close button asks for confirmation first.
    /// </summary>
    private bool openForClubWar;

    #region UIPanelCtrlBase
    protected override void _OnOpen(params object[] obj)
    {
        // Missing arguments fall back to lineup index 1 and a normal, non-club-war open. Arguments
        // are cast directly, so obj[0] must be an int and obj[1] a bool.
        int openIndex = 1;
        openForClubWar = false;

        if (obj.Length > 0)
        {
            openIndex = (int)obj[0];
        }

        if (obj.Length > 1)
        {
            openForClubWar = (bool)obj[1];
        }

        FormationPanel.instance = this;
        lineUpCtrl.OnOpen(openIndex, true);

        // Starting the baseline at the current value means only later changes animate, not the
        // hero's whole power.
        curFightPower = heroAttributeCtrl.herodata != null ? heroAttributeCtrl.herodata.heroServerData.fightPower : 0;
        waitToPlayFightPowerAnima = 0;

        // These callbacks are removed in _OnClose using the same delegates.
        DynamicDataCenter.RequestData(EmDataType.HERO_DATA_LIST, OnHeroDataUpdated, true);
        DynamicDataCenter.RequestData(EmDataType.PLAYERINFO, OnPlayerInfoReceived, true);
    }

    protected override void _OnClose()
    {
        FormationPanel.instance = null;

        heroAttributeCtrl.OnClose();
        lineUpCtrl.OnClose();

        DynamicDataCenter.RemoveCallBack(EmDataType.HERO_DATA_LIST, OnHeroDataUpdated);
        DynamicDataCenter.RemoveCallBack(EmDataType.PLAYERINFO, OnPlayerInfoReceived);
    }

    protected override void _OnResume()
    {
        // A queued delta plays once and is then cleared, so a later resume does not replay it.
        if (waitToPlayFightPowerAnima != 0)
        {
            fightPowerChangeAnima.Play(waitToPlayFightPowerAnima);
            waitToPlayFightPowerAnima = 0;
        }

        heroAttributeCtrl.ReFresh();
        lineUpCtrl.RefreshUpHeroList();
        lineUpCtrl.itemListScrollview.panel.RefreshClipping(); //Fix UIPanel bug : for somehow, child's depth is set to 3000. Thus cannot draw.
    }

    protected override void _OnPause()
    {
        // Stops the fight power animation while another panel covers this one.
        fightPowerChangeAnima.Stop();
    }
    #endregion

    public void OnSelectedHeroChanged(ArenaUpHeroItemCtrl ctrl)
    {
        feedUpBtnRedPoint.SetUpHeroItemCtrl(ctrl);
        equipBtnRedPoint.SetUpHeroItemCtrl(ctrl);
        // The red-point controls receive the item control and read its red points and hero data on
        // their own frame schedule. Only the attribute control gets the hero data directly.
        heroAttributeCtrl.SetData(ctrl.thisHeroData);
    }

    public void UpdateCurFightPower()
    {
        // Called by the attribute control after a hero is selected. Switching heroes therefore
        // resets the baseline instead of animating the gap between two heroes.
        curFightPower = heroAttributeCtrl.herodata != null ? heroAttributeCtrl.herodata.heroServerData.fightPower : 0;
    }

    #region callback
    public void OnHeroDataUpdated(params object[] paras)
    {
        // Ignored while MUtils.IsActive reports this panel's transform as inactive.
        if (MUtils.IsActive(this.transform))
        {
            heroAttributeCtrl.ReFresh();
            PlayFightPowerAnima();
        }
    }

    public void OnPlayerInfoReceived(params object[] paras)
    {
    }

    public void OnServerReceivedChangeHero()
    {
        if (MUtils.IsActive(this.transform))
        {
            lineUpCtrl.OnServerReceivedChangeHero();
            lineUpCtrl.OnHeroUpEffect();
        }
    }

    public void OnEquipmentChanged(HeroAttributeBean oldData, HeroAttributeBean newData, float oldTDAtk)
    {
        if (MUtils.IsActive(this.transform))
        {
            heroAttributeCtrl.OnEquimentChanged(oldData, newData, oldTDAtk);
        }
    }
    #endregion

    #region button
    public void OnCloseBtnClicked()
    {
        if (openForClubWar)
        {
            // In club war mode, OK sends the formation and then closes; Cancel closes without
            // sending.
            MUtils.ShowNotice(StormLocalization.Get("ClubWar_SaveFormationTip"), OnClubWarConfirmOkBtnClicked, OnClubWarConfirmCancelBtnClicked, StormLocalization.Get("ClubWar_Ok"), StormLocalization.Get("ClubWar_Cancel"));
        }
        else
        {
            base.CloseClick();
        }
    }

    public void OnClubWarConfirmOkBtnClicked()
    {
        ClubfightCGMessage.CG_Club_Fight_Embattle_Hero(true);
        base.CloseClick();
    }

    public void OnClubWarConfirmCancelBtnClicked()
    {
        base.CloseClick();
    }

    public void OnChooseHeroBtnClicked()
    {
        UIPanelManagerLocal.instance.OpenPanel("City/ChooseHeroToFormationPanel");
    }

    public void OnHeroSkillBookClicked()
    {
    }

    public void OnShowLineUpCtrlDragBtnClicked()
    {
        // The drag lineup opens at the position selected in the normal lineup. It is opened before
        // it is made active.
        lineUpCtrlDrag.OnOpen(lineUpCtrl.GetSelectPos(), true);

        lineUpCtrlDrag.gameObject.SetActive(true);
    }

    public void OnCloseLineUpCtrlDragBtnClicked()
    {
        // The drag lineup's selection is copied back before it is hidden and closed, so this read
        // must come before OnClose.
        lineUpCtrl.OnOpen(lineUpCtrlDrag.GetSelectPos(), false);

        lineUpCtrlDrag.gameObject.SetActive(false);

        lineUpCtrlDrag.OnClose();
    }
    #endregion

    #region fight power anim
    public void OnChooseEquipmentPanelClosed()
    {
        PlayFightPowerAnima();
    }


    public void OnHeroInfoPanelClosed()
    {
        PlayFightPowerAnima();
    }

    public void OnChooseHeroPanelClosed()
    {
        PlayFightPowerAnima();
    }

    private void PlayFightPowerAnima()
    {
        if (heroAttributeCtrl.herodata == null)
        {
            return;
        }
        // Example: a baseline of 1200 and a server value of 1350 plays +150 and moves the baseline
        // to 1350. Equal values play nothing.
        long newPower = heroAttributeCtrl.herodata.heroServerData.fightPower;
        if (newPower != curFightPower)
        {
            fightPowerChangeAnima.Play(newPower - curFightPower);
            curFightPower = newPower;
        }
    }
    #endregion
}
