/*
 * Lets the player pick a second artifact to receive the current artifact's inheritance. The left
 * side shows the current artifact and an inheritance cost summed over its five element levels.
 * Choosing opens UIArtifactEquipChoose with a filtered list, OnItemChoose tracks one highlighted
 * item by key, and OnChooseFinish checks the pick and fills the right side. OnClickInheritance
 * then opens the inheritance info panel with the current artifact, the target and the cost.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIArtifactInheritancePanel : UIPanelCtrlBase
{
    public UILabel inheritanceConsume;
    public GameObject nextChooseObj;
    public UIArtifactEquipChoose choosePanel;
    public UILabel lblCurArtifactName;
    public UILabel lblNextArtifactName;
    public UILabel lblSkillDes;
    public UIArtifactFiveElementsProperty fiveProperty;
    public UIArtifactRefineProperty refineProperty;

    private ArtifactDataInfo curArtifactDataInfo;
    private ArtifactDataInfo nextArtifactDataInfo;

    /// <summary>
    /// Key of the highlighted item; set to -1 each time the picker opens, so the first click always
    /// registers.
    /// </summary>
    private long chooseArtifactKey = 0;
    private int curInheritanceCost = 0;
    /// <summary>
    /// The highlighted item control, un-highlighted when another item is picked.
    /// </summary>
    private UIChooseArtifactItem choosedItem = null;
    private List<ItemInfo> inheritanceItemList;

    protected override void _OnOpen(params object[] obj)
    {
        base._OnOpen(obj);

        if (obj.Length > 0)
            curArtifactDataInfo = (ArtifactDataInfo)obj[0];
        else
            curArtifactDataInfo = ArtifactDataCenter.GetServerArtifactList()[0];

        DisplayModelManager.ShowModel(-1, false, EmModelDisplayType.UpLeftArtifactInfo,null);
        SetCurArtifactInfo();
    }

    protected override void _OnClose()
    {
        base._OnClose();

        nextArtifactDataInfo = null;
        DisplayModelManager.Release();
    }

    #region 左侧神器信息
    public void SetCurArtifactInfo()
    {
        DisplayModelManager.ShowArtifactModel(ArtifactDataCenter.GetModelID(curArtifactDataInfo.artifactBagInfo.artifactGrade, curArtifactDataInfo.artifactTempVO),
                                                ArtifactDataCenter.GetArtifactGradeInMode(curArtifactDataInfo.artifactBagInfo.artifactGrade, curArtifactDataInfo),
                                                true, EmModelDisplayType.UpLeftArtifactInfo);

        // Resetting the left side closes the picker, shows the choose prompt and blanks the right
        // name; nextArtifactDataInfo keeps its value until _OnClose.
        choosePanel.Close();
        nextChooseObj.SetActive(true);

        lblNextArtifactName.text = string.Empty;
        
        curInheritanceCost = GetInheritanceCost();
        inheritanceConsume.text = curInheritanceCost.ToString();

        lblCurArtifactName.text = MUtils.GetHeroQualityColor(curArtifactDataInfo.artifactBagInfo.artifactGrade) + StormLocalization.Get(curArtifactDataInfo.artifactTempVO.artifactName) + "[-]";

        fiveProperty.SetFiveProperty(curArtifactDataInfo);

        lblSkillDes.text = ArtifactDataCenter.GetArtifactSkillDes(curArtifactDataInfo.artifactTempVO, curArtifactDataInfo.artifactBagInfo.artifactGrade);

        refineProperty.SetRefineProperty(curArtifactDataInfo);
    }

    /// <summary>
    /// Needs at least five entries; with fewer it logs an error and returns 0.
    /// </summary>
    int GetInheritanceCost()
    {
        List<StrengPropData> curLvList = curArtifactDataInfo.artifactBagInfo.StrengPropList;
        if (curLvList.Count < 5)
        {
            UnityEngine.Debug.LogError("StrengPropData 's count is wrong!");
            return 0;
        }

        int lv1 = curLvList[0].propLevel;
        int lv2 = curLvList[1].propLevel;
        int lv3 = curLvList[2].propLevel;
        int lv4 = curLvList[3].propLevel;
        int lv5 = curLvList[4].propLevel;

        // The kind passed to each lookup is the list position plus one (1–5), not the entry's
        // propKind. Example: levels 3,3,2,0,1 add the inheritcost of (3,1), (3,2), (2,3), (0,4)
        // and (1,5); a pair with no template adds 0.
        return GetCurLvCost(lv1, 1) + GetCurLvCost(lv2, 2) + GetCurLvCost(lv3, 3) + GetCurLvCost(lv4, 4) + GetCurLvCost(lv5, 5);
    }

    int GetCurLvCost(int lv,int kind)
    {
        int cost = 0;
        ArtifactFiveLevelTemplateVO vo = ArtifactDataCenter.GetFiveLevelVO(lv, kind);
        if(vo != null)
        {
            cost = vo.inheritcost;
        }
        return cost;
    }
    #endregion

    #region 右侧神器信息
    public void SetNextArtifactInfo(ArtifactDataInfo obj)
    {
        // The target uses GetNextModelID and its own InheritanceRightArtifactInfo display slot,
        // separate from the left model.
        DisplayModelManager.ShowModelNextArtifact(ArtifactDataCenter.GetNextModelID(obj.artifactBagInfo.artifactGrade, obj.artifactTempVO),
                                                    ArtifactDataCenter.GetArtifactGradeInMode(obj.artifactBagInfo.artifactGrade, obj),
                                                    true, EmModelDisplayType.InheritanceRightArtifactInfo);

        nextChooseObj.SetActive(false);
        nextArtifactDataInfo = obj;

        lblNextArtifactName.text = MUtils.GetHeroQualityColor(nextArtifactDataInfo.artifactBagInfo.artifactGrade) + StormLocalization.Get(nextArtifactDataInfo.artifactTempVO.artifactName) + "[-]";
    }
    #endregion

    #region 觉醒

    public void OnClickInheritance()
    {
        // An equipped current artifact (heroKey nonzero) is refused first; otherwise both sides
        // must be set, or the player is asked to choose a target.
        if (curArtifactDataInfo.artifactBagInfo.heroKey != 0)
            UIPopTipsManager.PopText(StormLocalization.Get("ArtifactCanNotInheritFromEquipd"), true, "ffffff");
        else if (curArtifactDataInfo != null && nextArtifactDataInfo != null)
        {
            UIPanelManagerLocal.instance.OpenPanel("City/ArtifactInheritanceInfoPanel", curArtifactDataInfo, nextArtifactDataInfo, curInheritanceCost);
        }
        else
            UIPopTipsManager.PopText(StormLocalization.Get("ChooseArtifactToInherit"), true, "ffffff");
    }

    #endregion

    #region 替换觉醒对象

    public void OnChooseNextArtifact()
    {
        chooseArtifactKey = -1;

        choosePanel.Open(GetInheritanceItemList());
    }

    public void OnItemChoose(UIChooseArtifactItem itemCtrl)
    {
        // Clicking the item that is already highlighted does nothing.
        if (itemCtrl.itemInfo.key == chooseArtifactKey)
            return;

        chooseArtifactKey = itemCtrl.itemInfo.key;

        if(choosedItem != null)
        {
            choosedItem.ShowChoosedMark(false);
            // The previous item's isCheck is cleared so that only one ItemInfo stays checked.
            choosedItem.itemInfo.isCheck = false;
        }

        choosedItem = itemCtrl;
        itemCtrl.ShowChoosedMark(true);

        itemCtrl.itemInfo.isCheck = true;
    }

    public void OnChooseFinish()
    {
        // With no pick (key -1) or an unknown key, the picker just closes and the right side is
        // unchanged.
        ArtifactDataInfo tmp = ArtifactDataCenter.GetArtifactByKey(chooseArtifactKey);
        if (tmp == null)
        {
            choosePanel.Close();
            return;
        }

        // A target with the same artifactId is refused and the picker stays open.
        if (curArtifactDataInfo != null && tmp.artifactBagInfo.artifactId == curArtifactDataInfo.artifactBagInfo.artifactId)
        {
            UIPopTipsManager.PopText(StormLocalization.Get("ArtifactCanNotInheritFromSameType"), true, "ffffff");

            return;
        }

        // A target equipped by a hero is refused and the picker stays open.
        HeroData heroData = HeroDataCenter.GetHeroDataByHeroKey(tmp.artifactBagInfo.heroKey);
        if (heroData != null)
        {
            UIPopTipsManager.PopText(StormLocalization.Get("ArtifactCanNotInheritFromEquipd"), true, "ffffff");

            return;
        }

        SetNextArtifactInfo(tmp);

        choosePanel.Close();
    }

    #endregion

    /// <summary>
    /// 为传承选择材料，排除相同id得、佣兵的、
    /// </summary>
    List<ItemInfo> GetInheritanceItemList()
    {
        // Builds one ItemInfo per server artifact. An entry is skipped if the current artifact's
        // ownHero template is missing (which skips every entry), if the candidate's ownHero
        // template is missing, or if it shares the current template artifactID, which also drops
        // the current artifact. Equipped artifacts stay in the list; OnChooseFinish refuses them.
        List<ArtifactDataInfo> finalArtifactList = ArtifactDataCenter.GetServerArtifactList();
        inheritanceItemList = new List<ItemInfo>();

        foreach (ArtifactDataInfo tmp in finalArtifactList)
        {
            ItemInfo item = new ItemInfo();
            item.key = tmp.artifactBagInfo.artifactKey;
            item.itemType = (int)EItemType.Artifact;
            item.itemId = tmp.artifactBagInfo.artifactId;
            item.count = 1;
            item.grade = tmp.artifactBagInfo.artifactGrade;
            item.heroKey = tmp.artifactBagInfo.heroKey;
            item.isCheck = false;

            HeroTemplateVO initTemplateVO = StaticDataCenter.GetHeroTemplate(curArtifactDataInfo.artifactTempVO.ownHero);
            if (initTemplateVO == null)
                continue;

            HeroTemplateVO mercenaryTemplateVO = StaticDataCenter.GetHeroTemplate(tmp.artifactTempVO.ownHero);
            if (mercenaryTemplateVO == null)
                continue;

            if (tmp.artifactTempVO.artifactID != curArtifactDataInfo.artifactTempVO.artifactID)
                inheritanceItemList.Add(item);
        }

        return inheritanceItemList;
    }

    #region help button clicked
    public void OnHelpClicked()
    {
        UIPanelManagerGlobal.instance.OpenPanel("Global/UIHelpPanel", StormLocalization.Get("ArtifactInheritPanel_help"));
    }
    #endregion
}
