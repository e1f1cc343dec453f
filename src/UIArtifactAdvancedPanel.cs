/*
 * Shows what an artifact needs for its next grade and sends the advance request when every need is
 * met. On opening, SetArtifactData works out the owning hero's best advance level, shows current
 * and next names, skills and models, and sets isCanAdvance and artifactGradeVO.
 * SetUpGradeConsumeInfo then uses artifactGradeVO to show owned against needed counts of the cost
 * item and of same-ID artifacts. That cost display is registered as a callback for slot item data
 * while the panel is open and removed on close. OnAdvanceBtnClick checks the flag and both counts
 * before sending.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIArtifactAdvancedPanel : UIPanelCtrlBase
{
    public UILabel lblArtifactNameCur;
    public UILabel lblArtifactNameNext;
    public UILabel lblArtifactGodSkillCur;
    public UILabel lblArtifactGodSkillNext;
    public UILabel lblCurHeroAdvance;
    public UIIconCtrl advanceCostItemCtrl;
    public UIIconCtrl advanceCostSelfCtrl;
    public UILabel lblCostItemCount;
    public UILabel lblCostSelfCount;
    public UISprite artifactGradeBg;
    public UIArtifactFiveElementsProperty fiveProperty;

    private ArtifactDataInfo artifactDataInfo;
    private long costItemCount = 0;
    private long costSelfCount = 0;
    private bool isCanAdvance = false;
    private ArtifactGradeTemplateVO artifactGradeVO;

    protected override void _OnOpen(params object[] obj)
    {
        base._OnOpen();
        // With no argument the first artifact from the server list is used, so that list must not
        // be empty in this case.
        if (obj.Length > 0)
        {
            artifactDataInfo = (ArtifactDataInfo)obj[0];
        }
        else
        {
            artifactDataInfo = ArtifactDataCenter.GetServerArtifactList()[0];
        }
        // SetArtifactData must run first: it sets artifactGradeVO, which both cost methods read.
        SetArtifactData();
        SetUpGradeConsumeInfo();
        DisplayModelManager.ShowModel(-1, false, EmModelDisplayType.UpLeftArtifactInfo);
        RequestDataFromDataCenter(true);
    }

    protected override void _OnClose()
    {
        base._OnClose();
        DisplayModelManager.Release();
        RequestDataFromDataCenter(false);
    }

    private void RequestDataFromDataCenter(bool active)
    {
        if (active)
        {
            // SetUpGradeConsumeInfo also serves as the data callback, which is why it takes params
            // object[] and ignores them.
            DynamicDataCenter.RequestData(EmDataType.ITEM_IN_SLOT, SetUpGradeConsumeInfo);
        }
        else
        {
            DynamicDataCenter.RemoveCallBack(EmDataType.ITEM_IN_SLOT, SetUpGradeConsumeInfo);
        }
    }

    public void SetArtifactData()
    {
        HeroTemplateVO heroVO = HeroTemplateVODataCenter.GetTemplateVO(artifactDataInfo.artifactTempVO.ownHero);
        // Holds the hero IDs of the owner's reincarnation list; if the owner template is missing
        // the list stays empty and the level below stays 0.
        List<int> homunculus = new List<int>();
        if (heroVO != null)
        {
            homunculus = HeroDataCenter.GetReincarnationList(heroVO.heroID);
        }
        int ownHeroAdvanced = 0;
        // Takes the highest stepLv among owned heroes in the list; e.g. owned levels 3 and 5 give
        // 5, and with needHeroAdvance 4 the label reads 5/4 in white.
        for (int i = 0; i < homunculus.Count; i++)
        {
            HeroData hero = HeroDataCenter.GetHeroDataByHeroId(homunculus[i]);
            if (hero != null)
            {
                if (ownHeroAdvanced < hero.heroServerData.stepLv)
                {
                    ownHeroAdvanced = hero.heroServerData.stepLv;
                }
            }
        }
        artifactGradeVO = ArtifactDataCenter.GetArtifactGradeTemplateVO(artifactDataInfo.artifactBagInfo.artifactGrade);
        this.lblCurHeroAdvance.text = string.Format(StormLocalization.Get("ArtifactAdvanceHeroStepLv"),
            string.Format("{0}/{1}", ownHeroAdvanced, artifactGradeVO.needHeroAdvance));
        isCanAdvance = artifactGradeVO.needHeroAdvance <= ownHeroAdvanced;
        this.lblCurHeroAdvance.color = isCanAdvance ? Color.white : Color.red;
        lblArtifactNameCur.text = MUtils.GetHeroQualityColor(0) + StormLocalization.Get(artifactDataInfo.artifactTempVO.artifactName) + "[-]";
        lblArtifactNameNext.text = MUtils.GetHeroQualityColor(0) + StormLocalization.Get(artifactDataInfo.artifactTempVO.artifactName) + "[-]";
        lblArtifactGodSkillCur.text = ArtifactDataCenter.GetArtifactSkillDes(artifactDataInfo.artifactTempVO, artifactDataInfo.artifactBagInfo.artifactGrade);
        // The next skill text is the same template at grade + 1, while both name labels show the
        // same name.
        lblArtifactGodSkillNext.text = ArtifactDataCenter.GetArtifactSkillDes(artifactDataInfo.artifactTempVO, artifactDataInfo.artifactBagInfo.artifactGrade + 1);
        fiveProperty.SetFiveProperty(artifactDataInfo, true);
        SetFivePropertyColor();
        // Advancing also needs the five element panel to allow it, asked after SetFiveProperty has
        // been given this artifact.
        this.isCanAdvance = this.isCanAdvance && fiveProperty.GetCanAdvance();
        DisplayModelManager.ShowArtifactModel(ArtifactDataCenter.GetModelID(artifactDataInfo.artifactBagInfo.artifactGrade, artifactDataInfo.artifactTempVO),
            ArtifactDataCenter.GetArtifactGradeInMode(artifactDataInfo.artifactBagInfo.artifactGrade, artifactDataInfo), true, EmModelDisplayType.UpLeftArtifactInfo);
        DisplayModelManager.ShowModelNextArtifact(ArtifactDataCenter.GetNextModelID(artifactDataInfo.artifactBagInfo.artifactGrade, artifactDataInfo.artifactTempVO),
            ArtifactDataCenter.GetArtifactGradeInMode(artifactDataInfo.artifactBagInfo.artifactGrade + 1, artifactDataInfo), true, EmModelDisplayType.UpRightArtifactInfo);
    }

    private void SetFivePropertyColor()
    {
        int needFiveLv = artifactGradeVO.advanceNeedFiveLv;
        // Needs at least five strength entries, read in order into the five level labels; each is
        // red when below advanceNeedFiveLv, e.g. with a need of 10 a level 9 shows red and 12
        // white.
        if (artifactDataInfo.artifactBagInfo.StrengPropList.Count < 5)
        {
            Debug.LogError("current artifact 's strengProp is wrong !");
        }
        else
        {
            var fiveData = artifactDataInfo.artifactBagInfo.StrengPropList;
            this.fiveProperty.fiveElementLv1.color = fiveData[0].propLevel < needFiveLv ? Color.red : Color.white;
            this.fiveProperty.fiveElementLv2.color = fiveData[1].propLevel < needFiveLv ? Color.red : Color.white;
            this.fiveProperty.fiveElementLv3.color = fiveData[2].propLevel < needFiveLv ? Color.red : Color.white;
            this.fiveProperty.fiveElementLv4.color = fiveData[3].propLevel < needFiveLv ? Color.red : Color.white;
            this.fiveProperty.fiveElementLv5.color = fiveData[4].propLevel < needFiveLv ? Color.red : Color.white;
        }
    }

    public void SetUpGradeConsumeInfo(params object[] objs)
    {
        SetCostItemInfo();
        SetCostSelfInfo();
    }

    private void SetCostItemInfo()
    {
        // A need under 1 hides the item icon and returns without touching costItemCount, so the
        // count from an earlier call stays.
        if (artifactGradeVO.advanceItmeNum < 1)  
        {
            this.advanceCostItemCtrl.gameObject.SetActive(false);
            return;
        }
        this.advanceCostItemCtrl.gameObject.SetActive(true);
        this.advanceCostItemCtrl.SetInfoWithJudge(artifactGradeVO.advanceItmeType, artifactGradeVO.advanceItmeID);
        CommonItemInfoBundle itemInfo = MaterialOriginPanel.GetCommonItemInfo(artifactGradeVO.advanceItmeType, artifactGradeVO.advanceItmeID);
        costItemCount = itemInfo.ownCount;
        // Counts are colored with NGUI tags: owning 3 of a needed 5 shows [ff0000]3[-]/5 in red,
        // while owning 5 or more shows green.
        if (artifactGradeVO.advanceItmeNum <= costItemCount)
        {
            lblCostItemCount.text = string.Format("{0}/{1}", "[00ff00]" + costItemCount + "[-]", artifactGradeVO.advanceItmeNum);
        }
        else
        {
            lblCostItemCount.text = string.Format("{0}/{1}", "[ff0000]" + costItemCount + "[-]", artifactGradeVO.advanceItmeNum);
        }
    }

    private void SetCostSelfInfo()
    {
        // Reset first so a hidden self cost leaves the count at 0.
        costSelfCount = 0;
        if (artifactGradeVO.advanceArtifactNum < 1)
        {
            this.advanceCostSelfCtrl.gameObject.SetActive(false);
            return;
        }
        this.advanceCostSelfCtrl.gameObject.SetActive(true);
        this.advanceCostSelfCtrl.SetInfo(artifactDataInfo.artifactTempVO.artifactID, (int)EItemType.Artifact, 0, null, true);
        this.artifactGradeBg.spriteName = MUtils.GetQualityBgName(artifactGradeVO.advanceNeedArtifactGrade);
        // Counts artifacts of this ID at advanceNeedArtifactGrade, passing this artifact's own key
        // along with them.
        costSelfCount = ArtifactDataCenter.GetCanBeMaterialArtifactCountByID(artifactDataInfo.artifactBagInfo.artifactKey, artifactDataInfo.artifactTempVO.artifactID, artifactGradeVO.advanceNeedArtifactGrade);
        if (artifactGradeVO.advanceArtifactNum <= costSelfCount)
        {
            lblCostSelfCount.text = string.Format("{0}/{1}", "[00ff00]" + costSelfCount + "[-]", artifactGradeVO.advanceArtifactNum);
        }
        else
        {
            lblCostSelfCount.text = string.Format("{0}/{1}", "[ff0000]" + costSelfCount + "[-]", artifactGradeVO.advanceArtifactNum);
        }
    }

    public void OnAdvanceBtnClick()
    {
        // Checks run in order: hero level and elements, then item count, then same-ID artifact
        // count; the first shortfall shows a notice or opens the material source panel for what is
        // missing, and the request is sent only when none fails.
        if (!isCanAdvance)
        {
            MUtils.ShowNoticeWithoutCancel(StormLocalization.Get("Artifact_CantAdvanceTips"));
            return;
        }
        if (artifactGradeVO.advanceItmeNum > costItemCount)
        {
			UIPanelManagerLocal.instance.OpenPanel("City/MaterialOriginPanel", artifactGradeVO.advanceItmeID, (EItemType)artifactGradeVO.advanceItmeType);
            return;
        }
        if (artifactGradeVO.advanceArtifactNum > costSelfCount)
        {
            UIPanelManagerLocal.instance.OpenPanel("City/MaterialOriginPanel", artifactDataInfo.artifactTempVO.artifactID, EItemType.Artifact);
            return;
        }
        // The material list is fetched with advanceNeedArtifactGrade, the same grade the count
        // shown used.
        ArtifactCGMessage.CG_Advance_Artifact(artifactDataInfo.artifactBagInfo.artifactKey,
            ArtifactDataCenter.GetCanBeMaterialArtifactList(artifactDataInfo.artifactBagInfo.artifactKey, artifactDataInfo.artifactTempVO.artifactID, artifactGradeVO.advanceNeedArtifactGrade));
    }

    public void OnOtherMaterialClick()
    {
        // Tapping the item cost opens its source panel when short, otherwise it shows the item's
        // tip next to this panel's transform.
        if (artifactGradeVO.advanceItmeNum > costItemCount)
        {
			UIPanelManagerLocal.instance.OpenPanel("City/MaterialOriginPanel", artifactGradeVO.advanceItmeID, (EItemType)artifactGradeVO.advanceItmeType);
            return;
        }
        MUtils.ShowItemPoptips(artifactGradeVO.advanceItmeType, artifactGradeVO.advanceItmeID, transform);
    }

    public void OnSelfMaterialClick()
    {
        // Same rule as the item cost, using the same-ID artifact count and the artifact's own ID.
        if (artifactGradeVO.advanceArtifactNum > costSelfCount)
        {
            UIPanelManagerLocal.instance.OpenPanel("City/MaterialOriginPanel", artifactDataInfo.artifactTempVO.artifactID, EItemType.Artifact);
            return;
        }
        MUtils.ShowItemPoptips((int)EItemType.Artifact, artifactDataInfo.artifactTempVO.artifactID, transform);
    }
}
