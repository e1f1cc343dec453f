/*
 * Shows one artifact from the server artifact list in a detail view: its model, colored name,
 * owning hero, five-element levels, refine properties and skill text, plus buttons that open the
 * strengthen, refine, advance, preview, inheritance and split panels. The shown artifact is held
 * both as an object and as its index in ArtifactDataCenter's server list. The prev/next buttons
 * step that index, and the data-center callbacks look the index up again after the list changes.
 * _OnOpen registers four DynamicDataCenter callbacks and _OnClose removes the same four, so the
 * two lists must stay paired. Each refresh goes through SetArtifactData, which rewrites every
 * displayed field.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIArtifactDetailPanel : UIPanelCtrlBase
{
    public UILabel lblLeftArtifactName;             //名字

    public UILabel lblRightArtifactName;            //右边的名字

    public UILabel equipedHero;                     //装备的英雄

    public UILabel lblSkill;                        //技能

    public UIArtifactFiveElementsProperty fiveProperty;
    public UIArtifactRefineProperty refineProperty;

    public GameObject previewNextBtn;               //神器下一阶

    public GameObject nextBtn;
    public GameObject preBtn;

    private ArtifactDataInfo artifactDataInfo;
    /// <summary>
    /// Position of artifactDataInfo in the server list; -1 means not found, and
    /// SetCurArtifactDataInfo then falls back to the first entry.
    /// </summary>
    private int curArtifactIndex = -1;

    protected override void _OnOpen(params object[] obj)
    {
        // With no argument the first server artifact is shown, so the list must be non-empty when
        // the panel is opened without one.
        if (obj.Length > 0)
            artifactDataInfo = (ArtifactDataInfo)obj[0];
        else
            artifactDataInfo = ArtifactDataCenter.GetServerArtifactList()[0];

        curArtifactIndex = ArtifactDataCenter.GetServerArtifactIndex(artifactDataInfo);

        // Calls ShowModel with -1 for the NormalArtifactInfo slot before SetArtifactData shows
        // this artifact's model in the same slot.
        DisplayModelManager.ShowModel(-1, false, EmModelDisplayType.NormalArtifactInfo,null);
        SetArtifactData(artifactDataInfo);

        RequestDataFromDataCenter(true);
    }

    protected override void _OnClose()
    {
        RequestDataFromDataCenter(false);
        DisplayModelManager.Release();
    }

    protected override void _OnResume()
    {
        // Shows the current artifact's model again when the panel resumes, using the same
        // grade-based model ID and mode as SetArtifactData, but leaves the labels as they are.
        DisplayModelManager.ShowArtifactModel(ArtifactDataCenter.GetModelID(artifactDataInfo.artifactBagInfo.artifactGrade, artifactDataInfo.artifactTempVO),
                                                ArtifactDataCenter.GetArtifactGradeInMode(artifactDataInfo.artifactBagInfo.artifactGrade, artifactDataInfo),
                                                true, EmModelDisplayType.NormalArtifactInfo);
    }

    /// <summary>
    /// true registers and false removes; each branch passes the same method group per data type, so
    /// every removal matches its registration.
    /// </summary>
    void RequestDataFromDataCenter(bool active)
    {
        if (active)
        {
            DynamicDataCenter.RequestData(EmDataType.ArtifactData, UpdateGridUI, true);
            DynamicDataCenter.RequestData(EmDataType.ArtifactSplit, ReceiveSplitResult, true);
            DynamicDataCenter.RequestData(EmDataType.ArtifactInherit, ReceiveInheritResult, true);
            DynamicDataCenter.RequestData(EmDataType.NEW_FUNCTION_OPEN, UpdateChangeArtifactButtonState, true);
        }
        else
        {
            DynamicDataCenter.RemoveCallBack(EmDataType.ArtifactData, UpdateGridUI);
            DynamicDataCenter.RemoveCallBack(EmDataType.ArtifactSplit, ReceiveSplitResult);
            DynamicDataCenter.RemoveCallBack(EmDataType.ArtifactInherit, ReceiveInheritResult);
            DynamicDataCenter.RemoveCallBack(EmDataType.NEW_FUNCTION_OPEN, UpdateChangeArtifactButtonState);
        }
    }

    /// <summary>
    /// Runs on ArtifactData updates and after the prev/next buttons. An empty list closes the
    /// panel. Otherwise the index of the held object is looked up again because the list may have
    /// changed; if it is no longer found (-1), SetCurArtifactDataInfo shows the first entry
    /// instead.
    /// </summary>
    void UpdateGridUI(params object[] objs)
    {
        List<ArtifactDataInfo> list = ArtifactDataCenter.GetServerArtifactList();
        if (list.Count < 1)
        {
            CloseClick();
            return;
        }

        // While an inheritance is pending the refresh is skipped; ReceiveInheritResult clears the
        // flag and does the refresh from the inherited artifact.
        if (ArtifactDataCenter.isInheritance)
            return;

        curArtifactIndex = ArtifactDataCenter.GetServerArtifactIndex(artifactDataInfo);
        SetCurArtifactDataInfo(list);

        UpdateChangeArtifactButtonState();
    }

    /// <summary>
    /// After a split this shows the first remaining artifact. An empty list is left to
    /// UpdateGridUI, which closes the panel when it runs.
    /// </summary>
    void ReceiveSplitResult(params object[] paras)
    {
        if (paras.Length < 1)
            return;

        if(ArtifactDataCenter.GetServerArtifactList().Count > 0)
        {
            artifactDataInfo = ArtifactDataCenter.GetServerArtifactList()[0];
            curArtifactIndex = ArtifactDataCenter.GetServerArtifactIndex(artifactDataInfo);
            SetArtifactData(artifactDataInfo);
        }
    }

    void ReceiveInheritResult(params object[] paras)
    {
        if (paras.Length < 1)
            return;

        ArtifactDataCenter.isInheritance = false;

        List<ArtifactDataInfo> list = ArtifactDataCenter.GetServerArtifactList();
        // The payload is an ArtifactData, not an ArtifactDataInfo, and only its index is used to
        // pick the entry to show.
        curArtifactIndex = ArtifactDataCenter.GetServerArtifactIndex((ArtifactData)paras[0]);

        SetCurArtifactDataInfo(list);
    }

    /// <summary>
    /// Expects a non-empty list. Example with 3 entries: index 2 shows list[2]; index 3 or -1 shows
    /// list[0] and resets the index to that entry's position.
    /// </summary>
    void SetCurArtifactDataInfo(List<ArtifactDataInfo> infoList)
    {
        if (infoList.Count > curArtifactIndex && curArtifactIndex > -1)
        {
            artifactDataInfo = infoList[curArtifactIndex];
            SetArtifactData(artifactDataInfo);
        }
        else
        {
            artifactDataInfo = infoList[0];
            SetArtifactData(artifactDataInfo);
            curArtifactIndex = ArtifactDataCenter.GetServerArtifactIndex(artifactDataInfo);
        }
    }

    void SetArtifactData(ArtifactDataInfo tempArtifactDataInfo)
    {
        DisplayModelManager.ShowArtifactModel(ArtifactDataCenter.GetModelID(tempArtifactDataInfo.artifactBagInfo.artifactGrade, tempArtifactDataInfo.artifactTempVO),
                                                ArtifactDataCenter.GetArtifactGradeInMode(artifactDataInfo.artifactBagInfo.artifactGrade, artifactDataInfo),
                                                true, EmModelDisplayType.NormalArtifactInfo);

        // Both name labels get the same text: a quality color chosen by grade, the localized name,
        // and "[-]", which closes the color in NGUI label markup.
        lblRightArtifactName.text = lblLeftArtifactName.text = MUtils.GetHeroQualityColor(tempArtifactDataInfo.artifactBagInfo.artifactGrade) + StormLocalization.Get(tempArtifactDataInfo.artifactTempVO.artifactName) + "[-]";

        // Owner line: an equipping hero is shown with the already-equipped text; failing that, the
        // template's ownHero hero is shown with the own-hero text; failing both, the line is
        // blank. The assignment inside the else-if keeps templateVO for that branch.
        HeroData heroData = HeroDataCenter.GetHeroDataByHeroKey(tempArtifactDataInfo.artifactBagInfo.heroKey);
        HeroTemplateVO templateVO = null;
        if (heroData != null)
            equipedHero.text = string.Format("{0}{1}[-] {2}", MUtils.GetHeroQualityColor(heroData.heroTmpl.star), StormLocalization.Get(heroData.heroTmpl.nameType), StormLocalization.Get("Artifact_AlreadyEquip"));
        else if ((templateVO = HeroTemplateVODataCenter.GetTemplateVO(tempArtifactDataInfo.artifactTempVO.ownHero, true)) != null)
            equipedHero.text = string.Format("{0}{1}[-] {2}", MUtils.GetHeroQualityColor(templateVO.star), StormLocalization.Get(templateVO.nameType), StormLocalization.Get("Artifact_OwnHero"));
        else
            equipedHero.text = string.Empty;

        // Shown only when a grade template exists one grade up; e.g. at grade 4 it appears only if
        // grade 5 has a template.
        previewNextBtn.SetActive(ArtifactDataCenter.GetArtifactGradeTemplateVO(tempArtifactDataInfo.artifactBagInfo.artifactGrade + 1) != null);

        fiveProperty.SetFiveProperty(tempArtifactDataInfo);

        refineProperty.SetRefineProperty(tempArtifactDataInfo);

        lblSkill.text = ArtifactDataCenter.GetArtifactSkillDes(artifactDataInfo.artifactTempVO, artifactDataInfo.artifactBagInfo.artifactGrade);
    }

    #region button click

    /// <summary>
    /// Steps the index and object back by one, then UpdateGridUI looks the index up again from the
    /// object and refreshes the buttons; at index 0 nothing happens.
    /// </summary>
    public void OnPreArtifactBtnClicked()
    {
        if (curArtifactIndex > 0)
        {
            curArtifactIndex--;
            artifactDataInfo = ArtifactDataCenter.GetServerArtifactList()[curArtifactIndex];
            UpdateGridUI();
        }
    }

    public void OnNextArtifactBtnClicked()
    {
        // Bounded by Count - 1, so the last entry cannot step further.
        if (curArtifactIndex < ArtifactDataCenter.GetServerArtifactList().Count - 1)
        {
            curArtifactIndex++;
            artifactDataInfo = ArtifactDataCenter.GetServerArtifactList()[curArtifactIndex];
            UpdateGridUI();
        }
    }

    /// <summary>
    /// Also runs on NEW_FUNCTION_OPEN. Prev is hidden at the first entry and next at the last; with
    /// one artifact both are hidden.
    /// </summary>
    void UpdateChangeArtifactButtonState(params object[] objs)
    {
        preBtn.gameObject.SetActive(curArtifactIndex > 0);
        nextBtn.gameObject.SetActive(curArtifactIndex < ArtifactDataCenter.GetServerArtifactList().Count - 1);
    }

    /// <summary>
    /// 强化button click
    /// </summary>
    public void OnStrengthenBtnClick()
    {
        // When the function is locked, the function template's click tip is shown instead of
        // opening the panel.
        if (!RoleDataCenter.IsFunctionOpened((int)EM_NewFunctionID.Artifact_One))
        {
            NewFunctionTemplateVO vo = NewFunctionTemplateVODataCenter.GetTemplateVO((int)EM_NewFunctionID.Artifact_One);
            MUtils.ShowNotice(StormLocalization.Get(vo.clickTips));
            return;
        }

        if (artifactDataInfo != null)
            UIPanelManagerLocal.instance.OpenPanel("City/ArtifactStrongerPanel", artifactDataInfo, 0);
    }

    /// <summary>
    /// 精炼button click
    /// </summary>
    public void OnRefineBtnClick()
    {
        if (!RoleDataCenter.IsFunctionOpened((int)EM_NewFunctionID.ArtifactRefine))
        {
            NewFunctionTemplateVO vo = NewFunctionTemplateVODataCenter.GetTemplateVO((int)EM_NewFunctionID.ArtifactRefine);
            MUtils.ShowNotice(StormLocalization.Get(vo.clickTips));
            return;
        }

        if (artifactDataInfo != null)
            UIPanelManagerLocal.instance.OpenPanel("City/ArtifactRefinePanel", artifactDataInfo);
    }

    /// <summary>
    /// 进阶button click
    /// </summary>
    public void OnAdvanceBtnClick()
    {
        if (artifactDataInfo != null)
        {
            ArtifactGradeTemplateVO gradeVO = ArtifactDataCenter.GetArtifactGradeTemplateVO(artifactDataInfo.artifactBagInfo.artifactGrade);

            if (gradeVO != null)
            {
                // advanceItmeType 0 is treated as the top grade and shows a tip instead of the
                // advance panel; a grade with no template does nothing.
                if (gradeVO.advanceItmeType != 0)
                    UIPanelManagerLocal.instance.OpenPanel("City/ArtifactAdvancePanel", artifactDataInfo);
                else
                    UIPopTipsManager.PopText(StormLocalization.Get("already_grade_highest"), true, "ffffff");
            }
        }
    }

    /// <summary>
    /// 预览下一阶button click
    /// </summary>
    public void OnPeviewNextBtnClick()
    {
        if (artifactDataInfo != null)
            UIPanelManagerLocal.instance.OpenPanel("City/ArtifactPreviewNextArtifactPanel", artifactDataInfo);
    }

    /// <summary>
    /// 传承button click
    /// </summary>
    public void OnInheritanceBtnClick()
    {
        if (artifactDataInfo != null)
        {
            // Artifacts that CheckIsInitArtifact reports as initial cannot be inherited from and
            // get a tip instead.
            if (!ArtifactDataCenter.CheckIsInitArtifact(artifactDataInfo))
                UIPanelManagerLocal.instance.OpenPanel("City/ArtifactInheritancePanel", artifactDataInfo);
            else
                UIPopTipsManager.PopText(StormLocalization.Get("Artifact_InheritCantUseInit"), true, "ffffff");
        }
    }

    /// <summary>
    /// 分解button click
    /// </summary>
    public void OnSplitBtnClick()
    {
        if (artifactDataInfo != null)
        {
            // Opens the split result panel; the outcome comes back through ReceiveSplitResult.
            UIPanelManagerLocal.instance.OpenPanel("City/ArtifactSplitResultPanel", artifactDataInfo);
        }
    }
    #endregion
}
