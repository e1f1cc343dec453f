/*
 * Runs the hero substitution screen, where the player trades one of their 4 or 5 star heroes for
 * another hero chosen by the server. On open, the panel registers five data callbacks. The player
 * then picks a hero from a filterable list. SelectHero stores that hero as consumeHero, fills the
 * left side, shows a masked preview on the right and prices the swap. The substitution button asks
 * the server for a candidate, and ShowSubtitutionHero shows it and sets isChanging. Confirm or
 * cancel then resolves that pending state, and closing or leaving the panel is gated on it through
 * CanClosePanel.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// 招募——置换界面
/// </summary>
public class UIRecruitSubstitutionPanel : UIPanelCtrlBase
{
    /// <summary>
    /// Root of the selectable hero list; ShowHerosForSelect activates it and HideHeros deactivates
    /// it after the quit animation.
    /// </summary>
    public GameObject heroList;
    public UISuperGrid heroIconList;
    public GameObject heroIconPrefab;

    public GameObject confirmBtn;
    public GameObject substitutionBtn;
    public GameObject noHero;
    /// <summary>
    /// Toggled together with left by ShowNoHero, always opposite to noHero.
    /// </summary>
    public GameObject jt;
    public UITabCtrl downTab;

    public UIAnimManager quitAni;
    public UIAnimManager enterAni;

    [Header("Left")]
    public GameObject left;
    public UISprite leftCamp;
    public UILabel leftName;
    public UILabel leftLv;
    public UISprite leftStar;
    public GameObject leftInfo;

    [Header("right")]
    public GameObject right;
    public UISprite rightPhoto;
    public UISprite rightCamp;
    public UILabel rightName;
    public UILabel rightLv;
    public UISprite rightStar;
    public GameObject rightInfo;
    public GameObject randomZhihuan;

    public UILabel consumeNum;

    [Header("money")]
    public UILabel money1;
    public UILabel money2;

    private int moneyId1 = 1005;//招募用钱币Id
    private int moneyId2 = 1006;//置换用钱币Id

    private int recruitMoney;
    /// <summary>
    /// Held count of the substitution currency, refreshed by UpdateMoney and compared against cost
    /// before a request is sent.
    /// </summary>
    private int substitutionMoney;

    /// <summary>
    /// True keeps the consumed hero's camp for the result. It picks request mode 2 over 1 and
    /// selects the cost template. Each new selection resets it to true.
    /// </summary>
    private bool sameFaction;

    /// <summary>
    /// Sprite name prefix with the star count appended, so a 5 star hero uses "herostar_05".
    /// </summary>
    private string starName = "herostar_0";

    /// <summary>
    /// Hero chosen for consumption. It is cleared on close and after confirmation, and most
    /// handlers do nothing while it is null.
    /// </summary>
    private HeroData consumeHero;
    /// <summary>
    /// Candidate id from the server preview; 0 means none, and confirming requires a nonzero value.
    /// </summary>
    private int obtainHeroId;

    private List<HeroData> heros;

    /// <summary>
    /// Selected faction tab, or -1 for none; tab index i filters heroes of camp i + 1.
    /// </summary>
    private int curFastionIndex = -1;

    private Color white = new Color(1f, 1f, 1f);
    private Color red = new Color(0.65f, 0.0f, 0.0f);
    private Color blue = new Color(0.0f, 0.365f, 0.675f);
    private Color purple = new Color(0.808f, 0.345f, 1.0f);

    /// <summary>
    /// Whether the list is logically shown; while false, UpdateHeros refreshes the data but skips
    /// rebuilding the grid.
    /// </summary>
    private bool isShowHeros;
    /// <summary>
    /// Set while a server candidate awaits confirm or cancel. It blocks opening the list and makes
    /// closing ask the player first.
    /// </summary>
    private bool isChanging;
    /// <summary>
    /// Blocks list toggling and hero selection for the one second that the open or close animation
    /// runs.
    /// </summary>
    private bool waiting;

    /// <summary>
    /// Detailed data for the obtained hero, delivered by the preview callback. The right info
    /// button and the result panel both need it.
    /// </summary>
    private HeroAttributeBean obtainHeroInfo;

    /// <summary>
    /// Last computed price; -1 means no template matched or no hero is selected.
    /// </summary>
    private int cost;
    /// <summary>
    /// Indexed by camp type in UpdateRightInfo. It is built in _OnOpen because a C# field
    /// initializer cannot read other instance fields such as white or red.
    /// </summary>
    private Color[] photoColors;

    public UIRecruitSubstitutionPanel() { }



    protected override void _OnOpen(params object[] obj)
    {
        photoColors = new Color[] {white, red, purple, blue };

        // Returns the panel to its empty state: no list, no buttons, no right preview, placeholder
        // shown on the left.
        waiting = false;
        heroList.SetActive(false);

        ShowHerosForSelect(false);
        ShowSubstitutionBtn(false);
        right.SetActive(false);
        jt.SetActive(false);
        ShowConfirmBtn(false);
        ShowNoHero(true);
        obtainHeroInfo = null;

        RecruitCGMessage.CG_Open_Substitution(false);

        // Each callback registered here must be removed in _OnClose with the same method, or it
        // would keep firing on a closed panel.
        DynamicDataCenter.RequestData(EmDataType.RECRUIT_SUBSTITUTION_HERO, ShowSubtitutionHero, true);
        DynamicDataCenter.RequestData(EmDataType.RECRUIT_SUBSTITUTION_CONFIRM, ReceiveConfirmMsg, true);
        DynamicDataCenter.RequestData(EmDataType.HERO_DATA_LIST, UpdateHeros, true);
        DynamicDataCenter.RequestData(EmDataType.ITEM_IN_SLOT, UpdateMoney, true);
        DynamicDataCenter.RequestData(EmDataType.HeroAdvancePreviewData, UpdateObtainHeroInfo, true);

        // Model id 0 is what UnShowHeroModel uses to clear the first display slot, so the screen
        // opens with no hero model.
        DisplayModelManager.ShowModel(0, false, EmModelDisplayType.HeroSubstitution1);
    }

    protected override void _OnClose()
    {
        DynamicDataCenter.RemoveCallBack(EmDataType.RECRUIT_SUBSTITUTION_HERO, ShowSubtitutionHero);
        DynamicDataCenter.RemoveCallBack(EmDataType.RECRUIT_SUBSTITUTION_CONFIRM, ReceiveConfirmMsg);
        DynamicDataCenter.RemoveCallBack(EmDataType.HERO_DATA_LIST, UpdateHeros);
        DynamicDataCenter.RemoveCallBack(EmDataType.ITEM_IN_SLOT, UpdateMoney);
        DynamicDataCenter.RemoveCallBack(EmDataType.HeroAdvancePreviewData, UpdateObtainHeroInfo);
        DisplayModelManager.Release();
        consumeHero = null;
        isChanging = false;
        DisplayModelManager.ClearLoadingResName();
        // Cancels any pending EndWait or HideHeros scheduled by name, so neither fires after the
        // panel has closed.
        CancelInvoke();
    }

    protected override void _OnResume()
    {
        // _OnPause released the models, so resume shows the empty first slot again rather than the
        // selected hero.
        base._OnResume();
        waiting = false;
        DisplayModelManager.ShowModel(0, false, EmModelDisplayType.HeroSubstitution1);
    }

    protected override void _OnPause()
    {
        base._OnPause();
        DisplayModelManager.Release();
    }

    public override void CloseClick()
    {
        // CanClosePanel returns true when nothing is pending, and the panel closes at once.
        // Otherwise it returns false and the callback closes the panel only if the player accepts
        // the notice. Either way base.CloseClick runs at most once.
        if (CanClosePanel((close) =>
        {
            if (close)
            {
                base.CloseClick();
            }
        }))
        {
            base.CloseClick();
        }
    }

    /// <summary>
    /// 显示或隐藏选择英雄
    /// </summary>
    public void ShowHerosForSelect(bool state)
    {
        // Ignored entirely during the one second animation wait, in both directions.
        if (waiting) return;

        if (state && !isShowHeros)
        {
            // A pending candidate must be confirmed or cancelled before another hero can be
            // picked.
            if (isChanging) return;
            heroList.SetActive(true);
            waiting = true;
            // Invoke looks the method up by its name string, so renaming EndWait or HideHeros
            // silently breaks the unlock.
            Invoke("EndWait", 1f);
            isShowHeros = true;
            // Resetting the tabs to -1 makes the following UpdateHeros call list every camp below
            // 4.
            CloseTabs();
            UpdateHeros();
        }
        else if (!state)
        {
            isShowHeros = false;
            // The wait and the delayed hide only happen when the list is visible, so hiding an
            // already hidden list never sets waiting.
            if (heroList.activeSelf)
            {
                waiting = true;
                quitAni.Play();
                Invoke("HideHeros", 1f);
            }
            CloseTabs();
        }
    }

    private void HideHeros()
    {
        heroList.SetActive(false);
        EndWait();
    }

    private void EndWait()
    {
        waiting = false;
    }

    /// <summary>
    /// 显示或隐藏替换按钮
    /// </summary>
    public void ShowSubstitutionBtn(bool state)
    {
        substitutionBtn.SetActive(state);
        // Showing the button always reprices, so the cost label matches the current hero and
        // faction mode.
        if (state) UpdateCost();
    }

    /// <summary>
    /// 显示或隐藏确认按钮
    /// </summary>
    public void ShowConfirmBtn(bool state)
    {
        confirmBtn.SetActive(state);
    }

    /// <summary>
    /// 更新左侧
    /// </summary>
    private void UpdateLeftInfo(HeroData hero)
    {
        if (hero != null)
        {
            ShowNoHero(false);

            MUtils.GetHeroCampIconName(hero.heroTmpl.campType, leftCamp);
            leftLv.text = "LV." + hero.heroServerData.lv.ToString();
            leftName.text = StormLocalization.Get(hero.heroTmpl.nameType);

            // For example, a 4 star hero gets the sprite "herostar_04".
            leftStar.spriteName = starName + hero.heroTmpl.star;
        }
        else
        {
            ShowNoHero(true);
        }
    }

    public void ShowNoHero(bool state)
    {
        noHero.SetActive(state);
        left.SetActive(!state);
        jt.SetActive(!state);
    }

    /// <summary>
    /// 更新右侧
    /// </summary>
    private void UpdateRightInfo(HeroData hero, HeroData obtainHero = null)
    {
        // After a server reply, the real obtained hero is shown. Before one, a masked card shows
        // "???". With no hero, the right side is hidden.
        if (obtainHero != null)//置换之后
        {
            right.SetActive(true);
            rightPhoto.gameObject.SetActive(false);
            randomZhihuan.SetActive(false);
            rightInfo.SetActive(true);
            MUtils.GetHeroCampIconName(obtainHero.heroTmpl.campType, rightCamp);

            rightLv.text = "LV." + obtainHero.heroServerData.lv.ToString();
            rightName.text = StormLocalization.Get(obtainHero.heroTmpl.nameType);
            rightStar.spriteName = starName + obtainHero.heroTmpl.star;
        }
        else if (hero != null)//置换之前
        {
            right.SetActive(true);
            rightPhoto.gameObject.SetActive(true);
            // With sameFaction, the camp type picks the tint; otherwise index 0 gives white. For
            // example, camp 2 gives purple, and toggling faction turns it white.
            rightPhoto.color = photoColors[sameFaction ? hero.heroTmpl.campType : 0];
            randomZhihuan.SetActive(true);
            rightInfo.SetActive(false);
            MUtils.GetHeroCampIconName(sameFaction ? hero.heroTmpl.campType : 5, rightCamp);

            // Only the name is masked; level and stars come from the consumed hero.
            rightLv.text = "LV." + hero.heroServerData.lv.ToString();
            rightName.text = "???";
            rightStar.spriteName = starName + hero.heroTmpl.star;
        }
        else//不显示
        {
            right.SetActive(false);
        }
    }

    public void UpdateHeros(params object[] paras)
    {

        // A camp passed as the first argument, as OnDownTabClick does, filters to that camp.
        // Without one, every camp below 4 is listed.
        int camp = -1;
        if (paras != null && paras.Length > 0)
        {
            camp = (int)paras[0];
        }

        // Keeps 4 to 5 star heroes and sorts ascending by free status, star, level and id; the
        // Reverse below makes it descending. Free heroes come first. An unlocked 5 star level 60
        // hero precedes an unlocked 4 star level 80 one, and locked heroes sink to the end.
        heros = HeroDataCenter.GetHeroData(0).
            Where(hero => hero.heroTmpl.star >= 4 && hero.heroTmpl.star <= 5).
          
            Where(hero =>
            {
                 if (camp < 0) return hero.heroTmpl.campType < 4;
                  return hero.heroTmpl.campType==camp;
            }).

            OrderBy(hero => HeroDataCenter.IsLock(hero) == ItemInfo.HeroType.None).
            ThenBy(hero => hero.heroTmpl.star).ThenBy(hero => hero.heroServerData.lv).ThenBy(hero => hero.heroTmpl.heroID).ToList();

        heros.Reverse();

        if (isShowHeros)
        {
            UpdateHeroList();
        }
    }

    private void UpdateHeroList()
    {
        heroIconList.SetInfoList<HeroData>(heros, heroIconPrefab);
        // The grid calls back by method name, so SelectHero must keep its name and its HeroIconCtr
        // parameter.
        heroIconList.SetCallBackFunction(this.gameObject, "SelectHero");
    }

    public void SelectHero(HeroIconCtr obj)
    {
        if (obj == null || obj.hero == null) return;
        if (waiting) return;

        HeroData hero = obj.hero;
        ItemInfo.HeroType type = HeroDataCenter.IsLock(hero);
        // Locked, stationed and formation heroes are rejected with a tip. A formation hero gets
        // its formation text only when the returned stage is above 0, and is rejected either way.
        if (type == ItemInfo.HeroType.Locked)
        {
            UIPopTipsManager.PopText(StormLocalization.Get("UIPopTipsManager_hero_locked"));
            return;
        }
        else if (type == ItemInfo.HeroType.Stationed)
        {
            UIPopTipsManager.PopText(StormLocalization.Get("UIPopTipsManager_hero_in_battlefield"));
            return;
        }
        else if (type == ItemInfo.HeroType.Formation)
        {
            string fromation = string.Empty;
            int stage = CommonFormation.GetHeroFormation(hero.heroServerData.key, ref fromation);
            if (stage > 0)
            {
                UIPopTipsManager.PopText(fromation);
            }
            return;
        }

        consumeHero = hero;
        // Each new pick starts in same faction mode, so the preview color and cost follow that
        // mode until toggled.
        sameFaction = true;

        ShowConsumeHero(consumeHero);

        UpdateRightInfo(consumeHero);
        ShowSubstitutionBtn(true);
        OnHerosClick();
    }

    /// <summary>
    /// 显示被消耗英雄
    /// </summary>
    private void ShowConsumeHero(HeroData hero)
    {
        left.SetActive(true);
        ShowHeroModel(hero.heroTmpl, false);
        //显示左侧信息
        UpdateLeftInfo(hero);
    }

    public void ShowSubtitutionHero(params object[] paras)
    {
        // Handles the server's candidate reply, and needs a selected hero to attach it to.
        if (paras == null || paras.Length == 0) return;

        GC_Hero_Substitution_Info_Msg msg = paras[0] as GC_Hero_Substitution_Info_Msg;

        if (msg == null) return;

        if (consumeHero == null) return;

        // Set before the id check, so a reply with an id of 0 or less still marks a pending change
        // without showing a candidate.
        isChanging = true;

        obtainHeroId = msg.newHeroId;

        if (obtainHeroId <= 0) return;

        // Display only: it pairs the new template with the consumed hero's server data, so the
        // right side shows the old level.
        HeroData hero = new HeroData();
        hero.heroTmpl = HeroTemplateVODataCenter.GetTemplateVO(msg.newHeroId);
        hero.heroServerData = consumeHero.heroServerData;

        ShowHeroModel(hero.heroTmpl, true);

        UpdateRightInfo(consumeHero, hero);
        ShowSubstitutionBtn(false);
        ShowConfirmBtn(true);
    }

    /// <summary>
    /// 显示图片
    /// </summary>
    private void ShowHeroModel(HeroTemplateVO heroTmpl, bool isObtain)
    {
        if (isObtain)
        {
            // The obtained hero goes to the second display slot, while the consumed hero stays in
            // the first.
            DisplayModelManager.ShowSecondModel(heroTmpl.model, true, EmModelDisplayType.HeroSubstitution2);
        }
        else
        {
            DisplayModelManager.ShowModel(heroTmpl.model, true, EmModelDisplayType.HeroSubstitution1);
            // The consumed hero also gets two stage pieces, at indexes 0 and 1, which
            // UnShowHeroModel clears with EmModelDisplayType.None.
            DisplayModelManager.ShowCustomHeroStage(EmModelDisplayType.HeroSubstitutionShiTai1, 0);
            DisplayModelManager.ShowCustomHeroStage(EmModelDisplayType.HeroSubstitutionShiTai2, 1);
        }
    }

    /// <summary>
    /// Server confirmation of the swap: clears both models and sides, hides confirm, then opens the
    /// result panel through OnConfirmSubstitution.
    /// </summary>
    public void ReceiveConfirmMsg(params object[] paras)
    {
        UnShowHeroModel(true);
        UnShowHeroModel(false);
        UpdateLeftInfo(null);
        UpdateRightInfo(null);
        ShowConfirmBtn(false);
        OnConfirmSubstitution();
    }

    /// <summary>
    /// 不显示图片
    /// </summary>
    private void UnShowHeroModel(bool isObtain)
    {
        if (isObtain)
        {
            DisplayModelManager.ShowSecondModel(0, true, EmModelDisplayType.HeroSubstitution2);
        }
        else
        {
            DisplayModelManager.ShowModel(0, true, EmModelDisplayType.HeroSubstitution1);
            DisplayModelManager.ShowCustomHeroStage(EmModelDisplayType.None, 0);
            DisplayModelManager.ShowCustomHeroStage(EmModelDisplayType.None, 1);
        }
    }


    /// <summary>
    /// 左栏
    /// </summary>
    public void OnLeftBoxClick()
    {
        //选择英雄
        ShowHerosForSelect(true);
    }

    /// <summary>
    /// 更改标签类型
    /// </summary>
    public void OnFactionBtnClick()
    {
        // With no hero selected, only the flag flips; the next SelectHero resets it to true
        // anyway.
        sameFaction = !sameFaction;
        if (consumeHero != null)
        {
            UpdateRightInfo(consumeHero);
            UpdateCost();
        }
    }

    /// <summary>
    /// 置换
    /// </summary>
    public void OnSubstitutionBtnClick()
    {
        // Checks run in order: a hero is selected, a price was found, then enough currency is
        // held. A request is sent only if all three pass.
        if (consumeHero == null)
        {
            UIPopTipsManager.PopText("未选择置换英雄");
            return;
        }

        if (cost < 0)
        {
            Debug.LogError("消耗查表有问题");
            return;
        }

        if (substitutionMoney < cost)
        {
            UIPopTipsManager.PopText(StormLocalization.Get("DirectionalRecruitEntranceUIpanel_tips"));
            return;
        }

        if (consumeHero != null)
        {
            // Mode 2 asks for a same faction result and mode 1 for any faction, matching the
            // masked preview the player saw.
            RecruitCGMessage.CG_Hero_Substitution_Info(consumeHero.heroServerData.key, sameFaction ? 2 : 1, true);
        }
    }

    /// <summary>
    /// 确认置换
    /// </summary>
    public void OnConfirmBtnClick()
    {
        if (consumeHero != null && obtainHeroId != 0)
        {
            RecruitCGMessage.CG_Hero_Substitution(consumeHero.heroServerData.key, obtainHeroId, true);
        }
    }

    /// <summary>
    /// 取消置换
    /// </summary>
    public void OnCancelBtnClick()
    {
        // Returns to the priced, masked preview with the same consumeHero, so the player can
        // request another candidate without picking again.
        RecruitCGMessage.CG_Open_Substitution(false);
        UnShowHeroModel(true);
        ShowConfirmBtn(false);
        ShowSubstitutionBtn(true);
        UpdateRightInfo(consumeHero);
        isChanging = false;
    }

    public void OnHerosClick()
    {
        ShowHerosForSelect(false);
    }

    private void UpdateCost()
    {
        cost = GetCost();
        // For zero or negative costs the label keeps its previous text and only a log line is
        // written.
        if (cost > 0)
        {
            consumeNum.text = cost.ToString();
        }
        else
        {
            Debug.Log("置换消耗不对");
        }
    }

    public int GetCost()
    {
        if (consumeHero == null)
        {
            return -1;
        }

        // Different faction: 4 star maps to 15 and 5 star to 16. Same faction: camps 1, 2 and 3
        // map to 17/18, 19/20 and 21/22 for 4/5 stars. For example, a camp 2 five star hero costs
        // template 20, or 16 after toggling. Any other camp or star returns -1.
        int templateId = 0;

        if (!sameFaction)//异性
        {
            if (consumeHero.heroTmpl.star == 4)
            {
                templateId = 15;
            }
            else if (consumeHero.heroTmpl.star == 5)
            {
                templateId = 16;
            }
        }
        else//同性
        {
            switch (consumeHero.heroTmpl.campType)
            {
                case 1:
                    if (consumeHero.heroTmpl.star == 4)
                    {
                        templateId = 17;
                    }
                    else if (consumeHero.heroTmpl.star == 5)
                    {
                        templateId = 18;
                    }
                    break;
                case 2:
                    if (consumeHero.heroTmpl.star == 4)
                    {
                        templateId = 19;
                    }
                    else if (consumeHero.heroTmpl.star == 5)
                    {
                        templateId = 20;
                    }
                    break;
                case 3:
                    if (consumeHero.heroTmpl.star == 4)
                    {
                        templateId = 21;
                    }
                    else if (consumeHero.heroTmpl.star == 5)
                    {
                        templateId = 22;
                    }
                    break;
            }
        }

        if (templateId == 0)
        {
            Debug.LogError("consume hero star = " + consumeHero.heroTmpl.star + " campType = " + consumeHero.heroTmpl.campType);
            return -1;
        }

        return PubFreeTemplateVODataCenter.GetTemplateVO(templateId).itmeNum;
    }

    /// <summary>
    /// 招唤
    /// </summary>
    public void OnZhaoHuanBtnClick()
    {
        // Uses the same pending-change guard as CloseClick, then opens the directional recruit
        // entrance after this panel closes.
        if (CanClosePanel((close) =>
        {
            if (close)
            {
                CloseClick();
                UIPanelManagerLocal.instance.OpenPanel("City/DirectionalRecruitEntranceUIpanel");
            }
        }))
        {
            CloseClick();
            UIPanelManagerLocal.instance.OpenPanel("City/DirectionalRecruitEntranceUIpanel");
        }
    }

    public void OnDownTabClick(int index)
    {
        // Clicking the current tab again does nothing, so the list is not rebuilt.
        if (curFastionIndex == index)
        {
            return;
        }

        if (curFastionIndex >= 0)
        {
            downTab.cellList[curFastionIndex].Select(false);
        }
        downTab.cellList[index].Select(true);
        curFastionIndex = index;

        // Tab index maps to camp index + 1, so the first tab shows camp 1 heroes.
        UpdateHeros((curFastionIndex + 1));
    }

    private void CloseTabs()
    {
        for (int i = 0; i < downTab.cellList.Count; ++i)
        {
            downTab.cellList[i].Select(false);
        }
        curFastionIndex = -1;
    }

    /// <summary>
    /// True means the caller may proceed now. False means a notice is shown and act receives the
    /// decision later. Accepting cancels the candidate first, so isChanging is already false when
    /// act(true) runs.
    /// </summary>
    public bool CanClosePanel(Action<bool> act)
    {
        if (isChanging)
        {
            MUtils.ShowNotice(StormLocalization.Get("DirectionalRecruitEntranceUIpanel_tips01"), () =>
            {
                OnCancelBtnClick();
                act(true);
            },
            () =>
            {
                act(false);
            });
            return false;
        }
        return true;
    }

    /// <summary>
    /// 更新招募和置换用钱币 
    /// </summary>
    public void UpdateMoney(params object[] paras)
    {
        // A missing bag item counts as 0, both on the label and in the stored count.
        ItemDataInfo data = BagDataCenter.GetItemByID(moneyId1);
        if (data != null)
        {
            recruitMoney = data.itemBagInfo.count;
            money1.text = data.itemBagInfo.count.ToString();
        }
        else
        {
            money1.text = "0";
            recruitMoney = 0;
        }

        data = BagDataCenter.GetItemByID(moneyId2);
        if (data != null)
        {
            money2.text = data.itemBagInfo.count.ToString();
            substitutionMoney = data.itemBagInfo.count;
        }
        else
        {
            money2.text = "0";
            substitutionMoney = 0;
        }
    }

    public void OnLeftInfoBtnClick()
    {
        if (consumeHero != null)
        {
            UIPanelManagerGlobal.instance.OpenPanel("Global/HeroAttributePanel", new object[] { 2, consumeHero });
        }
    }

    public void UpdateObtainHeroInfo(params object[] paras)
    {
        // Cleared before validation, so a malformed message also wipes the previous preview.
        obtainHeroInfo = null;
        if (paras == null || paras.Length == 0)
        {
            return;
        }

        GC_Preview_HeroDetail_Msg msg = paras[0] as GC_Preview_HeroDetail_Msg;
        if (msg == null)
        {
            return;
        }

        obtainHeroInfo = msg.showHeroDetailedList;
    }

    public void OnRightInfoBtnClick()
    {
        if (obtainHeroInfo == null) return;
        UIPanelManagerGlobal.instance.OpenPanel("Global/HeroAttributePanel", new object[] { 4, obtainHeroInfo });
    }

    private void OnConfirmSubstitution()
    {
        // Without preview data, it returns before resetting state, so consumeHero and isChanging
        // keep their values.
        if (obtainHeroInfo == null) return;
        HeroData hero = new HeroData();
        hero.heroTmpl = HeroTemplateVODataCenter.GetTemplateVO((int)obtainHeroInfo.heroId);
        hero.heroServerData = obtainHeroInfo;

        // Resets all selection state before opening the result panel, so a later reopen starts
        // from nothing pending.
        consumeHero = null;
        obtainHeroInfo = null;
        obtainHeroId = 0;
        isChanging = false;


        UIHeroComposePanel panel = UIPanelManagerLocal.instance.OpenPanel("City/HeroComposeUIPanel") as UIHeroComposePanel;
        // The result panel receives a hero built from the preview detail, whose heroId is cast to
        // int for the template lookup.
        panel.ShowHero(hero, null);
    }

    public void OnHelpBtnClick()
    {
        UIPanelManagerGlobal.instance.OpenPanel("Global/UIHelpPanel", new object[] { StormLocalization.Get("Help_DirectionalRecruitEntranceUIpanel02") });
    }
}
