/*
 * Runs the hero detail panel. On open it reads an optional tab index and hero key, loads that hero
 * into curHeroData, selects the tab and subscribes to DynamicDataCenter feeds. Pause and close
 * undo those subscriptions and release the display model. Tab changes reach OnTabSelected, which
 * sets the attribute page's visibility, records curSelTab and calls SetDataByHeroKey.
 * SetDataByHeroKey pushes curHeroData into the pages the current tab needs and updates the
 * navigation buttons and lock icons. Feed callbacks forward only to sub-pages whose GameObjects
 * are active.
 */
using UnityEngine;
public class UIHeroInfoPanel : UIPanelCtrlBase
{
    /// <summary>
    /// Tab indices shared with tabCtrl and with callers that open this panel; UIHeroPanel passes
    /// TAB_INDEX_ATTRIBUTE_PAGE as the first open argument.
    /// </summary>
    public const int TAB_INDEX_ATTRIBUTE_PAGE = 0;
    public const int TAB_INDEX_EQUIPMENT_PAGE = 1;
    public const int TAB_INDEX_UPGRADE_PAGE = 2;
    /// <summary>What the panel is opened for; the value is the tab shown first.</summary>
    public enum ShowType
    {
        /// <summary>Opened from the choose-hero list: the hero's attributes.</summary>
        BISHAMON_RESOLVE = TAB_INDEX_ATTRIBUTE_PAGE,
    }
    public UITabCtrl tabCtrl;
    /// <summary>
    /// Stays active under the equipment and upgrade tabs with only its rightGroup hidden, so
    /// several handlers below refresh it on those tabs too.
    /// </summary>
    public HeroInfoPanelAttributePage attributePage;
    public HeroInfoPanelEquipmentPage equipmentPage;
    public HeroInfoPanelUpgradePage upgradePage;
    public HeroInfoPanelAdvancePage advancePage;
    public HeroInfoPanelFatePage fatePage;
    public HeroInfoPanelAwakenPage awakenPage;
    /// <summary>
    /// btnPrev and btnNext are shown only when the current hero has a neighbour in the list, set at
    /// the end of SetDataByHeroKey.
    /// </summary>
    public GameObject btnPrev;
    public GameObject btnNext;
    /// <summary>
    /// Update copies blackAnchor's height onto rightCurtain whenever the two differ.
    /// </summary>
    public UISprite blackAnchor;
    public UISprite rightCurtain;
    public GameObject couldStrengthRedpoint;
    /// <summary>
    /// Driven by SetRedPoint from HeroDataCenter.CouldUpStar.
    /// </summary>
    public GameObject couldUpgradeRedpoint;
    public GameObject couldAdvanceRedpoint;
    public GameObject couldAwakenRedpoint;
    /// <summary>
    /// heroLockedObj and heroUnLockObj are toggled as an opposite pair by setHeroLock.
    /// </summary>
    public GameObject heroLockedObj;
    public GameObject heroUnLockObj;

    /// <summary>
    /// -1 matches no real tab, so the repeat check in OnTabSelected cannot skip the first selection
    /// after opening.
    /// </summary>
    int curSelTab = -1;
    /// <summary>
    /// Cached hero; LoadCurHeroData skips the lookup while its key matches, and SetDataByHeroKey
    /// returns early while it is null.
    /// </summary>
    HeroData curHeroData;

    /// <summary>
    /// Set on open and cleared on close, so a non-null value means the panel is open.
    /// </summary>
    public static UIHeroInfoPanel instance;
    /// <summary>
    /// obj[0] is unboxed as int (tab) and obj[1] as long (hero key), so callers must pass exactly
    /// those types or the cast throws; UIHeroPanel passes (TAB_INDEX_ATTRIBUTE_PAGE, hero key).
    /// </summary>
    protected override void _OnOpen(params object[] obj)
    {
        base._OnOpen();
        // The attribute page's preview callback is removed again by RemoveDataAndRelatedCallBack
        // in _OnClose.
        DynamicDataCenter.RequestData(EmDataType.HeroAdvancePreviewData, attributePage.OnReceiveHeroAdvancePreviewData);
        instance = this;
        int defaultTab = 0;
        long heroKey = 0;
        // With null or too few arguments the defaults stay: tab 0 and hero key 0.
        if (obj != null)
        {
            if (obj.Length > 0)
            {
                defaultTab = (int)obj[0];
            }
            if (obj.Length > 1)
            {
                heroKey = (long)obj[1];
            }
        }
        else
        {
            heroKey = 0;
        }
        // Loaded before SelectTab so the tab handler already has a hero to display.
        LoadCurHeroData(heroKey);
        curSelTab = -1;
        tabCtrl.SelectTab(defaultTab);

        // The implicit UnityEngine.Object bool test skips this when no awaken page is assigned;
        // clears item choices left over from a previous opening.
        if (awakenPage)
        {
            awakenPage.ClearChoosedItems();
        }
        // Paired with RegisterData(false) in _OnClose and _OnPause.
        RegisterData(true);
    }

    /// <summary>
    /// Returns without a lookup when the cached hero already has this key, unless forceLoadData is
    /// set; OnHeroDataUpdated forces it so a refreshed hero list replaces the cached object.
    /// Callers check curHeroData for null afterwards.
    /// </summary>
    void LoadCurHeroData(long heroKey, bool forceLoadData = false)
    {
        if (!forceLoadData && curHeroData != null && curHeroData.heroServerData.key == heroKey)
        {
            return;
        }
        curHeroData = HeroDataCenter.GetHeroDataByHeroKey(heroKey);
    }

    protected override void OnFinished()
    {
        base.OnFinished();
    }
    protected override void _OnClose()
    {
        // Undoes the attribute page's subscription made in _OnOpen.
        DynamicDataCenter.RemoveDataAndRelatedCallBack(EmDataType.HeroAdvancePreviewData);
        instance = null;

        DisplayModelManager.Release();
        RegisterData(false);
        StopAttributeChangingAnimation();
        // Lets an open FormationPanel react to this panel closing.
        if (FormationPanel.instance != null)
        {
            FormationPanel.instance.OnHeroInfoPanelClosed();
        }
    }
    /// <summary>
    /// Keeps curHeroData and curSelTab so _OnResume can rebuild the same hero and tab.
    /// </summary>
    protected override void _OnPause()
    {
        base._OnPause();
        DisplayModelManager.Release();
        RegisterData(false);
    }

    protected override void _OnResume()
    {
        base._OnResume();
        RegisterData(true);

        if (curHeroData == null)
        {
            return;
        }
        // Rebuilds the current tab for the cached hero; with forceLoadData false the key matches,
        // so no lookup is made.
        SetDataByHeroKey(curHeroData.heroServerData.key,false);
    }

    /// <summary>
    /// Each RequestData in the true branch has a RemoveCallBack with the same type and delegate in
    /// the false branch; a new feed needs both lines. OnBagUpdated serves items and hero debris,
    /// OnEquipDataReceived serves equipment and refine data.
    /// </summary>
    private void RegisterData(bool isRegister)
    {
        if (isRegister)
        {
            DynamicDataCenter.RequestData(EmDataType.ITEM_IN_SLOT, OnBagUpdated);
            DynamicDataCenter.RequestData(EmDataType.HERO_DATA_LIST, OnHeroDataUpdated);

            DynamicDataCenter.RequestData(EmDataType.HERO_DEBRIS_DATA_LIST, OnBagUpdated);
            DynamicDataCenter.RequestData(EmDataType.PLAYERINFO, OnRoleInfoUpdated);

            DynamicDataCenter.RequestData(EmDataType.ORNAMENT_IN_SLOT, OnOrnamentDataReceived);
            DynamicDataCenter.RequestData(EmDataType.EQUIP_IN_SLOT, OnEquipDataReceived);
            DynamicDataCenter.RequestData(EmDataType.EQUIP_REFINE_DATA, OnEquipDataReceived);
        }
        else
        {
            DynamicDataCenter.RemoveCallBack(EmDataType.ITEM_IN_SLOT, OnBagUpdated);
            DynamicDataCenter.RemoveCallBack(EmDataType.HERO_DATA_LIST, OnHeroDataUpdated);
            DynamicDataCenter.RemoveCallBack(EmDataType.HERO_DEBRIS_DATA_LIST, OnBagUpdated);
            DynamicDataCenter.RemoveCallBack(EmDataType.PLAYERINFO, OnRoleInfoUpdated);

            DynamicDataCenter.RemoveCallBack(EmDataType.ORNAMENT_IN_SLOT, OnOrnamentDataReceived);
            DynamicDataCenter.RemoveCallBack(EmDataType.EQUIP_IN_SLOT, OnEquipDataReceived);
            DynamicDataCenter.RemoveCallBack(EmDataType.EQUIP_REFINE_DATA, OnEquipDataReceived);
        }
    }
    void Update()
    {
        if (blackAnchor.height != rightCurtain.height)
        {
            rightCurtain.height = blackAnchor.height;
        }
    }

    /// <summary>
    /// Reads curSelTab to decide which pages to fill, so OnTabSelected assigns curSelTab before
    /// calling here.
    /// </summary>
    public void SetDataByHeroKey(long heroKey, bool forceLoadData = false)
    {
        LoadCurHeroData(heroKey, forceLoadData);
        if (curHeroData == null)
        {
            return;
        }


        // The upgrade tab button shows only when canStar is 1 and star is below 6: canStar 1 with
        // star 5 shows it, star 6 hides it.
        tabCtrl.SetBtnVisable(TAB_INDEX_UPGRADE_PAGE,curHeroData.heroTmpl.canStar==1 && curHeroData.heroTmpl.star<6);
        
        // Tab indices other than 0 to 2 push no page data here.
        if (curSelTab == TAB_INDEX_ATTRIBUTE_PAGE)
        {
            attributePage.SetData(curHeroData);
        }
        else if (curSelTab == TAB_INDEX_EQUIPMENT_PAGE)
        {
            equipmentPage.SetData(curHeroData);
            attributePage.SetData(curHeroData);
        }
        else if (curSelTab == TAB_INDEX_UPGRADE_PAGE)
        {
            // A hero that cannot up-star is sent back to the attribute tab, returning before the
            // navigation, red-point and lock updates below.
            if (HeroDataCenter.CouldUpStar(curHeroData))
            {
                attributePage.SetData(curHeroData);
                upgradePage.SetData(curHeroData);
            }
            else
            {
                tabCtrl.SelectTab(UIHeroInfoPanel.TAB_INDEX_ATTRIBUTE_PAGE);
                return;
            }
        }
        int heroIndex = HeroDataCenter.GetHeroIndexByHeroKey(heroKey);
        btnPrev.SetActive(heroIndex > 0);
        // Bounds come from the camp 0 list, the same value UIHeroPanel uses with no camp filter:
        // with 5 heroes, index 0 hides prev and index 4 hides next.
        btnNext.SetActive(heroIndex < HeroDataCenter.GetHeroData(0).Count - 1);
        if (MainCityUIPanel.instance != null)
        {
            SetRedPoint();
        }
        RedPointManager.GetInstance().FormationHeroCouldUpGrade();
        // lockHero is cast to int; setHeroLock treats only 1 as locked.
        setHeroLock((int)curHeroData.heroServerData.lockHero);
    }

    void SetRedPoint()
    {
        couldUpgradeRedpoint.SetActive(HeroDataCenter.CouldUpStar(curHeroData));
    }

    public void SelectPage(int pageIndex)
    {
        tabCtrl.SelectTab(pageIndex);
    }

    /// <summary>
    /// Forces a reload because the hero list was replaced, so the cached object may be stale.
    /// </summary>
    public void OnHeroDataUpdated(params object[] paras)
    {
        if (curHeroData != null)
        {
            SetDataByHeroKey(curHeroData.heroServerData.key,true);
        }
    }

    public void StopAttributeChangingAnimation()
    {
        attributePage.StopAttributeChaningAnimation();
    }

    /// <summary>
    /// Inactive pages get nothing here and are filled when their tab is next selected.
    /// </summary>
    public void OnBagUpdated(params object[] args)
    {
        if (upgradePage.gameObject.activeSelf)
        {
            upgradePage.OnBagUpdated();
        }
        if (advancePage.gameObject.activeSelf)
        {
            advancePage.OnBagUpdated();
        }
        if (attributePage.gameObject.activeSelf)
        {
            attributePage.OnBagUpdated();
        }
    }

    /// <summary>
    /// Player info changes reuse the attribute page's bag refresh.
    /// </summary>
    public void OnRoleInfoUpdated(params object[] args)
    {
        if (attributePage.gameObject.activeSelf)
        {
            attributePage.OnBagUpdated();
        }
    }

    public void OnOrnamentDataReceived(params object[] args)
    {
        if (equipmentPage.gameObject.activeSelf)
        {
            equipmentPage.OnOrnamentDataReceived();
        }
    }

    public void OnEquipDataReceived(params object[] args)
    {
        if (equipmentPage.gameObject.activeSelf)
        {
            equipmentPage.OnEquipDataReceived();
        }
    }

    /// <summary>
    /// Selecting the current tab again does nothing.
    /// </summary>
    public void OnTabSelected(int select)
    {
        if (curSelTab == select)
        {
            return;
        }
        StopAttributeChangingAnimation();

        // Tab 0 turns on rightGroup only; tabs 1 and 2 keep the attribute page visible but hide
        // rightGroup; any other index hides the attribute page.
        if (select == TAB_INDEX_ATTRIBUTE_PAGE)
        {
            attributePage.rightGroup.SetActive(true);
        }
        else if (select == TAB_INDEX_UPGRADE_PAGE)
        {
            attributePage.gameObject.SetActive(true);
            attributePage.rightGroup.SetActive(false);
        }
        else if (select == TAB_INDEX_EQUIPMENT_PAGE)
        {
            attributePage.gameObject.SetActive(true);
            attributePage.rightGroup.SetActive(false);
        }
        //其他界面没有
        else 
        {
            attributePage.gameObject.SetActive(false);
        }
        // Must be set before SetDataByHeroKey, which branches on curSelTab.
        curSelTab = select;

        if (curHeroData != null)
        {
            SetDataByHeroKey(curHeroData.heroServerData.key);
        }
    }

    /// <summary>
    /// Gatekeeper for tab clicks: tabs 0 and 1 always pass, tab 2 passes only if the reloaded hero
    /// can up-star, otherwise a localized tip is shown; other indices select nothing. Reads
    /// curHeroData's key before its null check, so a hero must already be loaded.
    /// </summary>
    public void CheckTabCanSelected(object index)
    {
        int tabIndex = (int)index;
        if (tabIndex == TAB_INDEX_ATTRIBUTE_PAGE)
        {
            tabCtrl.SelectTab(tabIndex);
        }
        else if (tabIndex == TAB_INDEX_EQUIPMENT_PAGE)
        {
            tabCtrl.SelectTab(tabIndex);
        }
        else if (tabIndex == TAB_INDEX_UPGRADE_PAGE)
        {
            curHeroData = HeroDataCenter.GetHeroDataByHeroKey(curHeroData.heroServerData.key);
            if (curHeroData == null)
            {
                return;
            }
            if (HeroDataCenter.CouldUpStar(curHeroData))
            {
                tabCtrl.SelectTab(tabIndex);
            }
            else
            {
                UIPopTipsManager.PopText(StormLocalization.Get("HeroUpStar_unlock"));
                return;
            }
        }
    }

    /// <summary>
    /// 0 means no hero, the same default key _OnOpen uses.
    /// </summary>
    public long GetCurHeroKey()
    {
        if (curHeroData == null)
        {
            return 0;
        }
        return curHeroData.heroServerData.key;
    }


    /// <summary>
    /// The first hero (index 0) has no previous one, so nothing happens.
    /// </summary>
    public void OnPrevBtnClicked()
    {
        int index = HeroDataCenter.GetHeroIndexByHeroKey(curHeroData.heroServerData.key);
        if (index == 0)
        {
            return;
        }
        if (index <= 0)
        {
            return;
        }
        StopAttributeChangingAnimation();
        // true asks for the previous hero's key; 0 means none was found.
        long heroKey = HeroDataCenter.GetPreViewHeroKey(true, curHeroData.heroServerData.key);

        if (heroKey == 0)
        {
            //正常不可能进来这里
            return;
        }
        // Clears awaken item choices that belonged to the old hero before switching.
        if (awakenPage)
        {
            awakenPage.ClearChoosedItems();
        }
        SetDataByHeroKey(heroKey);
    }

    /// <summary>
    /// The last index has no next hero; otherwise the same path as OnPrevBtnClicked with false
    /// passed for the next hero.
    /// </summary>
    public void OnNextBtnClicked()
    {
        int index = HeroDataCenter.GetHeroIndexByHeroKey(curHeroData.heroServerData.key);
        int dataCount = HeroDataCenter.GetHeroListCount();
        if (index == dataCount - 1)
        {
            return;
        }
        StopAttributeChangingAnimation();
        long heroKey = HeroDataCenter.GetPreViewHeroKey(false, curHeroData.heroServerData.key);
        if (heroKey == 0)
        {
            //正常不可能进来这里
            return;
        }
        if (awakenPage)
        {
            awakenPage.ClearChoosedItems();
        }
        SetDataByHeroKey(heroKey);
    }

    /// <summary>
    /// Looks the hero up again by key, loads artifact info when no skin template is found, then
    /// shows the model with the hero's star and plays its born sound.
    /// </summary>
    void SetHeroModel(long heroKey)
    {
        HeroData heroData = HeroDataCenter.GetHeroDataByHeroKey(heroKey);
        int modelId = GetAwakeModelId(heroData);
        skinTemplateVO skinvo = HeroDataCenter.GetSkinTemplateVOBySkinList(heroData.heroServerData.skinList);
        if (skinvo == null)
        {
            ArtifactDataCenter.SetLoadArtifactInfo(heroData.heroServerData.key);
        }
        DisplayModelManager.ShowModel(modelId, true, EmModelDisplayType.HeroPanelHeroDisplayInfo, star: heroData.heroTmpl.star);
        //基础模型播音效
        DisplayModelManager.PlayHeroBornSound(heroData.heroTmpl.heroID);
    }

    /// <summary>
    /// Returns whatever HeroDataCenter.GetHeroModel gives for this hero.
    /// </summary>
    private int GetAwakeModelId(HeroData heroData)
    {
        int model = heroData.heroTmpl.model;
        model = HeroDataCenter.GetHeroModel(heroData);
        return model;
    }

    /// <summary>
    /// Swipes are ignored until the beginners' guide is finished; left goes to the previous hero,
    /// right to the next.
    /// </summary>
    public void OnSlide(EmSlideDirection direction)
    {
        if (!BeginnersGuideLogic.IsBeginnersGuideFinished())
        {
            return;
        }
        if (direction == EmSlideDirection.left)
        {
            OnPrevBtnClicked();
        }
        else if (direction == EmSlideDirection.right)
        {
            OnNextBtnClicked();
        }
    }

    public void OnQuickFateBtnClicked()
    {
    }

    /// <summary>
    /// The change events below are forwarded only to pages whose GameObjects are active.
    /// </summary>
    public void OnHeroLevelUp(HeroAttributeBean oldData, HeroAttributeBean newData)
    {
        if (attributePage.gameObject.activeSelf)
        {
            attributePage.OnHeroLevelUp(oldData, newData);
        }
    }

    public void HeroStarUped(HeroAttributeBean oldData, HeroAttributeBean newData)
    {
        if (upgradePage.gameObject.activeSelf)
        {
            upgradePage.OnHeroStarUped(oldData, newData);
        }
    }

    /// <summary>
    /// Re-evaluates the upgrade red point after a strengthen.
    /// </summary>
    public void OnHeroStrengthed()
    {
        SetRedPoint();
    }

    public void OnEquipmentChanged(HeroAttributeBean oldData, HeroAttributeBean newData,float oldTDAtk)
    {
        if (attributePage.gameObject.activeSelf)
        {
            attributePage.OnEquimentChanged(oldData, newData, oldTDAtk);
        }
        if (equipmentPage.gameObject.activeSelf)
        {
            equipmentPage.PlayHeroEquipmentChangeEffect(oldData, newData);
        }
    }

    public void OnHeroAdvanced(HeroAttributeBean oldData, HeroAttributeBean newData)
    {
        if (attributePage.gameObject.activeSelf)
        {
            attributePage.OnHeroAdvanced(oldData, newData);
        }
    }

    public void OnRoleExpPoolChanged(int oldValue, int newValue)
    {
    }

    /// <summary>
    /// Checks ARKit support through UnityARSessionNativeInterface before opening the AR view with
    /// the same model id used elsewhere; unsupported devices get a localized tip.
    /// </summary>
    public void OnHeroArBtnClick()
    {
        if (UnityEngine.XR.iOS.UnityARSessionNativeInterface.UnityIsArkitSupported())
        {

            int awakeModelId = GetAwakeModelId(curHeroData);
            ArGameManager.GetInstance().OpenGame(awakeModelId, niceModel: true, heroId: (int)curHeroData.heroServerData.heroId);
        }
        else
        {
            UIPopTipsManager.PopText(StormLocalization.Get("device_not_support_ar"));
        }
    }

    /// <summary>
    /// Sends the flipped lock state: 0 becomes 1, any other value becomes 0. The icons change only
    /// through setHeroLock in SetDataByHeroKey, not here.
    /// </summary>
    public void OnHeroLockClick()
    {
        if (curHeroData == null)
        {
            return;
        }
        HeronewCGMessage.CG_Lock_Hero(curHeroData.heroServerData.lockHero == 0 ? 1 : 0,
                                        curHeroData.heroServerData.key,
                                        true);
    }

    /// <summary>
    /// Only state 1 counts as locked; any other value shows the unlocked object.
    /// </summary>
    private void setHeroLock(int lockState)
    {
        heroLockedObj.SetActive(lockState == 1);
        heroUnLockObj.SetActive(!(lockState == 1));
    }
    public void OnClickHelpBtn()
    {
        UIPanelManagerGlobal.instance.OpenPanel("Global/UIHelpPanel", StormLocalization.Get("Help_HeroInfoPanel"));
    }
}
