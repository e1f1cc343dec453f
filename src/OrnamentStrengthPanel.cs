/*
 * Drives an ornament enhancement screen. It shows one target ornament with its level, exp bar and
 * up to three stat values, lets the player step through the sorted bag list, fills the material
 * slots by hand or automatically, and previews the level and stat gain those materials would give.
 * OpenAndSetData wires the chooser callback, resets the slots, draws the target and requests slot
 * data, whose reply re-sorts the list through UpdateOrnamentInfo and redraws. Most material
 * changes go through SetStrengthOrnaments, which sums the materials' provided exp into totalMoney
 * and hands it to SetPropertyAttToedData for the preview. Enhancing plays effects, blocks input
 * and sends the request after a fixed delay, and ClosePanel must run to drop the data callback.
 */
using System.Collections.Generic;
using System;
using UnityEngine;

public class OrnamentStrengthPanel : MonoBehaviour
{
    /// <summary>
    /// Seconds between the click and the server request. At 2 s it is longer than DelayAniPlayTime,
    /// so the panel effect starts at 1.12 s, before the request goes out, while input stays
    /// blocked.
    /// </summary>
    public const float DelaySendMsgToServerTime = 2f;
    public const float DelayAniPlayTime = 1.12f;
    public UIButton3 btnPreOrnament;
    public UIButton3 btnNextOrnament;
    public UIButton3 btnQiangHua;
    public UIButton3 btnOneKeyAddMaterial;
    public UIParticleEffect strengthEffect;
    public UIIconCtrl targetOrnament;
    public UILabel lblEnhanceLev;
    public UILabel lblStarLev;
    public UILabel lbltOrnamentLev;
    public UILabel lbltOrnamentAndHeroName;
    public UILabel lblOrnamentExp;
    public UISlider expSlider;

    public UILabel lblProperty1;
    public UILabel lblProperty2;
    public UILabel lblProperty3;
    public NumberEffect addValue1;
    public NumberEffect addValue2;
    public NumberEffect addValue3;

    public UILabel lblOrnamentLevTo;
    public GameObject LevToJT;
    public UISlider expSliderTo;
    public UILabel lblAddValue1To;
    public UILabel lblAddValue2To;
    public UILabel lblAddValue3To;
    public UILabel lblConsumeYinLiang;

    /// <summary>
    /// Material slots on screen. Their count bounds how many chosen ornaments are shown and counted
    /// into totalMoney.
    /// </summary>
    public List<UIOrnamentStrengthItem> useItems;

    [HideInInspector]
    public OrnamentsUpTemplateVO nextStrengthUpData;
    public UIOrnamentStrengthChooseListPanel ornamentListPanel;
    [HideInInspector]
    public int totalMoney = 0;

    [HideInInspector]
    public List<OrnamentDataInfo> choosedOrnamentItemsData = new List<OrnamentDataInfo>();
    /// <summary>
    /// The ornament being enhanced. It changes on every navigation step, not only on open.
    /// </summary>
    private OrnamentDataInfo defaultOpenOrnament = null;
    /// <summary>
    /// Position of the target in dataInfoList. It is -1 until the list is loaded, or when the
    /// target is not in it.
    /// </summary>
    private int curOrnamentIndex = -1;
    private List<OrnamentDataInfo> dataInfoList;
    /// <summary>
    /// Checked before opening the chooser, auto-filling and enhancing, and recomputed in
    /// SetTargetData for each target.
    /// </summary>
    private int maxStrengthLev;  // 最大强化等级
    /// <summary>
    /// Keys of the slotted materials, kept in a field so the delayed SendStrengthMsgToServer sends
    /// the set captured at click time.
    /// </summary>
    private List<long> materials;

    public void OpenAndSetData(OrnamentDataInfo data = null)
    {
        // The chooser reports selections straight into SetStrengthOrnaments, and ClosePanel clears
        // this hook.
        ornamentListPanel.choosedItemEvent = SetStrengthOrnaments;
        // InitData runs before the target is set, so the slot reset happens with no target and
        // skips the preview refresh.
        InitData();
        defaultOpenOrnament = data;
        SetTargetData(data);
        gameObject.SetActive(true);
        // The reply arrives through UpdateOrnamentInfo, which stays registered until ClosePanel
        // removes it.
        DynamicDataCenter.RequestData(EmDataType.ORNAMENT_IN_SLOT, UpdateOrnamentInfo, true);
    }

    private void InitData()
    {
        defaultOpenOrnament = null;
        SetInitStrengthOrnaments();
    }

    private void UpdateOrnamentInfo(params object[] objs)
    {
        dataInfoList = OrnamentDataCenter.GetShiPingsInBagExcludeExp();
        foreach (OrnamentDataInfo data in dataInfoList)
        {
            // Sort values are refreshed before sorting, so the order reflects current hero
            // assignments.
            data.UpdateHeroSortValue();
        }
        dataInfoList.Sort(OrnamentDataInfo.BagListSortFunc);
        // IndexOf gives -1 when the target is null or absent, which hides the previous button.
        curOrnamentIndex = dataInfoList.IndexOf(defaultOpenOrnament);
        UpdateChangeOrnamentButtonState();
        SetTargetData(defaultOpenOrnament);
    }

    private void SetTargetData(OrnamentDataInfo data)
    {
        defaultOpenOrnament = data;
        if (defaultOpenOrnament == null)
        {
            return;
        }
        // Below the cap the bar counts toward lv+1; at the cap it uses the current level's entry.
        if (defaultOpenOrnament.OrnamentBagInfo.lv < StaticDataCenter.GetConstVO().upperLimit)
        {
            nextStrengthUpData = StaticDataCenter.GetOrnamentsUpTemplateData(defaultOpenOrnament.ornamentsTempVO.grade,
                                                                         defaultOpenOrnament.OrnamentBagInfo.lv + 1);
        }
        else
        {
            nextStrengthUpData = StaticDataCenter.GetOrnamentsUpTemplateData(defaultOpenOrnament.ornamentsTempVO.grade,
                                                              defaultOpenOrnament.OrnamentBagInfo.lv);
        }
        targetOrnament.SetOrnamentWithOutName(defaultOpenOrnament);
        lblEnhanceLev.text = string.Format("Lv.{0}", defaultOpenOrnament.OrnamentBagInfo.lv);
        lblStarLev.text = defaultOpenOrnament.OrnamentBagInfo.refinelv.ToString();

        // Scans the upgrade table for entries of this grade that the role level has unlocked,
        // keeps the highest lv, then caps it at upperLimit. For example, unlocked entries up to lv
        // 15 with upperLimit 12 give 12.
        maxStrengthLev = 0;
        foreach (OrnamentsUpTemplateVO vo in OrnamentsUpTemplateVODataCenter.instance.array)
        {
            if (vo == null)
            {
                continue;
            }
            if (vo.LimitLv <= RoleDataCenter.roleInfoData.roleInfoBean.lv &&
                vo.grade == defaultOpenOrnament.ornamentsTempVO.grade && maxStrengthLev < vo.lv)
            {
                maxStrengthLev = vo.lv;
            }
        }
        if (maxStrengthLev > StaticDataCenter.GetConstVO().upperLimit)
        {
            maxStrengthLev = StaticDataCenter.GetConstVO().upperLimit;
        }
        lbltOrnamentLev.text = "Lv." + defaultOpenOrnament.OrnamentBagInfo.lv.ToString() + "/" + maxStrengthLev;
        // Both buttons are disabled once the target reaches maxStrengthLev.
        btnQiangHua.isEnabled = defaultOpenOrnament.OrnamentBagInfo.lv < maxStrengthLev;
        btnOneKeyAddMaterial.isEnabled = defaultOpenOrnament.OrnamentBagInfo.lv < maxStrengthLev;
        // When the ornament is worn, the hero's name is appended in parentheses after the ornament
        // name; each [-] closes the colour tag opened before it.
        HeroData heroData = HeroDataCenter.GetHeroDataByHeroKey(defaultOpenOrnament.OrnamentBagInfo.heroKey);
        if (heroData != null)
        {
            lbltOrnamentAndHeroName.text = string.Format("{0}{1}[-]", MUtils.GetItemQualityColor(defaultOpenOrnament.ornamentsTempVO.grade), StormLocalization.Get(defaultOpenOrnament.ornamentsTempVO.nameID)) 
                + string.Format("{0}({1})[-]", MUtils.GetHeroQualityColor(0), StormLocalization.Get(heroData.heroTmpl.nameType));
        }
        else
        {
            lbltOrnamentAndHeroName.text = string.Format("{0}{1}[-]", MUtils.GetItemQualityColor(defaultOpenOrnament.ornamentsTempVO.grade), StormLocalization.Get(defaultOpenOrnament.ornamentsTempVO.nameID));
        }

        if (nextStrengthUpData != null)
        {
            lblOrnamentExp.text = defaultOpenOrnament.OrnamentBagInfo.exp.ToString() + "/" +
                                  nextStrengthUpData.exp.ToString();
            // The float cast keeps the division from truncating; exp 40 against 100 gives 0.4.
            expSlider.value = defaultOpenOrnament.OrnamentBagInfo.exp/
                              (float) nextStrengthUpData.exp;
        }
        else
        {
            lblOrnamentExp.text = string.Empty;
        }
        SetPropertyAttData();
        // Reapplies the current material list so the preview is recomputed for the new target.
        SetStrengthOrnaments(choosedOrnamentItemsData);
    }

    public void OnPreEquipBtnClicked()
    {
        // Navigation only moves inside the list. Stepping clears the chosen materials because they
        // were picked for the previous target.
        if (curOrnamentIndex > 0)
        {
            curOrnamentIndex--;
            defaultOpenOrnament = dataInfoList[curOrnamentIndex];
            UpdateChangeOrnamentButtonState();
            choosedOrnamentItemsData.Clear();
            SetTargetData(defaultOpenOrnament);
        }
    }

    public void OnNextEquipBtnClicked()
    {
        if (curOrnamentIndex < dataInfoList.Count - 1)
        {
            curOrnamentIndex++;
            defaultOpenOrnament = dataInfoList[curOrnamentIndex];
            UpdateChangeOrnamentButtonState();
            choosedOrnamentItemsData.Clear();
            SetTargetData(defaultOpenOrnament);
        }
    }

    private void UpdateChangeOrnamentButtonState()
    {
        btnPreOrnament.gameObject.SetActive(curOrnamentIndex > 0);
        btnNextOrnament.gameObject.SetActive(curOrnamentIndex < dataInfoList.Count - 1);
    }

    public void SetPropertyAttData()
    {
        lblProperty1.text = string.Empty;
        lblProperty2.text = string.Empty;
        lblProperty3.text = string.Empty;
        addValue1.lastStr = string.Empty;
        addValue2.lastStr = string.Empty;
        addValue3.lastStr = string.Empty;
        addValue1.numValue = 0;
        addValue2.numValue = 0;
        addValue3.numValue = 0;
        addValue1.gameObject.SetActive(true);
        addValue2.gameObject.SetActive(true);
        addValue3.gameObject.SetActive(true);

        MUtils.AddAttrIcon(lblProperty1.gameObject, string.Empty);
        MUtils.AddAttrIcon(lblProperty2.gameObject, string.Empty);
        MUtils.AddAttrIcon(lblProperty3.gameObject, string.Empty);

        // Resets all three labels first, so stats of a previous target never linger.
        OrnamentsTemplateVO vo = defaultOpenOrnament.ornamentsTempVO;
        OrnamentsInfo ornamentsInfo = defaultOpenOrnament.OrnamentBagInfo;
        if (vo != null)
        {
            // Parallel arrays of growth per level, base value and localization key, one entry per
            // stat in the same order. Only stats with nonzero growth are shown, filling the three
            // slots in order, and any further such stat is dropped.
            int[] attUp = new int[] { vo.attackUp, vo.hpUp, vo.hitUp, vo.critUp, vo.dodgeUp, vo.tenacityup, vo.blockup, vo.stormup };
            int[] attrs = new int[] { vo.attack, vo.hp, vo.hit, vo.crit, vo.dodge, vo.tenacity, vo.block, vo.storm };
            string[] attLan = new string[]{
                "EquipRefineType1","EquipRefineType3","EquipRefineType7","EquipRefineType4",
                "EquipRefineType6","EquipRefineType5","EquipRefineType8","EquipRefineType9"};
            for (int i = 0; i < attUp.Length; i++)
            {
                if (attUp[i] != 0)
                {
                    // A slot counts as free while its value is still 0.
                    if (addValue1.numValue == 0)
                    {
                        lblProperty1.text = StormLocalization.Get(attLan[i]) + ":";
                        MUtils.AddAttrIcon(lblProperty1.gameObject, attLan[i]);
                        addValue1.lastStr =(i> 1) ? "%" : string.Empty;
                        // Stats from index 2 onward are stored in hundredths and shown with %. For
                        // example, crit base 500, growth 20 and lv 5 give (500+100)/100 = 6 %,
                        // while attack and hp show the raw sum.
                        addValue1.numValue =  (i > 1) ? (attrs[i] + attUp[i] * ornamentsInfo.lv) / 100f : attrs[i] + attUp[i] * ornamentsInfo.lv;
                    }
                    else if (addValue2.numValue == 0)
                    {
                        lblProperty2.text = StormLocalization.Get(attLan[i]) + ":";
                        MUtils.AddAttrIcon(lblProperty2.gameObject, attLan[i]);
                        addValue2.lastStr = (i > 1) ? "%" : string.Empty;
                        addValue2.numValue = (i > 1) ? (attrs[i] + attUp[i] * ornamentsInfo.lv) / 100f : attrs[i] + attUp[i] * ornamentsInfo.lv;
                    }
                    else if (addValue3.numValue == 0)
                    {
                        lblProperty3.text = StormLocalization.Get(attLan[i]) + ":";
                        MUtils.AddAttrIcon(lblProperty3.gameObject, attLan[i]);
                        addValue3.lastStr = (i > 1) ? "%" : string.Empty;
                        addValue3.numValue = (i > 1) ? (attrs[i] + attUp[i] * ornamentsInfo.lv) / 100f : attrs[i] + attUp[i] * ornamentsInfo.lv;
                    }
                }
            }
        }
        // Hides the first of the three slots whose value stayed 0.
        if (addValue1.numValue == 0)
        {
            addValue1.gameObject.SetActive(false);
        }
        else if (addValue2.numValue == 0)
        {
            addValue2.gameObject.SetActive(false);
        }
        else if (addValue3.numValue == 0)
        {
            addValue3.gameObject.SetActive(false);
        }
    }

    #region 强化Items相关


    /// <summary>
    /// Empties the chosen list, clears every slot and resets the cost and preview labels.
    /// </summary>
    private void SetInitStrengthOrnaments()
    {
        choosedOrnamentItemsData.Clear();
        // Runs only with a target set, because the preview reads the target.
        if (defaultOpenOrnament != null) SetStrengthOrnaments(choosedOrnamentItemsData);
        foreach (UIOrnamentStrengthItem item in useItems)
        {
            item.SetBaseData(null, gameObject);
        }
        totalMoney = 0;
        lblConsumeYinLiang.text = totalMoney.ToString();
        lblOrnamentLevTo.text = string.Empty;
        LevToJT.gameObject.SetActive(false);
        expSliderTo.value = 0;
        lblAddValue1To.text = string.Empty;
        lblAddValue2To.text = string.Empty;
        lblAddValue3To.text = string.Empty;
    }

    private void SetStrengthOrnaments(List<OrnamentDataInfo> choosedItemsData)
    {
        // The incoming list becomes the shared chosen list; passing choosedOrnamentItemsData
        // itself just redraws.
        choosedOrnamentItemsData = choosedItemsData;
        totalMoney = 0;

        int index = 0;
        // Slots are filled in list order, and exp and cost come only from entries that got a slot.
        // With seven chosen and five slots, five are counted.
        foreach (UIOrnamentStrengthItem item in useItems)
        {
            if (index < choosedOrnamentItemsData.Count)
            {
                item.SetBaseData(choosedOrnamentItemsData[index], gameObject);
                totalMoney += choosedOrnamentItemsData[index].provideExp;
                index++;
            }
            else
            {
                item.SetBaseData(null, gameObject);
            }
        }
        lblConsumeYinLiang.text = totalMoney.ToString();
        SetPropertyAttToedData(totalMoney);
    }

    private void OnOpenOrnamentListClicked(UIOrnamentStrengthItem item)
    {
        if (defaultOpenOrnament == null || defaultOpenOrnament.OrnamentBagInfo == null)
        {
            return;
        }
        if (defaultOpenOrnament.OrnamentBagInfo.lv >= maxStrengthLev)
        {
            MUtils.ShowNoticeWithoutCancel(StormLocalization.Get("OrnamentEnhanceReachMax"));
            return;
        }
        // Candidate materials exclude the target's own key, and only a null result shows the tip.
        List<OrnamentDataInfo> others = OrnamentDataCenter.GetShiPingsNotEquipExceptKey(defaultOpenOrnament.OrnamentBagInfo.key);
        if (others != null)
        {
            ornamentListPanel.Open(defaultOpenOrnament, choosedOrnamentItemsData);
        }
        else
        {
            UIPopTipsManager.PopText(StormLocalization.Get("Ornament_Strength_NoOrnamentsNotEquip"), true);
        }
    }

    private void OnDeleteOrnamentClicked(UIOrnamentStrengthItem item)
    {
        // Removes the first chosen entry with the same key. SetStrengthOrnaments then recomputes
        // totalMoney from the remaining list.
        for (int i = 0; i < choosedOrnamentItemsData.Count; i++)
        {
            if (item.ornamentData.OrnamentBagInfo.key == choosedOrnamentItemsData[i].OrnamentBagInfo.key)
            {
                totalMoney -= item.ornamentData.ornamentsTempVO.exp;
                choosedOrnamentItemsData.Remove(choosedOrnamentItemsData[i]);
                break;
            }
        }

        lblConsumeYinLiang.text = totalMoney.ToString();
        item.SetBaseData(null, gameObject);
        SetStrengthOrnaments(choosedOrnamentItemsData);
    }

    public void OnAutoAddClicked()
    {
        if (defaultOpenOrnament == null || defaultOpenOrnament.OrnamentBagInfo == null)
        {
            return;
        }
        if (defaultOpenOrnament.OrnamentBagInfo.lv >= maxStrengthLev)
        {
            MUtils.ShowNoticeWithoutCancel(StormLocalization.Get("OrnamentEnhanceReachMax"));
            return;
        }
        // The candidate list comes from a query given 2 and the target's key; it is sorted before
        // picking.
        List<OrnamentDataInfo> _lessQualityOthers = OrnamentDataCenter.GetSPLessQualityNotEquipExceptKey(2, defaultOpenOrnament.OrnamentBagInfo.key);
        if (_lessQualityOthers != null && _lessQualityOthers.Count > 0)
        {
            // Clears the slots and preview before filling.
            SetInitStrengthOrnaments();

            _lessQualityOthers.Sort(OrnamentDataInfo.EnhanceChooseMaterialSortFunc);

            List<OrnamentDataInfo> data = new List<OrnamentDataInfo>();
            // Picks at most five: JINGMAO ornaments first, in sorted order, then non-JINGMAO ones
            // below Purple until five are taken.
            for (int i = 0; i < _lessQualityOthers.Count; i++)
            {
                if (_lessQualityOthers[i].ornamentsTempVO.equipType == (int) EmOrnamentsType.JINGMAO && data.Count < 5)
                {
                    data.Add(_lessQualityOthers[i]);
                }
            }
            if (data.Count < 5)
            {
                for (int i = 0; i < _lessQualityOthers.Count; i++)
                {
                    if (_lessQualityOthers[i].ornamentsTempVO.equipType != (int) EmOrnamentsType.JINGMAO
                        && _lessQualityOthers[i].ornamentsTempVO.grade < (int) EmItemQuality.Purple && data.Count < 5)
                    {
                        data.Add(_lessQualityOthers[i]);
                    }
                }
            }
            // Clears the old chosen list, then SetStrengthOrnaments replaces it with data.
            choosedOrnamentItemsData.Clear();
            SetStrengthOrnaments(data);
        }
        else
        {
            UIPopTipsManager.PopText(StormLocalization.Get("Ornament_Strength_NoOrnaments"), true);
        }
    }

    public void OnQiangHuaClicked()
    {
        if (defaultOpenOrnament.OrnamentBagInfo.lv >= maxStrengthLev)
        {
            MUtils.ShowNoticeWithoutCancel(StormLocalization.Get("OrnamentEnhanceReachMax"));
            return;
        }
        // Keys come from the slots rather than the chosen list, so only shown materials are sent.
        materials = new List<long>();
        foreach (UIOrnamentStrengthItem item in useItems)
        {
            if (item.ornamentData != null && item.ornamentData.OrnamentBagInfo != null)
            {
                materials.Add(item.ornamentData.OrnamentBagInfo.key);
            }
        }
        if (materials.Count == 0)
        {
            UIPopTipsManager.PopText(StormLocalization.Get("Ornament_Strength_NoMaterials"), true);
        }
        else if (totalMoney > RoleDataCenter.roleInfoData.roleResBean.gold)
        {
            UIPanelManagerLocal.instance.OpenPanel("City/MaterialOriginPanel", new object[] { 0, EItemType.Silver });
        }
        else
        {
            // Slot effects play now, the panel effect at 1.12 s and the request at 2 s, with input
            // blocked in between.
            PlayStrengthItemEffect();
            ForceInputCtrl.ShowForceInputPanel(true);
            Invoke("SendStrengthMsgToServer", DelaySendMsgToServerTime);
            Invoke("PlayItemStrengthEffect", DelayAniPlayTime);
        }
    }
    #endregion

    public void PlayStrengthItemEffect()
    {
        if (useItems == null)
        {
            return;
        }
        for (int i = 0; i < useItems.Count; i++)
        {
            useItems[i].PlayItemStrengthEffect();
        }
    }

    private void SendStrengthMsgToServer()
    {
        // Unblocks input before sending.
        ForceInputCtrl.ShowForceInputPanel(false);
        OrnamentCGMessage.CG_Streng_Ornaments(defaultOpenOrnament.OrnamentBagInfo.key, materials, true);
    }

    private void PlayItemStrengthEffect()
    {
        if (strengthEffect != null)
        {
            strengthEffect.Play();
        }
    }

    public void SetPropertyAttToedData(int addExp)
    {
        lblOrnamentLevTo.text = string.Empty;
        LevToJT.gameObject.SetActive(false);
        expSliderTo.value = 0;
        lblAddValue1To.text = string.Empty;
        lblAddValue2To.text = string.Empty;
        lblAddValue3To.text = string.Empty;

        if (nextStrengthUpData != null)
        {
            lblOrnamentExp.text = defaultOpenOrnament.OrnamentBagInfo.exp.ToString() + "/" +
                                  nextStrengthUpData.exp.ToString();
            expSlider.value = defaultOpenOrnament.OrnamentBagInfo.exp / (float)nextStrengthUpData.exp;
        }
        else
        {
            expSlider.value = 0;
            lblOrnamentExp.text = string.Empty;
        }

        // Collects every entry of this grade above the current level, plus the lv+1 entry as
        // firstUpVO, whose exp is the preview bar's denominator.
        List<OrnamentsUpTemplateVO> ornamentsUpDatas = new List<OrnamentsUpTemplateVO>();
        OrnamentsUpTemplateVO firstUpVO = null;
        foreach (OrnamentsUpTemplateVO vo in OrnamentsUpTemplateVODataCenter.instance.array)
        {
            if (vo == null)
            {
                continue;
            }
            if (vo.grade == defaultOpenOrnament.ornamentsTempVO.grade && vo.lv > defaultOpenOrnament.OrnamentBagInfo.lv)
            {
                ornamentsUpDatas.Add(vo);
            }
            if (vo.grade == defaultOpenOrnament.ornamentsTempVO.grade && vo.lv == defaultOpenOrnament.OrnamentBagInfo.lv + 1)
            {
                firstUpVO = vo;
            }
        }

        if (ornamentsUpDatas == null || ornamentsUpDatas.Count == 0)
        {
            return;
        }
        int toCurExp = defaultOpenOrnament.OrnamentBagInfo.exp + addExp;
        int toMaxExp = firstUpVO.exp;
        int toUpLv = defaultOpenOrnament.OrnamentBagInfo.lv;

        // Spends the combined exp level by level, subtracting each entry's exp while enough
        // remains. The first unaffordable entry sets the reached level to one below it, and
        // reaching maxStrengthLev stops there. The walk assumes entries arrive in ascending level
        // order. Example: lv 3, exp 40, addExp 300, costs 100, 150 and 200 for lv 4, 5 and 6 give
        // 340, then 240, then 90; it stops at lv 6, reaching lv 5.
        int toCalucalteExp = defaultOpenOrnament.OrnamentBagInfo.exp + addExp;
        foreach (OrnamentsUpTemplateVO vo in ornamentsUpDatas)
        {
            if (toCalucalteExp > 0 && toCalucalteExp >= vo.exp)
            {
                toCalucalteExp = toCalucalteExp - vo.exp;
            }
            else
            {
                toUpLv = vo.lv - 1;
                break;
            }
            if (vo.lv >= maxStrengthLev)
            {
                toUpLv = vo.lv;
                break;
            }
        }
        // Turns the reached level into a gain; in the example above, 5 - 3 = +2.
        toUpLv -= defaultOpenOrnament.OrnamentBagInfo.lv;

        // The preview label shows the combined exp against the lv+1 cost.
        if (toMaxExp > 0)
        {
            lblOrnamentExp.text = toCurExp.ToString() + "/" + toMaxExp.ToString();
            expSliderTo.value = (float)toCurExp / toMaxExp;
        }
        if (toUpLv != 0)
        {
            LevToJT.gameObject.SetActive(true);
            lblOrnamentLevTo.text = "Lv.+" + toUpLv.ToString();
            OrnamentsTemplateVO vo = defaultOpenOrnament.ornamentsTempVO;
            if (vo != null)
            {
                // Same slot filling as SetPropertyAttData, but a label counts as free while its
                // text is empty. Each gain is growth times levels gained; crit growth 20 with +2
                // gives +0.4%.
                int[] attUp = new int[] { vo.attackUp, vo.hpUp, vo.hitUp, vo.critUp, vo.dodgeUp, vo.tenacityup, vo.blockup, vo.stormup };
                for (int i = 0; i < attUp.Length; i++)
                {
                    if (attUp[i] != 0)
                    {
                        if (string.IsNullOrEmpty(lblAddValue1To.text))
                        {
                            lblAddValue1To.text = "+" + ((i > 1) ? (attUp[i] * toUpLv / 100f).ToString() : (attUp[i] * toUpLv).ToString()) + ((i > 1) ? "%" : string.Empty);
                        }
                        else if (string.IsNullOrEmpty(lblAddValue2To.text))
                        {
                            lblAddValue2To.text = "+" + ((i > 1) ? (attUp[i] * toUpLv / 100f).ToString() : (attUp[i] * toUpLv).ToString()) + ((i > 1) ? "%" : string.Empty);
                        }
                        else if (string.IsNullOrEmpty(lblAddValue3To.text))
                        {
                            lblAddValue3To.text = "+" + ((i > 1) ? (attUp[i] * toUpLv / 100f).ToString() : (attUp[i] * toUpLv).ToString()) + ((i > 1) ? "%" : string.Empty);
                        }
                    }
                }
            }
        }
    }

    public void ClosePanel()
    {
        // Unhooks the chooser and the data callback so a closed panel no longer reacts to them.
        ornamentListPanel.choosedItemEvent = null;
        gameObject.SetActive(false);
        DynamicDataCenter.RemoveCallBack(EmDataType.ORNAMENT_IN_SLOT, UpdateOrnamentInfo);
        ornamentListPanel.Close();
    }

    public void StrengthSuccess()
    {
        UIPopTipsManager.PopText(StormLocalization.Get("Ornament_Strength_Success"), true);
        // After a successful enhance the chosen materials are gone, so the slots and preview are
        // reset.
        SetInitStrengthOrnaments();
        AudioMgr.PlaySound(200007);
    }
}
