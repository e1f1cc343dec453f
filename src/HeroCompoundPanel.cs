/*
 * Drives a hero screen with two modes picked by a function tab. One mode lists heroes that can be
 * made from a formula of up to four material slots. The other lists a camp's heroes for browsing
 * and greys those not owned. A camp tab fills the grid and the first cell is selected, which shows
 * the portrait and 3D model; in formula mode it also fills the slots and auto-picks materials.
 * selectMaterialDic holds the hero keys picked per slot and is shared by auto-picking, the picker
 * callback, the red points and the send step. The confirm button checks the picks, may ask for
 * confirmation, and sends the request; the reply plays an effect and a model fade, then opens a
 * result panel.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class HeroCompoundPanel : UIPanelCtrlBase
{
    public HeroPortraitCtrl heroBigPhoto;

    public GameObject sureBtnObj;

    public UISuperGrid heroSuperGrid;
    public GameObject heroTempObj;

    public List<GameObject> nullInfoVisableObjs;
    public GameObject infoBtnObj;
    public UITabCtrl btnTabCtrl;
    public UITabCtrl funcTabCtrl;
    /// <summary>
    /// Camp id of the current camp tab, which is the tab id plus one (tab 0 gives camp 1); -1 means
    /// no tab has been taken yet.
    /// </summary>
    private int currySelectBtnIndex = -1;
    /// <summary>
    /// Current mode; only the two values that the clamp in _OnOpen and the 0 to 1 check in
    /// OnTabSelectedFunc let through are handled.
    /// </summary>
    private EnumCompoundPanelFunc curryFunc;
    /// <summary>
    /// Formula of the hero selected in formula mode; while null the confirm and attribute buttons
    /// do nothing in that mode.
    /// </summary>
    private formulaTemplateVO currySelectTemplateData;


    /// <summary>
    /// One slot per formula material, with index 0 to 3 matching heroID1 to heroID4; slot 0 is
    /// treated as the main material when checking levels.
    /// </summary>
    [SerializeField] public ChooseHeroNeedMaterialItem[] materialItemArray = new ChooseHeroNeedMaterialItem[4];
    /// <summary>
    /// Slot index to the server keys of the heroes picked for it; a slot with no entry counts as
    /// nothing picked.
    /// </summary>
    private Dictionary<int, List<long>> selectMaterialDic = new Dictionary<int, List<long>>();

    private UISuperGridItemInfo currySelectGridItemData;
    private UIChooseHeroItem currySelectGridItem;
    private bool IsAutoSelect = true;
    public ParticleSystem compoundEffect;

    public PartsAnimationCtrl uiAnimationCtrl;


    /// <summary>
    /// Reward reply stored by OnComposeRebackMsg and shown once the result panel closes.
    /// </summary>
    GC_Sys_Reward_Msg composeRebackMsg;
    /// <summary>
    /// Template of the hero selected in browse mode, read by the attribute button.
    /// </summary>
    HeroTemplateVO currySelectHeroTemplate;

    /// <summary>
    /// Running sort id handed to each built ItemInfo; it keeps growing for the life of the panel
    /// and does not restart per list.
    /// </summary>
    private int count = 1;
    private List<ItemInfo> CurryShowItemInfos;

    protected override void _OnOpen(params object[] obj)
    {
        // Missing arguments, or a mode value above 1, fall back to browse mode.
        if (obj != null && obj.Length > 0)
            curryFunc = (EnumCompoundPanelFunc) obj[0];
        else
            curryFunc = EnumCompoundPanelFunc.FuncHandBook;

        if ((int) curryFunc > 1)
            curryFunc = EnumCompoundPanelFunc.FuncHandBook;

        SystemCGMessage.CG_OpenPanle(2, false);
        // Registers OnReceiveHeroCompound as the handler for compose results.
        DynamicDataCenter.RequestData(EmDataType.HeroCompoundData, OnReceiveHeroCompound);
        selectMaterialDic.Clear();
        // Resetting to -1 before the tab clicks means OnTabSelected does not treat any tab id from
        // 0 upward as already selected, so the grid is rebuilt on every open.
        currySelectBtnIndex = -1;
        ClearSelectData();
        funcTabCtrl.OnCellClicked((int)curryFunc);
        btnTabCtrl.OnCellClicked(0);
        uiAnimationCtrl.ResetAnimation();
        UIMoneyPanel.HideMoney();
    }

    protected override void _OnClose()
    {
        DynamicDataCenter.RemoveDataAndRelatedCallBack(EmDataType.HeroCompoundData);
        DisplayModelManager.Release();
        selectMaterialDic.Clear();
        currySelectBtnIndex = -1;
        // false skips the empty placeholder model that ClearSelectData shows on open.
        ClearSelectData(false);
    }

    protected override void _OnResume()
    {
        base._OnResume();
        // Rebuilds the material slots on resume, since the hero pool may have changed while
        // another panel was on top.
        // Picks whose heroes are all still owned are put back after the rebuild.
        if (currySelectGridItem != null)
        {
            // The copy is taken first because RefreshSelect goes through SetMaterialList, which
            // clears selectMaterialDic and re-runs auto-picking.
            var savedPicks = new Dictionary<int, List<long>>(selectMaterialDic);
            RefreshSelect(currySelectGridItem);
            if (curryFunc == EnumCompoundPanelFunc.FuncCompound)
            {
                foreach (var kp in savedPicks)
                {
                    // A slot is restored only if every saved key still resolves to a hero, and a
                    // null list is restored as is; a slot with any missing hero keeps its fresh
                    // auto-pick.
                    if (kp.Value == null || kp.Value.TrueForAll(k => HeroDataCenter.GetHeroDataByHeroKey(k) != null))
                        SetSelected(kp.Key, kp.Value);
                }
            }
        }
    }

    protected override void _OnPause()
    {
        base._OnPause();
        // The model is released while the panel is covered; _OnResume shows it again through
        // RefreshSelect and SetModelShow.
        DisplayModelManager.Release();
    }

    /// <summary>
    /// Forgets the selected formula, grid cell and browse template and hides the formula-only
    /// objects; with showEmptyModel, model id 0 is shown in place of a hero.
    /// </summary>
    private void ClearSelectData(bool showEmptyModel = true)
    {
        currySelectTemplateData = null;
        currySelectGridItem = null;
        currySelectHeroTemplate = null;
        VisableUIObjs(false);

        if (showEmptyModel)
        {
            DisplayModelManager.ShowModel(0, true, EmModelDisplayType.HeroPanelHeroDisplayInfo);
        }
    }

    /// <summary>
    /// Builds one grid cell per formula of the given camp, keyed by the hero the formula makes,
    /// then selects the first cell; a null formula list empties the grid and selects nothing.
    /// </summary>
    private void SetListDataCompound(int index)
    {
        List<formulaTemplateVO> allFormulaTempl = HeroDataCenter.GetAllCompoundDataByCamp(index);
        if (allFormulaTempl != null)
        {
            List<ItemInfo> listTempls = new List<ItemInfo>();
            foreach (formulaTemplateVO templ in allFormulaTempl)
            {
                ItemInfo ItemInfo = MakeItemInfo(templ.heroID, false);
                listTempls.Add(ItemInfo);
            }

            heroSuperGrid.SetInfoList(listTempls, heroTempObj, false, true);
            heroSuperGrid.SetCallBackFunction(gameObject, "OnClickHero");
            SelectFirstHero();
        }
        else
        {
            heroSuperGrid.ClearObjList(false);
        }
    }

    /// <summary>
    /// Cell data for the formula list; unlike the browse overload, it sets no level or grey state.
    /// </summary>
    private ItemInfo MakeItemInfo(int itemId, bool isCheck)
    {
        return new ItemInfo
        {
            count = count++,
            // 此属性在此传递和物品详细无关
            // 表示第几个,用作排序id
            itemType = (int)EItemType.Hero,
            // 英雄类型
            itemId = itemId,
            // 物品id
            isCheck = isCheck,
            // 仅仅物品选择时表示选中状态
            heroType = ItemInfo.HeroType.None,
            instantTween = true
        };
    }

    /// <summary>
    /// Grid callback, wired by name in both list builders; clicking the cell that is already
    /// selected does nothing, so its slot picks are not reset.
    /// </summary>
    public void OnClickHero(object obj)
    {
        var heroItem = obj as UIChooseHeroItem;
        if (heroItem == null || heroItem.itemInfo == null) return;
        if (currySelectGridItemData == heroItem.itemData) return;
        RefreshSelect(heroItem);
    }

    void SelectFirstHero()
    {
        // Only the cell at data index 0 is tried; if it has no object or no UIChooseHeroItem,
        // nothing is selected.
        var go = heroSuperGrid.GetItemObjectByDataIndex(0);
        if (go != null)
        {
            var selectCtrl = go.GetComponent<UIChooseHeroItem>();
            if (selectCtrl != null)
            {
                selectCtrl.SetSelectedState(true);
                OnClickHero(selectCtrl);
            }
        }
    }

    /// <summary>
    /// 刷新选择item
    /// </summary>
    /// <param name="heroItem"></param>
    private void RefreshSelect(UIChooseHeroItem heroItem)
    {
        // The old cell's flags are cleared before the new cell is taken, so only one cell shows as
        // selected.
        CancleCurrySelected();
        currySelectGridItem = heroItem;
        currySelectGridItemData = heroItem.itemData;
        if (currySelectGridItem != null) currySelectGridItem.SetSelectedState(true);
        // The info button is shown even when the template lookup below fails.
        infoBtnObj.SetActive(true);
        // In formula mode the formula-only objects are shown only when the template exists;
        // otherwise they keep their previous state.
        if (curryFunc == EnumCompoundPanelFunc.FuncCompound)
        {
            var heroTemplate = HeroTemplateVODataCenter.GetTemplateVO(heroItem.itemInfo.itemId);
            if (heroTemplate == null) return;
            VisableUIObjs(true);
            OnSelectHero(heroTemplate);
        }
        else if (curryFunc == EnumCompoundPanelFunc.FuncHandBook)
        {
            VisableUIObjs(false);
            var heroTemplate = HeroTemplateVODataCenter.GetTemplateVO(heroItem.itemInfo.itemId);
            if (heroTemplate == null) return;
            OnSelectHero(heroTemplate);
        }
    }

    /// <summary>
    /// Turns the selected flag off on the grid data, on its ItemInfo and on the cell object, then
    /// forgets both.
    /// </summary>
    private void CancleCurrySelected()
    {
        if (currySelectGridItemData != null)
        {
            currySelectGridItemData.bSelectedState = false;
            var itemInfo = currySelectGridItemData.mDataBase as ItemInfo;
            itemInfo.isCheck = false;
        }
        if (currySelectGridItem != null) currySelectGridItem.SetSelectedState(false);
        currySelectGridItem = null;
        currySelectGridItemData = null;
    }

    /// <summary>
    /// In formula mode a hero with no formula for its camp is not shown at all; in browse mode the
    /// template is kept for the attribute button.
    /// </summary>
    private void OnSelectHero(HeroTemplateVO heroTemp)
    {
        if (heroTemp == null) return;
        if (curryFunc == EnumCompoundPanelFunc.FuncCompound)
        {
            var formulaTempl = HeroDataCenter.GetCompoundFormulaTempData(heroTemp.heroID, heroTemp.campType);
            if (formulaTempl == null) return;
            SetSelectHero(heroTemp);
            SetMaterialList(formulaTempl);
        }
        else if (curryFunc == EnumCompoundPanelFunc.FuncHandBook)
        {
            currySelectHeroTemplate = heroTemp;
            SetSelectHero(heroTemp);
        }
    }

    private void SetSelectHero(HeroTemplateVO heroTemp)
    {
        if (heroTemp == null) return;

        heroBigPhoto.SetPortrait(StormLocalization.Get(heroTemp.nameType), heroTemp.star, heroTemp.campType);
        SetModelShow(heroTemp);
    }

    private void SetMaterialList(formulaTemplateVO formulaTempl)
    {
        // Cleared first so that old picks do not carry over to the new formula; this also empties
        // the filter that AutoSelect reads.
        selectMaterialDic.Clear();
        if (formulaTempl == null) return;
        currySelectTemplateData = formulaTempl;
        // All four slots are set up before any auto-pick, so every slot object is current when
        // SetSelected refreshes the red points.
        SetMaterailItem(0, formulaTempl.heroID1, formulaTempl.heroType1, formulaTempl.heroStar1, formulaTempl.heroNum1,
            null);
        SetMaterailItem(1, formulaTempl.heroID2, formulaTempl.heroType2, formulaTempl.heroStar2, formulaTempl.heroNum2,
            null);
        SetMaterailItem(2, formulaTempl.heroID3, formulaTempl.heroType3, formulaTempl.heroStar3, formulaTempl.heroNum3,
            null);
        SetMaterailItem(3, formulaTempl.heroID4, formulaTempl.heroType4, formulaTempl.heroStar4, formulaTempl.heroNum4,
            null);

        // Runs in slot order: each AutoSelect skips heroes already taken by earlier slots, so slot
        // 0 gets first choice.
        AutoSelect(0, formulaTempl.heroID1, formulaTempl.heroNum1);
        AutoSelect(1, formulaTempl.heroID2, formulaTempl.heroNum2);
        AutoSelect(2, formulaTempl.heroID3, formulaTempl.heroNum3);
        AutoSelect(3, formulaTempl.heroID4, formulaTempl.heroNum4);
    }

    /// <summary>
    /// A slot whose id, type, star and count are all 0 is unused and hidden, and an index past the
    /// array is ignored; visible slots get the click handler that opens the picker.
    /// </summary>
    private void SetMaterailItem(int index, int heroId, int heroType, int heroStar, int needNum,
        List<long> selectedList)
    {
        if (materialItemArray.Length > index)
        {
            if (heroId == 0 && heroType == 0 && heroStar == 0 && needNum == 0)
            {
                materialItemArray[index].gameObject.SetActive(false);
                return;
            }
            materialItemArray[index].gameObject.SetActive(true);
            materialItemArray[index].SetInfo(heroId, heroType, heroStar, needNum, selectedList, index);
            UIEventListener.Get(materialItemArray[index].gameObject).onClick = OnClickMateraialItem;
        }
    }

    /// <summary>
    /// 自动选择材料
    /// </summary>
    private void AutoSelect(int index, int heroId, int needNum)
    {
        // Only slots with a fixed hero id are filled; a slot given by camp or star alone (id 0)
        // waits for the player.
        if (IsAutoSelect && heroId > 0)
        {
            var list = HeroDataCenter.GetHerosByHeroId(heroId);
            if (list == null) return;
            //去掉锁定的英雄
            for (int i = 0; i < list.Count; i++)
            {
                // Locked heroes are removed, and i steps back after each removal so the next entry
                // is not skipped.
                if (HeroDataCenter.IsLock(list[i]) == ItemInfo.HeroType.Locked)
                {
                    list.RemoveAt(i);
                    i--;
                }
            }

            // Each key already picked in any slot removes at most one matching hero from the
            // candidates.
            foreach (var kp in selectMaterialDic)
            {
                for (int i = 0; i < kp.Value.Count; i++)
                {
                    for (int j = 0; j < list.Count; j++)
                    {
                        if (kp.Value[i] == list[j].heroServerData.key)
                        {
                            list.RemoveAt(j);
                            break;
                        }
                    }
                }
            }


            // A slot is filled only when there are at least needNum candidates; with fewer it gets
            // no entry. Slot 0 sorts highest level first and the others lowest first, so levels 3,
            // 7, 5 with needNum 1 give 7 for slot 0 and 3 for the other slots.
            if (list.Count >= needNum)
            {
                //排序
                Quicksort(list, 0, list.Count - 1, index == 0);
                var select = new List<long>();
                for (int i = 0; i < needNum; ++i)
                {
                    select.Add(list[i].heroServerData.key);
                }
                SetSelected(index, select);
            }
        }
    }

    /// <summary>
    /// 对英雄进行排序
    /// </summary>
    public static void Quicksort(List<HeroData> list, int low, int high, bool isHigherLvFirst)
    {
        // Sorts list[low..high] in place by heroServerData.lv, descending when isHigherLvFirst and
        // ascending otherwise; a range of 0 or 1 element, including high = -1 for an empty list,
        // returns at once.
        if (low >= high)
        {
            return;
        }
        int i = low;
        int j = high;
        // The pivot is lifted out of list[low], leaving a hole that the two scans fill in turn
        // from the right and from the left.
        var temp = list[low];
        while (i < j)
        {
            if (isHigherLvFirst)
            {
                while ((i < j) && (list[j].heroServerData.lv <= temp.heroServerData.lv))
                {
                    j--;
                }
                list[i] = list[j];
                while ((i < j) && (list[i].heroServerData.lv >= temp.heroServerData.lv))
                {
                    i++;
                }
            }
            else
            {
                while ((i < j) && (list[j].heroServerData.lv >= temp.heroServerData.lv))
                {
                    j--;
                }
                list[i] = list[j];
                while ((i < j) && (list[i].heroServerData.lv <= temp.heroServerData.lv))
                {
                    i++;
                }
            }

            list[j] = list[i];
        }
        // Where i and j meet, the hole is the pivot's final place; both sides are then sorted
        // without it.
        list[i] = temp;
        Quicksort(list, low, i - 1, isHigherLvFirst);
        Quicksort(list, i + 1, high, isHigherLvFirst);
    }

    /// <summary>
    /// Shows or hides the objects that only apply when a formula is shown; a null list is skipped.
    /// </summary>
    private void VisableUIObjs(bool isShow)
    {
        if (nullInfoVisableObjs == null)
            return;

        for (int i = 0; i < nullInfoVisableObjs.Count; i++)
        {
            nullInfoVisableObjs[i].SetActive(isShow);
        }
    }


    /// <summary>
    /// Opens the picker for one slot with its id, star and camp limits and its count. It also
    /// passes the keys taken by other slots as a filter and this slot's current picks. The picker
    /// reports back through _action into SetSelected.
    /// </summary>
    private void OnClickMateraialItem(GameObject go)
    {
        var itemCtrl = go.GetComponent<ChooseHeroNeedMaterialItem>();
        if (itemCtrl != null)
        {
            var mSelectData = new SelectHeroMaterialData();

            mSelectData._action = (ret, index) =>
            {
                SetSelected(index, ret);
            };


            mSelectData._limitHeroId = itemCtrl.m_heroId;
            mSelectData._limitStar = itemCtrl.m_heroStar;
            mSelectData._limitCamp = itemCtrl.m_heroCamp;

            mSelectData._needNum = itemCtrl.m_needNum;

            List<long> filterKeys = new List<long>();
            foreach (KeyValuePair<int, List<long>> kp in selectMaterialDic)
            {
                if (kp.Value != null && kp.Key != itemCtrl.m_index)
                {
                    filterKeys.AddRange(kp.Value);
                }
            }

            // These are copies, so changes made to these lists do not alter selectMaterialDic;
            // only _action writes back.
            mSelectData._filterHeroKey = new List<long>(filterKeys);
            if (selectMaterialDic.ContainsKey(itemCtrl.m_index) && selectMaterialDic[itemCtrl.m_index] != null)
                mSelectData._selectedHeroKey = new List<long>(selectMaterialDic[itemCtrl.m_index]);
            else
                mSelectData._selectedHeroKey = null;

            mSelectData._itemIndex = itemCtrl.m_index;
            UIPanelManagerLocal.instance.OpenPanel("City/ChooseHeroTomaterialPanel", mSelectData);
        }
    }

    /// <summary>
    /// Replaces the slot's picks (null is allowed), refreshes that slot, then recomputes every
    /// slot's red point.
    /// </summary>
    private void SetSelected(int index, List<long> keyList)
    {
        if (selectMaterialDic.ContainsKey(index))
        {
            selectMaterialDic[index] = keyList;
        }
        else
        {
            selectMaterialDic.Add(index, keyList);
        }


        if (materialItemArray.Length > index)
        {
            materialItemArray[index].RefreshInfo(keyList);
        }


        List<long> filterHeros = new List<long>();
        for (int i = 0; i < materialItemArray.Length; i++)
        {
            // A slot already holding exactly its needed count hides its red point; each other slot
            // is checked with the other slots' picks ignored.
            if (selectMaterialDic.ContainsKey(materialItemArray[i].m_index) &&
                selectMaterialDic[materialItemArray[i].m_index] != null &&
                selectMaterialDic[materialItemArray[i].m_index].Count == materialItemArray[i].m_needNum)
            {
                materialItemArray[i].redPointCtrl.gameObject.SetActive(false);
                continue;
            }

            filterHeros.Clear();
            foreach (KeyValuePair<int, List<long>> kp in selectMaterialDic)
            {
                if (kp.Value != null && kp.Key != materialItemArray[i].m_index)
                {
                    filterHeros.AddRange(kp.Value);
                }
            }

            if (materialItemArray[i].redPointCtrl != null)
                materialItemArray[i].redPointCtrl.Reset(filterHeros);
        }
    }

    /// <summary>
    /// Passes RecruitCallBack, which makes the model partly transparent in formula mode.
    /// </summary>
    private void SetModelShow(HeroTemplateVO heroTemp)
    {
        DisplayModelManager.ShowModel(heroTemp.model, true, EmModelDisplayType.HeroPanelHeroDisplayInfo,
            RecruitCallBack, false, heroTemp.star);
        DisplayModelManager.PlayHeroBornSound(heroTemp.heroID);
    }

    private void RecruitCallBack(float time)
    {
        if (curryFunc == EnumCompoundPanelFunc.FuncCompound)
            DisplayModelManager.SetModelAlpha(0.6f);
    }

    /// <summary>
    /// Sets the start alpha, then once per frame moves it by one frames-th of the gap left to the
    /// target. With 30 frames from 0.5 to 1, the first step gives about 0.517; with 1 frame it
    /// lands on the target at once.
    /// </summary>
    private IEnumerator playModelAlphaTween(int frames, float from, float to)
    {
        DisplayModelManager.SetModelAlpha(from);
        for (int i = 0; i < frames; ++i)
        {
            yield return new WaitForEndOfFrame();
            float value;
            from = value = from + (to - from)/frames;
            DisplayModelManager.SetModelAlpha(value);
        }
    }



    public void OnTabSelected(int selectId)
    {
        // A repeat of the current camp is ignored. Otherwise the selection is dropped and the grid
        // for the current mode is rebuilt for the new camp.
        if ((currySelectBtnIndex + 1) > -1 && currySelectBtnIndex == (selectId + 1)) return;
        CancleCurrySelected();
        currySelectBtnIndex = selectId + 1;
        if ((curryFunc == EnumCompoundPanelFunc.FuncCompound))
        {
            SetListDataCompound(currySelectBtnIndex);
        }
        else if ((curryFunc == EnumCompoundPanelFunc.FuncHandBook))
        {
            SetListDataHandBook(currySelectBtnIndex);
        }
    }

    /// <summary>
    /// 确认按钮
    /// </summary>
    private void SureCompound()
    {
        // Also used as the confirm action of the higher-level warning in OnClickSureBtn.
        SendCompoundMsg();
    }

    private void SendCompoundMsg()
    {
        if (currySelectTemplateData == null) return;
        // Sends the formula ID and the four slots' keys in order; a slot with no entry is sent as
        // an empty list.
        HeronewCGMessage.CG_Hero_Up_Star(currySelectTemplateData.ID, selectMaterialDic.ContainsKey(0) ? selectMaterialDic[0] : new List<long>(),
                                        selectMaterialDic.ContainsKey(1) ? selectMaterialDic[1] : new List<long>(), 
                                        selectMaterialDic.ContainsKey(2) ? selectMaterialDic[2] : new List<long>(), 
                                        selectMaterialDic.ContainsKey(3) ? selectMaterialDic[3] : new List<long>());
    }

    /// <summary>
    /// True if any key belongs to a hero above mainMaterialLv; keys whose hero cannot be found are
    /// skipped, and a null list gives false.
    /// </summary>
    private bool IsHaveTopperLv(List<long> keys, int mainMaterialLv)
    {
        if(keys != null)
        {
            for (int i = 0; i < keys.Count; ++i)
            {
                var heroData = HeroDataCenter.GetHeroDataByHeroKey(keys[i]);
                if (heroData != null && heroData.heroServerData.lv > mainMaterialLv)
                {
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Number of keys picked for a slot, or 0 when the slot has no entry.
    /// </summary>
    private int GetSelectMaterialDicCount(int key)
    {
        if (selectMaterialDic.ContainsKey(key))
            return selectMaterialDic[key].Count;
        
        return 0;
    }
    public void OnClickSureBtn()
    {
        if (currySelectTemplateData == null) return;
        //主材料等级
        int mainMaterialLv = 0;
        // Slot 0 needs at least one pick; its first key's level becomes the main level, which
        // stays 0 if that hero cannot be found.
        if(selectMaterialDic.ContainsKey(0) && selectMaterialDic[0].Count > 0)
        {
            var mHeroData = HeroDataCenter.GetHeroDataByHeroKey(selectMaterialDic[0][0]);
            if (mHeroData != null)
            {
                mainMaterialLv = (int) mHeroData.heroServerData.lv;
            }
        }
        else
        {
            UIPopTipsManager.PopText(StormLocalization.Get("HeroSystem_InsufficientHero"), true, "ffffff");
            return;
        }
        
        // Slots 1 to 3 must hold at least their needed counts; slot 0 is only checked for one pick
        // above.
        if (GetSelectMaterialDicCount(1) < currySelectTemplateData.heroNum2
            || GetSelectMaterialDicCount(2) < currySelectTemplateData.heroNum3
            || GetSelectMaterialDicCount(3) < currySelectTemplateData.heroNum4)
        {
            UIPopTipsManager.PopText(StormLocalization.Get("HeroSystem_InsufficientHero"), true, "ffffff");
            return;
        }

        // Slots 1, 2 and 3 are checked in that order, and only a slot holding exactly its needed
        // count can raise the warning. For example, main level 10 with a level 12 hero in slot 2
        // asks for confirmation and sends only through SureCompound. A main level of 0 skips the
        // warning.
        if (mainMaterialLv > 0 && currySelectTemplateData != null)
        {
            if (currySelectTemplateData.heroNum2 != 0 && selectMaterialDic.ContainsKey(1) && selectMaterialDic[1].Count == currySelectTemplateData.heroNum2 && IsHaveTopperLv(selectMaterialDic[1], mainMaterialLv))
            {
                MUtils.ShowNotice("HeroSystem_HigherLv", SureCompound, null, LogPanelType.type_01);
            }
            else if (currySelectTemplateData.heroNum3 != 0 && selectMaterialDic.ContainsKey(2) && selectMaterialDic[2].Count == currySelectTemplateData.heroNum3 && IsHaveTopperLv(selectMaterialDic[2], mainMaterialLv))
            {
                MUtils.ShowNotice("HeroSystem_HigherLv", SureCompound, null, LogPanelType.type_01);
            }
            else if(currySelectTemplateData.heroNum4 != 0 && selectMaterialDic.ContainsKey(3) && selectMaterialDic[3].Count == currySelectTemplateData.heroNum4 && IsHaveTopperLv(selectMaterialDic[3], mainMaterialLv))
            {
                MUtils.ShowNotice("HeroSystem_HigherLv", SureCompound, null, LogPanelType.type_01);
            }
            else
            {
                SendCompoundMsg();
            }
        }
        else
        {
            SendCompoundMsg();
        }
    }

    /// <summary>
    /// Compose result handler registered in _OnOpen. It builds a HeroData for the new hero from the
    /// reply and starts the effect and a 30 frame fade of the model from 0.5 to 1. One second later
    /// it opens the result panel.
    /// </summary>
    private void OnReceiveHeroCompound(params object[] args)
    {
        // Returns quietly on empty args, a reply of another type, or an unknown hero id.
        if (args == null || args.Length <= 0) return;

        var hero_Up_Star_Msg = args[0] as GC_Hero_Up_Star_Msg;

        if (hero_Up_Star_Msg == null) return;
        var tempVO = HeroTemplateVODataCenter.GetTemplateVO((int) hero_Up_Star_Msg.newHeroDetailed.heroId);
        if (tempVO == null) return;
        var heroData = new HeroData();
        heroData.heroTmpl = tempVO;
        heroData.heroServerData = hero_Up_Star_Msg.newHeroDetailed;

        //压缩消耗英雄的动画、音效
        ShowCompoundEffect();
        StartCoroutine(playModelAlphaTween(30, 0.5f, 1f));


        StartCoroutine(DelayShowHero(1, heroData, OnShowHeroClose));
    }

    private IEnumerator DelayShowHero(float delay, HeroData herodata, VoidDelegate delegat)
    {
        yield return new WaitForSeconds(delay);
        UIHeroComposePanel panel =
            UIPanelManagerLocal.instance.OpenPanel("City/HeroComposeUIPanel") as UIHeroComposePanel;
        // The result panel gets OnShowHeroClose as its close callback.
        panel.ShowHero(herodata, delegat);
    }

    private void OnShowHeroClose()
    {
        //重置下可压缩状态
        RefreshListRedPoint();

        // The stored reward is used once. If OrnamentPickPanel is open, the reward panel is not
        // opened and the method returns before hiding the effect and setting the alpha.
        if (composeRebackMsg != null)
        {
            var rewardList = composeRebackMsg.rewardList;
            composeRebackMsg = null;
            var pickPanel = UIPanelManagerLocal.instance.TryGetPanel("City/OrnamentPickPanel");
            if (pickPanel != null && pickPanel.isUIActive)
                return;
            UIPanelManagerGlobal.instance.OpenPanel("Global/CommonRewardPanel", rewardList);
        }

        compoundEffect.gameObject.SetActive(false);
        // A one-frame tween sets the alpha straight to 0.5.
        StartCoroutine(playModelAlphaTween(1, 1f, 0.5f));
    }

    public void OnComposeRebackMsg(GC_Sys_Reward_Msg msg)
    {
        // Stored here so the rewards are shown only after the result panel closes.
        composeRebackMsg = msg;
    }

    public void OnClickHeroAttrBtn()
    {
        // Formula mode passes the formula's target hero; browse mode also passes that hero's max
        // level and max step.
        if (curryFunc == EnumCompoundPanelFunc.FuncCompound)
        {
            if (currySelectTemplateData == null) return;
            UIPanelManagerGlobal.instance.OpenPanel("Global/HeroAttributePanel",
                1, currySelectTemplateData.heroID);
        }
        
        else if (curryFunc == EnumCompoundPanelFunc.FuncHandBook)
        {
            if (currySelectHeroTemplate == null) return;
            UIPanelManagerGlobal.instance.OpenPanel("Global/HeroAttributePanel",
                1, currySelectHeroTemplate.heroID,
                HeroDataCenter.GetHeroMaxLevel(currySelectHeroTemplate.heroID),
                HeroDataCenter.GetHeroMaxStep(currySelectHeroTemplate.heroID));
        }
    }

    /// <summary>
    /// 绽放压缩特效
    /// </summary>
    private void ShowCompoundEffect()
    {
        // Turned off again in OnShowHeroClose.
        compoundEffect.gameObject.SetActive(true);
    }

    public void OnTabSelectedFunc(int index)
    {
        // Only indexes 0 and 1 are taken. The manager switch turns compound red points on in
        // formula mode and off in browse mode, since CheckReadPoint returns false while it is off.
        // The grid is then rebuilt for the current camp.
        if (index >= 0 && index <= 1)
        {
            curryFunc = (EnumCompoundPanelFunc) index;
            CancleCurrySelected();
            if (curryFunc == EnumCompoundPanelFunc.FuncCompound)
            {
                Singleton<UIRedPointHeroCompoundManager>.Instance.HeroCompoundRedPointOffOn = true;
                SetListDataCompound(currySelectBtnIndex);
            }
            else if (curryFunc == EnumCompoundPanelFunc.FuncHandBook)
            {
                Singleton<UIRedPointHeroCompoundManager>.Instance.HeroCompoundRedPointOffOn = false;
                SetListDataHandBook(currySelectBtnIndex);
            }
        }
    }

    public void CheckTabCanSelectedFunc(int index)
    {
    }


    private void SetListDataHandBook(int selectId)
    {
        List<HeroTemplateVO> allTemplHerosList = HeroDataCenter.GetAllHandBookHeroTempListByCamp(selectId);
        List<ItemInfo> listTempls = new List<ItemInfo>();
        // Unlike the formula list, a null hero list still resets the grid to no cells and is still
        // kept in CurryShowItemInfos.
        if (allTemplHerosList != null)
        {
            for (int i = 0; i < allTemplHerosList.Count; ++i)
            {
                listTempls.Add(MakeItemInfo(allTemplHerosList[i].heroID));
            }
        }

        heroSuperGrid.SetInfoList(listTempls, heroTempObj, false, false);
        heroSuperGrid.SetCallBackFunction(gameObject, "OnClickHero");

        if (CurryShowItemInfos != null) CurryShowItemInfos.Clear();
        CurryShowItemInfos = listTempls;

        SelectFirstHero();
    }

    /// <summary>
    /// Browse cell: shows the hero's max level and greys heroes the player does not own.
    /// </summary>
    private ItemInfo MakeItemInfo(int itemId)
    {
        return new ItemInfo
        {
            count = count++,
            // 此属性在此传递和物品详细无关
            // 表示第几个,用作排序id
            itemType = (int)EItemType.Hero,
            // 英雄类型
            itemId = itemId,
            // 物品id
            itemLv = HeroDataCenter.GetHeroMaxLevel(itemId),
            // 物品等级
            isGrey = !RoleDataCenter.CheckHeroIsOwend(itemId),
            // 是否可灰色显示
            heroType = ItemInfo.HeroType.None,
            instantTween = true
        };
    }

    /// <summary>
    /// Re-evaluates the compound red point on every current cell object after a compose.
    /// </summary>
    private void RefreshListRedPoint()
    {
        if (heroSuperGrid.itemObjList != null && heroSuperGrid.itemObjList.Count > 0)
        {
            for (int i = 0; i < heroSuperGrid.itemObjList.Count; i++)
            {
                var heroItem = heroSuperGrid.itemObjList[i].GetComponent<UIChooseHeroItem>();
                if (heroItem == null) continue;
                heroItem.RefreshHeroCompoundRedPoint();
            }
        }
    }

    public void OnEmHelpBtnClicked()
    {
        UIPanelManagerGlobal.instance.OpenPanel("Global/UIHelpPanel", StormLocalization.Get("Help_HeroCompoundPanel"));
    }
}
