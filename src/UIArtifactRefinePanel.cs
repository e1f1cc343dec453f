/*
 * Drives the artifact refine screen: one artifact from the server artifact list with its five
 * refined attribute rows, the refine and lock costs, and controls to browse, preview and refine.
 * Opening the panel picks the artifact, fills the rows and subscribes UpdateGridUI to artifact
 * data updates, so each change re-fetches the artifact at its list index and redraws. Each row's
 * lock toggle calls ResetLockNumber, which recounts locks into the shared
 * ArtifactDataCenter.lockNum and caches the cost template and diamond flag that onRefineClick
 * relies on. Refining sends the unlocked, opened row slots to the server, after a confirmation
 * when a high-grade attribute would be rerolled.
 */
using UnityEngine;

public class UIArtifactRefinePanel : UIPanelCtrlBase
{
    public UIArtifactRefineAttItem succientAtt1;
    public UIArtifactRefineAttItem succientAtt2;
    public UIArtifactRefineAttItem succientAtt3;
    public UIArtifactRefineAttItem succientAtt4;
    public UIArtifactRefineAttItem succientAtt5;
    public UIIconCtrl costItem;//重铸消耗材料
    public UIIconCtrl costOwnItem;//重铸消耗材料拥有数
    public UIIconCtrl lockDiamond;           //锁定消耗钻石
    public UIIconCtrl lockCostitem;          //锁定消耗物品
    public UIIconCtrl lockOwnItem;          //锁定消耗物品拥有数
    public UILabel lblEquipHero;             //神器被哪个英雄装备
    public UILabel lblArtifactName;          //神器名字
    public GameObject nextBtn;
    public GameObject preBtn;
    public GameObject previewNextBtn;
    private ArtifactDataInfo artifactDataInfo;
    /// <summary>
    /// Set by ResetLockNumber when the owned lock items fall short, meaning the lock cost is shown
    /// in diamonds; onRefineClick checks the diamond balance only when this is true.
    /// </summary>
    private bool islockUseDiamond = false;
    /// <summary>
    /// Cost template for the current lock count, cached by ResetLockNumber. onRefineClick reads it
    /// without reloading, so ResetLockNumber must have run first, which _OnOpen ensures through
    /// SetSuccientPropertyAttData.
    /// </summary>
    private ArtifactRefineCostTemplateVO refineCostVO;
    /// <summary>
    /// Slot values sent to the server for rows one to five in order; GetRefineAttList picks from
    /// them, so row n maps to n + 1.
    /// </summary>
    private const int refineAttGradeIndex1 = 2;
    private const int refineAttGradeIndex2 = 3;
    private const int refineAttGradeIndex3 = 4;
    private const int refineAttGradeIndex4 = 5;
    private const int refineAttGradeIndex5 = 6;
    /// <summary>
    /// Position of artifactDataInfo in the server artifact list; -1 until resolved or when the
    /// artifact is no longer listed.
    /// </summary>
    private int curArtifactIndex = -1;
    
    #region mono 
    protected override void _OnOpen(params object[] obj)
    {
        // Every row reports lock flips to the same recount, so the shown costs follow a change in
        // any row.
        succientAtt1.delToggleValueChange = ResetLockNumber;
        succientAtt2.delToggleValueChange = ResetLockNumber;
        succientAtt3.delToggleValueChange = ResetLockNumber;
        succientAtt4.delToggleValueChange = ResetLockNumber;
        succientAtt5.delToggleValueChange = ResetLockNumber;
        //未指定神器时默认显示第一个
        if (obj == null || obj.Length == 0)
        {
            artifactDataInfo = ArtifactDataCenter.GetServerArtifactList()[0];
        }
        else
        {
            artifactDataInfo = (ArtifactDataInfo)obj[0];
        }
        curArtifactIndex = ArtifactDataCenter.GetServerArtifactIndex(artifactDataInfo);
        SetSuccientPropertyAttData(artifactDataInfo);
        // Registers UpdateGridUI for artifact data updates; _OnClose removes the same method, so
        // both calls must name it.
        RequestDataFromDataCenter(true);
        // Uses the same artifact-info display mode that ShowArtifactModel uses in
        // SetSuccientPropertyAttData.
        DisplayModelManager.ShowModel(-1, false, EmModelDisplayType.NormalArtifactInfo, null, false, 0, true);
    }
    protected override void _OnClose()
    {
        // Unsubscribes so later artifact data updates no longer call UpdateGridUI on this panel.
        RequestDataFromDataCenter(false);
        DisplayModelManager.Release();
    }
    protected override void _OnResume()
    {
        // Redraws from the current server list when the panel becomes active again.
        UpdateGridUI();
    }
    #endregion
    private void RequestDataFromDataCenter(bool active)
    {
        if (active)
        {
            // The final true is passed straight to DynamicDataCenter.RequestData along with the
            // callback.
            DynamicDataCenter.RequestData(EmDataType.ArtifactData, UpdateGridUI, true);
        }
        else
        {
            DynamicDataCenter.RemoveCallBack(EmDataType.ArtifactData, UpdateGridUI);
        }
    }

    private void UpdateGridUI(params object[] objs)
    {
        // The index is re-resolved from the stored artifact rather than kept, because the list may
        // have changed; when the artifact is gone (-1) the screen is left as it was.
        curArtifactIndex = ArtifactDataCenter.GetServerArtifactIndex(artifactDataInfo);
        if (curArtifactIndex != -1)
        {
            UpdateChangeArtifactButtonState();
            // Replaces the stored artifact with the list's current entry so the rows show
            // refreshed data.
            artifactDataInfo = ArtifactDataCenter.GetServerArtifactList()[curArtifactIndex];
            SetSuccientPropertyAttData(artifactDataInfo);
        }
    }

    public void SetSuccientPropertyAttData(ArtifactDataInfo data)
    {
        #region 属性赋值
        // The model id and the grade shown are both looked up from the artifact's grade through
        // ArtifactDataCenter.
        DisplayModelManager.ShowArtifactModel(ArtifactDataCenter.GetModelID(data.artifactBagInfo.artifactGrade, data.artifactTempVO), ArtifactDataCenter.GetArtifactGradeInMode(data.artifactBagInfo.artifactGrade, data), true, EmModelDisplayType.NormalArtifactInfo);
        // The hero label prefers the hero that has the artifact equipped. It falls back to the
        // artifact's own hero from its template and is cleared when neither exists.
        HeroData heroData = HeroDataCenter.GetHeroDataByHeroKey(data.artifactBagInfo.heroKey);
        if (heroData != null)
        {
            lblEquipHero.text = string.Format("{0}{1}[-] {2}", MUtils.GetHeroQualityColor(0), StormLocalization.Get(heroData.heroTmpl.nameType), StormLocalization.Get("Artifact_AlreadyEquip"));
        }
        else
        {
            HeroTemplateVO templateVo = HeroTemplateVODataCenter.GetTemplateVO(data.artifactTempVO.ownHero);
            if (templateVo != null)
            {
                lblEquipHero.text = string.Format("{0}{1}[-] {2}", MUtils.GetHeroQualityColor(0), StormLocalization.Get(templateVo.nameType), StormLocalization.Get("Artifact_OwnHero"));
            }
            else
            {
                lblEquipHero.text = string.Empty;
            }
        }
        lblArtifactName.text = MUtils.GetHeroQualityColor(0) + StormLocalization.Get(data.artifactTempVO.artifactName)+"[-]";
        // Each of the five rows takes the list entry at its position, showing base plus added
        // value and treating lockState 1 as locked. A list of three entries fills rows one to
        // three and passes -1 for kind, value and grade to rows four and five, which marks them
        // unopened and unlocked.
        if (data.artifactBagInfo.succinctPropList.Count > 0)
        {
            succientAtt1.SetSuccientPropertyAttData(data.artifactBagInfo, data.artifactBagInfo.succinctPropList[0].exclusiveType, data.artifactBagInfo.succinctPropList[0].propKind, data.artifactBagInfo.succinctPropList[0].propValue + data.artifactBagInfo.succinctPropList[0].addPropValue, data.artifactBagInfo.succinctPropList[0].attributeGrade, data.artifactBagInfo.succinctPropList[0].lockState == 1);
        }
        else
        {
            succientAtt1.SetSuccientPropertyAttData(data.artifactBagInfo, -1, -1, -1, -1, false);
        }
        if (data.artifactBagInfo.succinctPropList.Count > 1)
        {
            succientAtt2.SetSuccientPropertyAttData(data.artifactBagInfo, data.artifactBagInfo.succinctPropList[1].exclusiveType, data.artifactBagInfo.succinctPropList[1].propKind, data.artifactBagInfo.succinctPropList[1].propValue + data.artifactBagInfo.succinctPropList[1].addPropValue, data.artifactBagInfo.succinctPropList[1].attributeGrade, data.artifactBagInfo.succinctPropList[1].lockState == 1);
        }
        else
        {
            succientAtt2.SetSuccientPropertyAttData(data.artifactBagInfo, -1, -1, -1, -1, false);
        }
        if (data.artifactBagInfo.succinctPropList.Count > 2)
        {
            succientAtt3.SetSuccientPropertyAttData(data.artifactBagInfo, data.artifactBagInfo.succinctPropList[2].exclusiveType, data.artifactBagInfo.succinctPropList[2].propKind, data.artifactBagInfo.succinctPropList[2].propValue + data.artifactBagInfo.succinctPropList[2].addPropValue, data.artifactBagInfo.succinctPropList[2].attributeGrade, data.artifactBagInfo.succinctPropList[2].lockState == 1);
        }
        else
        {
            succientAtt3.SetSuccientPropertyAttData(data.artifactBagInfo, -1, -1, -1, -1, false);
        }
        if (data.artifactBagInfo.succinctPropList.Count > 3)
        {
            succientAtt4.SetSuccientPropertyAttData(data.artifactBagInfo, data.artifactBagInfo.succinctPropList[3].exclusiveType, data.artifactBagInfo.succinctPropList[3].propKind, data.artifactBagInfo.succinctPropList[3].propValue + data.artifactBagInfo.succinctPropList[3].addPropValue, data.artifactBagInfo.succinctPropList[3].attributeGrade, data.artifactBagInfo.succinctPropList[3].lockState == 1);
        }
        else
        {
            succientAtt4.SetSuccientPropertyAttData(data.artifactBagInfo, -1, -1, -1, -1, false);
        }
        if (data.artifactBagInfo.succinctPropList.Count > 4)
        {
            succientAtt5.SetSuccientPropertyAttData(data.artifactBagInfo, data.artifactBagInfo.succinctPropList[4].exclusiveType, data.artifactBagInfo.succinctPropList[4].propKind, data.artifactBagInfo.succinctPropList[4].propValue + data.artifactBagInfo.succinctPropList[4].addPropValue, data.artifactBagInfo.succinctPropList[4].attributeGrade, data.artifactBagInfo.succinctPropList[4].lockState == 1);
        }
        else
        {
            succientAtt5.SetSuccientPropertyAttData(data.artifactBagInfo, -1, -1, -1, -1, false);
        }
        // Recounted after all rows are set because the row lock states have just changed.
        ResetLockNumber();
        #endregion

    }

    public void ResetLockNumber()
    {
        // Counted from zero each time into the shared static counter, reading only rows that have
        // a list entry. Two locked rows give lockNum 2 and select the cost template for two locks.
        ArtifactDataCenter.lockNum = 0;
        if (artifactDataInfo.artifactBagInfo.succinctPropList.Count > 0 && succientAtt1.IsLock)
        {
            ArtifactDataCenter.lockNum += 1;
        }
        if (artifactDataInfo.artifactBagInfo.succinctPropList.Count > 1 && succientAtt2.IsLock)
        {
            ArtifactDataCenter.lockNum += 1;
        }
        if (artifactDataInfo.artifactBagInfo.succinctPropList.Count > 2 && succientAtt3.IsLock)
        {
            ArtifactDataCenter.lockNum += 1;
        }
        if (artifactDataInfo.artifactBagInfo.succinctPropList.Count > 3 && succientAtt4.IsLock)
        {
            ArtifactDataCenter.lockNum += 1;
        }
        if (artifactDataInfo.artifactBagInfo.succinctPropList.Count > 4 && succientAtt5.IsLock)
        {
            ArtifactDataCenter.lockNum += 1;
        }
        refineCostVO = ArtifactDataCenter.GetArtifactRefineCostTemplateVO(ArtifactDataCenter.lockNum);
        // Both lock cost displays are hidden and the flag is cleared before one is chosen, so
        // nothing from the previous count remains.
        lockDiamond.gameObject.SetActive(false);
        lockCostitem.gameObject.SetActive(false);
        lockOwnItem.gameObject.SetActive(false);
        islockUseDiamond = false;
        int lockItemNum = BagDataCenter.GetItemNumByID(refineCostVO.lockCostItemId);
        // If the bag holds fewer lock items than the template asks, e.g. 1 owned of 2 needed, the
        // diamond price is shown and flagged instead of the item cost and owned count.
        if (lockItemNum < refineCostVO.lockCostItemNum)
        {
            islockUseDiamond = true;
            lockDiamond.gameObject.SetActive(true);
            lockDiamond.SetInfo(0, (int)EItemType.Diamond, refineCostVO.costDiamond);
        }
        else
        {
            lockCostitem.gameObject.SetActive(true);
            lockOwnItem.gameObject.SetActive(true);
            lockCostitem.SetInfo(refineCostVO.lockCostItemId, refineCostVO.lockCostItemType, refineCostVO.lockCostItemNum);
            lockOwnItem.SetInfo(refineCostVO.lockCostItemId, refineCostVO.lockCostItemType, lockItemNum);
        }
        // The refine material cost and owned count are refreshed here too, since this runs after
        // every redraw and lock flip.
        costItem.SetInfo(StaticDataCenter.GetConstVO().artifactsuccinctitemid, (int)EItemType.NormalItem, refineCostVO.costItem);
        costOwnItem.SetInfo(StaticDataCenter.GetConstVO().artifactsuccinctitemid, (int)EItemType.NormalItem, BagDataCenter.GetItemNumByID(StaticDataCenter.GetConstVO().artifactsuccinctitemid));
    }

    /// <summary>
    /// 切换神器按钮状态
    /// </summary>
    /// <param name="objs"></param>
    private void UpdateChangeArtifactButtonState(params object[] objs)
    {
        // Previous shows only past the first entry and next only before the last; with three
        // artifacts at index 2 only previous is shown.
        preBtn.gameObject.SetActive(curArtifactIndex > 0);
        nextBtn.gameObject.SetActive(curArtifactIndex < (ArtifactDataCenter.GetServerArtifactList().Count - 1));
    }

    //前一个神器
    public void OnPreArtifactBtnClicked()
    {
        if (curArtifactIndex > 0)
        {
            // UpdateGridUI re-resolves the index from the newly chosen artifact and redraws
            // everything.
            --curArtifactIndex;
            artifactDataInfo = ArtifactDataCenter.GetServerArtifactList()[curArtifactIndex];
            UpdateGridUI();
        }
    }

    //后一个神器
    public void OnNextArtifactBtnClicked()
    {
        // Same bound as the next button's visibility, so a stale click at the end does nothing.
        if (curArtifactIndex < (ArtifactDataCenter.GetServerArtifactList().Count - 1))
        {
            ++curArtifactIndex;
            artifactDataInfo = ArtifactDataCenter.GetServerArtifactList()[curArtifactIndex];
            UpdateGridUI();
        }
    }

    /// <summary>
    /// 点击重铸
    /// </summary>
    public void onRefineClick()
    {
        // Checks run in order: function unlocked, enough refine material, then enough diamonds
        // only when locks are priced in diamonds. Each failure shows a notice or opens the
        // material source panel and stops.
        if (!RoleDataCenter.IsFunctionOpened(EmFunctionID.EquipmentRefine))
        {
            NewFunctionTemplateVO vo = NewFunctionTemplateVODataCenter.GetTemplateVO((int)EmFunctionID.EquipmentRefine);
            MUtils.ShowNotice(StormLocalization.Get(vo.clickTips), null, null);
            return;
        }
        if (refineCostVO.costItem > BagDataCenter.GetItemNumByID(StaticDataCenter.GetConstVO().artifactsuccinctitemid))
        {
            // Opens the material source panel for the refine item so the player can see where to
            // obtain it.
            UIPanelManagerLocal.instance.OpenPanel("City/MaterialOriginPanel", StaticDataCenter.GetConstVO().artifactsuccinctitemid, EItemType.NormalItem);
            return;
        }
        if (refineCostVO.costDiamond > RoleDataCenter.roleInfoData.roleResBean.diamond && islockUseDiamond)
        {
            // Opens the source panel for diamonds, identified by id 0 and the Diamond item type.
            UIPanelManagerLocal.instance.OpenPanel("City/MaterialOriginPanel", 0, EItemType.Diamond);
            return;
        }
        else
            {
                // Reports the template's diamond cost through DataEyeUtil once the material and
                // diamond checks have passed, before the request is sent.
                DataEyeUtil.GetInstance().DataEyeCoinLost("ArtifactRefine",
                    (int)EequipRecastType.ArtifactRefine, refineCostVO.costDiamond);
        }
        if (artifactDataInfo != null)
        {
            // When any unlocked row holds a high-grade attribute, the request is sent only after
            // the player confirms the notice that lists them; otherwise it is sent at once.
            if (GetRefineAlreadyExistHighAtt() != string.Empty)
            {
                MUtils.ShowNotice(string.Format(StormLocalization.Get("ArtifactRefine_NotLock_HighAtt"), GetRefineAlreadyExistHighAtt()), () =>
                {
                    // The slot list is built when the player confirms, from the row states at that
                    // moment.
                    ArtifactCGMessage.CG_Succinct_Artifact(artifactDataInfo.artifactBagInfo.artifactKey, GetRefineAttList(), true);
                });
            }
            else
            {
                ArtifactCGMessage.CG_Succinct_Artifact(artifactDataInfo.artifactBagInfo.artifactKey, GetRefineAttList(), true);
            }
        }
    }

    /// <summary>
    /// Collects slot values for rows that are opened and not locked. For example, row one locked,
    /// rows two and three open and rows four and five unopened gives [3, 4].
    /// </summary>
    private System.Collections.Generic.List<int> GetRefineAttList()
    {
        System.Collections.Generic.List<int> refineAttList = new System.Collections.Generic.List<int>();
        if (succientAtt1.isLock == false && succientAtt1.isOpened == true)
        {
            refineAttList.Add(refineAttGradeIndex1);
        }
        if (succientAtt2.isLock == false && succientAtt2.isOpened == true)
        {
            refineAttList.Add(refineAttGradeIndex2);
        }
        if (succientAtt3.isLock == false && succientAtt3.isOpened == true)
        {
            refineAttList.Add(refineAttGradeIndex3);
        }
        if (succientAtt4.isLock == false && succientAtt4.isOpened == true)
        {
            refineAttList.Add(refineAttGradeIndex4);
        }
        if (succientAtt5.isLock == false && succientAtt5.isOpened == true)
        {
            refineAttList.Add(refineAttGradeIndex5);
        }
        return refineAttList;
    }

    /// <summary>
    /// Builds a comma-separated description of opened, unlocked rows whose grade reaches the
    /// configured artifactsuccinctprompt threshold; an empty result means no confirmation is
    /// needed.
    /// </summary>
    private string GetRefineAlreadyExistHighAtt()
    {
        string strAtt = string.Empty;
        if (succientAtt1.isOpened && succientAtt1.isLock == false && succientAtt1.propertyGrade >= StaticDataCenter.GetConstVO().artifactsuccinctprompt)
        {
            // The value is formatted by kind: flat for these four, tenths for Speed, none for Vit,
            // and hundredths with a percent sign appended to the localized format otherwise.
            if (succientAtt1.propertyKind == (int)EmEquipAttType.Attack ||
                succientAtt1.propertyKind == (int)EmEquipAttType.Def ||
                succientAtt1.propertyKind == (int)EmEquipAttType.Hp ||
                succientAtt1.propertyKind == (int)EmEquipAttType.speedAttack)
            {
                strAtt += string.Format("{0}{1}[-]", MUtils.GetItemQualityColor(succientAtt1.propertyGrade), string.Format(StormLocalization.Get("ArtifactRefine_NotLock_AttDetail"),
                    MUtils.GetGradeChineseStr(succientAtt1.propertyGrade), StormLocalization.Get("EquipRefineType" + succientAtt1.propertyKind), succientAtt1.propertyValue));
            }
            else if (succientAtt1.propertyKind == (int)EmEquipAttType.Speed)    //速度单独处理
            {
                strAtt += string.Format("{0}{1}[-]", MUtils.GetItemQualityColor(succientAtt1.propertyGrade), string.Format(StormLocalization.Get("ArtifactRefine_NotLock_AttDetail"),
                    MUtils.GetGradeChineseStr(succientAtt1.propertyGrade), StormLocalization.Get("EquipRefineType" + succientAtt1.propertyKind), succientAtt1.propertyValue / 10f));
            }
            else if (succientAtt1.propertyKind == (int)EmEquipAttType.Vit)   //不是百分比，没有属性值
            {
                strAtt += string.Format("{0}{1}[-]", MUtils.GetItemQualityColor(succientAtt1.propertyGrade), string.Format(StormLocalization.Get("ArtifactRefine_NotLock_AttDetail"),
                    MUtils.GetGradeChineseStr(succientAtt1.propertyGrade), StormLocalization.Get("EquipRefineType" + succientAtt1.propertyKind), string.Empty));
            }
            else
            {
                strAtt += string.Format("{0}{1}[-]", MUtils.GetItemQualityColor(succientAtt1.propertyGrade), string.Format(StormLocalization.Get("ArtifactRefine_NotLock_AttDetail") + "%",
                    MUtils.GetGradeChineseStr(succientAtt1.propertyGrade), StormLocalization.Get("EquipRefineType" + succientAtt1.propertyKind), succientAtt1.propertyValue / 100f));
            }
            // Every entry ends in a comma, and the last one is trimmed when the method returns.
            strAtt += ",";
        }
        // Rows two to five repeat the same check and formatting in turn, so entries appear in row
        // order.
        if (succientAtt2.isOpened && succientAtt2.isLock == false && succientAtt2.propertyGrade >= StaticDataCenter.GetConstVO().artifactsuccinctprompt)
        {
            if (succientAtt2.propertyKind == (int)EmEquipAttType.Attack ||
                succientAtt2.propertyKind == (int)EmEquipAttType.Def ||
                succientAtt2.propertyKind == (int)EmEquipAttType.Hp ||
                succientAtt2.propertyKind == (int)EmEquipAttType.speedAttack)
            {
                strAtt += string.Format("{0}{1}[-]", MUtils.GetItemQualityColor(succientAtt2.propertyGrade), string.Format(StormLocalization.Get("ArtifactRefine_NotLock_AttDetail"),
                    MUtils.GetGradeChineseStr(succientAtt2.propertyGrade), StormLocalization.Get("EquipRefineType" + succientAtt2.propertyKind), succientAtt2.propertyValue));
            }
            else if (succientAtt2.propertyKind == (int)EmEquipAttType.Speed)    //速度单独处理
            {
                strAtt += string.Format("{0}{1}[-]", MUtils.GetItemQualityColor(succientAtt2.propertyGrade), string.Format(StormLocalization.Get("ArtifactRefine_NotLock_AttDetail"),
                    MUtils.GetGradeChineseStr(succientAtt2.propertyGrade), StormLocalization.Get("EquipRefineType" + succientAtt2.propertyKind), succientAtt2.propertyValue / 10f));
            }
            else if (succientAtt2.propertyKind == (int)EmEquipAttType.Vit)   //不是百分比，没有属性值
            {
                strAtt += string.Format("{0}{1}[-]", MUtils.GetItemQualityColor(succientAtt2.propertyGrade), string.Format(StormLocalization.Get("ArtifactRefine_NotLock_AttDetail"),
                    MUtils.GetGradeChineseStr(succientAtt2.propertyGrade), StormLocalization.Get("EquipRefineType" + succientAtt2.propertyKind), string.Empty));
            }
            else
            {
                strAtt += string.Format("{0}{1}[-]", MUtils.GetItemQualityColor(succientAtt2.propertyGrade), string.Format(StormLocalization.Get("ArtifactRefine_NotLock_AttDetail") + "%",
                    MUtils.GetGradeChineseStr(succientAtt2.propertyGrade), StormLocalization.Get("EquipRefineType" + succientAtt2.propertyKind), succientAtt2.propertyValue / 100f));
            }
            strAtt += ",";
        }
        // Row three, same rule as above.
        if (succientAtt3.isOpened && succientAtt3.isLock == false && succientAtt3.propertyGrade >= StaticDataCenter.GetConstVO().artifactsuccinctprompt)
        {
            if (succientAtt3.propertyKind == (int)EmEquipAttType.Attack ||
                succientAtt3.propertyKind == (int)EmEquipAttType.Def ||
                succientAtt3.propertyKind == (int)EmEquipAttType.Hp ||
                succientAtt3.propertyKind == (int)EmEquipAttType.speedAttack)
            {
                strAtt += string.Format("{0}{1}[-]", MUtils.GetItemQualityColor(succientAtt3.propertyGrade), string.Format(StormLocalization.Get("ArtifactRefine_NotLock_AttDetail"),
                    MUtils.GetGradeChineseStr(succientAtt3.propertyGrade), StormLocalization.Get("EquipRefineType" + succientAtt3.propertyKind), succientAtt3.propertyValue));
            }
            else if (succientAtt3.propertyKind == (int)EmEquipAttType.Speed)    //速度单独处理
            {
                strAtt += string.Format("{0}{1}[-]", MUtils.GetItemQualityColor(succientAtt3.propertyGrade), string.Format(StormLocalization.Get("ArtifactRefine_NotLock_AttDetail"),
                    MUtils.GetGradeChineseStr(succientAtt3.propertyGrade), StormLocalization.Get("EquipRefineType" + succientAtt3.propertyKind), succientAtt3.propertyValue / 10f));
            }
            else if (succientAtt3.propertyKind == (int)EmEquipAttType.Vit)   //不是百分比，没有属性值
            {
                strAtt += string.Format("{0}{1}[-]", MUtils.GetItemQualityColor(succientAtt3.propertyGrade), string.Format(StormLocalization.Get("ArtifactRefine_NotLock_AttDetail"),
                    MUtils.GetGradeChineseStr(succientAtt3.propertyGrade), StormLocalization.Get("EquipRefineType" + succientAtt3.propertyKind), string.Empty));
            }
            else
            {
                strAtt += string.Format("{0}{1}[-]", MUtils.GetItemQualityColor(succientAtt3.propertyGrade), string.Format(StormLocalization.Get("ArtifactRefine_NotLock_AttDetail") + "%",
                   MUtils.GetGradeChineseStr(succientAtt3.propertyGrade), StormLocalization.Get("EquipRefineType" + succientAtt3.propertyKind), succientAtt3.propertyValue / 100f));
            }
            strAtt += ",";
        }
        // Row four, same rule as above.
        if (succientAtt4.isOpened && succientAtt4.isLock == false && succientAtt4.propertyGrade >= StaticDataCenter.GetConstVO().artifactsuccinctprompt)
        {
            if (succientAtt4.propertyKind == (int)EmEquipAttType.Attack ||
                succientAtt4.propertyKind == (int)EmEquipAttType.Def ||
                succientAtt4.propertyKind == (int)EmEquipAttType.Hp ||
                succientAtt4.propertyKind == (int)EmEquipAttType.speedAttack)
            {
                strAtt += string.Format("{0}{1}[-]", MUtils.GetItemQualityColor(succientAtt4.propertyGrade), string.Format(StormLocalization.Get("ArtifactRefine_NotLock_AttDetail"),
                    MUtils.GetGradeChineseStr(succientAtt4.propertyGrade), StormLocalization.Get("EquipRefineType" + succientAtt4.propertyKind), succientAtt4.propertyValue));
            }
            else if (succientAtt4.propertyKind == (int)EmEquipAttType.Speed)    //速度单独处理
            {
                strAtt += string.Format("{0}{1}[-]", MUtils.GetItemQualityColor(succientAtt4.propertyGrade), string.Format(StormLocalization.Get("ArtifactRefine_NotLock_AttDetail"),
                    MUtils.GetGradeChineseStr(succientAtt4.propertyGrade), StormLocalization.Get("EquipRefineType" + succientAtt4.propertyKind), succientAtt4.propertyValue / 10f));
            }
            else if (succientAtt4.propertyKind == (int)EmEquipAttType.Vit)   //不是百分比，没有属性值
            {
                strAtt += string.Format("{0}{1}[-]", MUtils.GetItemQualityColor(succientAtt4.propertyGrade), string.Format(StormLocalization.Get("ArtifactRefine_NotLock_AttDetail"),
                    MUtils.GetGradeChineseStr(succientAtt4.propertyGrade), StormLocalization.Get("EquipRefineType" + succientAtt4.propertyKind), string.Empty));
            }
            else
            {
                strAtt += string.Format("{0}{1}[-]", MUtils.GetItemQualityColor(succientAtt4.propertyGrade), string.Format(StormLocalization.Get("ArtifactRefine_NotLock_AttDetail") + "%",
                    MUtils.GetGradeChineseStr(succientAtt4.propertyGrade), StormLocalization.Get("EquipRefineType" + succientAtt4.propertyKind), succientAtt4.propertyValue / 100f));
            }
            strAtt += ",";
        }
        // Row five, same rule as above.
        if (succientAtt5.isOpened && succientAtt5.isLock == false && succientAtt5.propertyGrade >= StaticDataCenter.GetConstVO().artifactsuccinctprompt)
        {
            if (succientAtt5.propertyKind == (int)EmEquipAttType.Attack ||
                succientAtt5.propertyKind == (int)EmEquipAttType.Def ||
                succientAtt5.propertyKind == (int)EmEquipAttType.Hp ||
                succientAtt5.propertyKind == (int)EmEquipAttType.speedAttack)
            {
                strAtt += string.Format("{0}{1}[-]", MUtils.GetItemQualityColor(succientAtt5.propertyGrade), string.Format(StormLocalization.Get("ArtifactRefine_NotLock_AttDetail"),
                    MUtils.GetGradeChineseStr(succientAtt5.propertyGrade), StormLocalization.Get("EquipRefineType" + succientAtt5.propertyKind), succientAtt5.propertyValue));
            }
            else if (succientAtt5.propertyKind == (int)EmEquipAttType.Speed)    //速度单独处理
            {
                strAtt += string.Format("{0}{1}[-]", MUtils.GetItemQualityColor(succientAtt5.propertyGrade), string.Format(StormLocalization.Get("ArtifactRefine_NotLock_AttDetail"),
                      MUtils.GetGradeChineseStr(succientAtt5.propertyGrade), StormLocalization.Get("EquipRefineType" + succientAtt5.propertyKind), succientAtt5.propertyValue / 10f));
            }
            else if (succientAtt5.propertyKind == (int)EmEquipAttType.Vit)   //不是百分比，没有属性值
            {
                strAtt += string.Format("{0}{1}[-]", MUtils.GetItemQualityColor(succientAtt5.propertyGrade), string.Format(StormLocalization.Get("ArtifactRefine_NotLock_AttDetail"),
                    MUtils.GetGradeChineseStr(succientAtt5.propertyGrade), StormLocalization.Get("EquipRefineType" + succientAtt5.propertyKind), string.Empty));
            }
            else
            {
                strAtt += string.Format("{0}{1}[-]", MUtils.GetItemQualityColor(succientAtt5.propertyGrade), string.Format(StormLocalization.Get("ArtifactRefine_NotLock_AttDetail") + "%",
                    MUtils.GetGradeChineseStr(succientAtt5.propertyGrade), StormLocalization.Get("EquipRefineType" + succientAtt5.propertyKind), succientAtt5.propertyValue / 100f)); ;
            }
            strAtt += ",";
        }
        // Drops the trailing comma, e.g. "A,B," becomes "A,B"; an empty string is returned
        // unchanged.
        return strAtt.Length > 1 ? strAtt.Substring(0, strAtt.Length - 1) : strAtt;
    }

    public void OnPreviewSuccientAttClicked()
    {
        // Opens the preview panel, passing the current artifact's artifactId.
        UIPanelManagerLocal.instance.OpenPanel("City/ArtifactRefinePreviewPanel", artifactDataInfo.artifactBagInfo.artifactId);
    }

    public void OnHelpClicked()
    {
        // Opens the global help panel with the localized refine help text.
        UIPanelManagerGlobal.instance.OpenPanel("Global/UIHelpPanel", StormLocalization.Get("ArtifactRefine_Help"));
    }
}
